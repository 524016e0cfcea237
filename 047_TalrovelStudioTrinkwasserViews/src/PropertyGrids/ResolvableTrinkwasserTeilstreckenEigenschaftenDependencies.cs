using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;

namespace Talrovel.Studio.Trinkwasser.Views.PropertyGrids
{
	/// <summary>
	/// What the drinking-water section property grid needs from the drawing's trade container.
	/// </summary>
	public class ResolvableTrinkwasserTeilstreckenEigenschaftenDependencies : ITeilstreckenEigenschaftenDependencies
	{
	}
}
