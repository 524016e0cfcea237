// Stand-in for the maker's physics library Talrovel.Common.Physics: the fluid water (what the product-sequence
// editor's pressure-loss check passes to the components).
namespace Talrovel.Common.Physics.Fluids
{
	/// <summary>A fluid flowing through a network.</summary>
	public partial class Fluid
	{
	}

	public static partial class Wasser
	{
		public static Fluid Fluid { get; } = new Fluid();
	}
}
