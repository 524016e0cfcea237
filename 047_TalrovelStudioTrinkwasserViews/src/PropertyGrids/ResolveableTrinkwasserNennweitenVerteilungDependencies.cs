using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Diagramme;

namespace Talrovel.Studio.Trinkwasser.Views.PropertyGrids
{
	/// <summary>
	/// What the nominal-size distribution of the drinking-water network needs from the trade
	/// container.
	/// </summary>
	public class ResolveableTrinkwasserNennweitenVerteilungDependencies : INennweitenVerteilungDependencies
	{
	}
}
