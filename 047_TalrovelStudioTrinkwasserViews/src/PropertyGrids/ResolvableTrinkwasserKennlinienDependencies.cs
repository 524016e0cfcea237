using Talrovel.Core.Hydraulic.UI.Common.ViewModels.Kennlinien;

namespace Talrovel.Studio.Trinkwasser.Views.PropertyGrids
{
	/// <summary>
	/// What the characteristic curves of drinking-water components need from the trade container.
	/// </summary>
	public class ResolvableTrinkwasserKennlinienDependencies : IKennlinienDependencies
	{
	}
}
