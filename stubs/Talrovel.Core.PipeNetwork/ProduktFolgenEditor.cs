// Stand-in for the maker's pipe-network model Talrovel.Core.PipeNetwork: what the product-sequence editor (052)
// names: the product a component carries, the symbols of the pipe insulation of the trades.
namespace Talrovel.Core.PipeNetwork.Model.Bauteile
{
	public partial class RohrnetzBauteil
	{
		/// <summary>The product of the technical data the component is built from.</summary>
		public object Produkt { get; set; }
	}
}

namespace Talrovel.Core.PipeNetwork.Model.Pipes
{
	/// <summary>Pipe insulation: the symbols whose product sequences hold the insulation of a trade (named after the
	/// trade prefixes of the other sequence symbols the editor knows, such as "TW-ANSCHLUSSVERSCHRAUBUNGEN").</summary>
	public static partial class Dämmung
	{
		public const string TrinkwasserDämmungsSymbolId = "TW-DÄMMUNG";

		public const string AbwasserDämmungsSymbolId = "AW-DÄMMUNG";

		public const string HeizungsDämmungsSymbolId = "HZ-DÄMMUNG";
	}
}
