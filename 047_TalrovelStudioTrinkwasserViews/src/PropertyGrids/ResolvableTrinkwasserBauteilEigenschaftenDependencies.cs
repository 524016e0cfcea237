using Talrovel.Core.Hydraulic.Services.Events;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Bauteile;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Trinkwasser.Views.PropertyGrids
{
	/// <summary>
	/// What the drinking-water component property grid needs from the drawing's trade container.
	/// </summary>
	public class ResolvableTrinkwasserBauteilEigenschaftenDependencies : IBauteilEditorViewModelDependencies
	{
		/// <summary>
		/// Tells the trade of the drawing that its calculation options changed (the result is then
		/// out of date).
		/// </summary>
		public static void OnHydraulikOptionenChanged(IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator)
		{
			gewerkAndDocumentEventAggregator.Publish(new HydraulikOptionenChangedEvent());
		}
	}
}
