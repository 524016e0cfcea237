// Stand-in for the CAD interface Talrovel.Core.CadApi: what the hydraulic shared part (038, layer mapping tables)
// calls: a colour as a WPF colour and the line weights of layers.
namespace Talrovel.Core.CadApi.CadFormat
{
	public partial struct CadColor
	{
		/// <summary>The colour as a WPF colour (the CAD colour table is not here: every index gives black).</summary>
		public System.Windows.Media.Color MediaColor => System.Windows.Media.Color.FromRgb(0, 0, 0);
	}

	/// <summary>Line weight of a layer in 1/100 mm.</summary>
	public enum CadLineWeight
	{
		ByLayer = -1,
		ByBlock = -2,
		Default = -3,
		LineWeight000 = 0,
		LineWeight025 = 25,
		LineWeight050 = 50
	}
}
