using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.UI.Abwasser.Views.PropertyGrid.Dependencies;

namespace Talrovel.Studio.Abwasser.Views.PropertyGrids
{
    /// <summary>
    /// Connects the wastewater component property grid to the drawing's options: the component
    /// options are read from the options controller on each call.
    /// </summary>
    internal class ResolvableAbwasserBauteilEigenschaftenDependencies : AbwasserBauteilEigenschaftenDependencies
    {
        public ResolvableAbwasserBauteilEigenschaftenDependencies(IAbwasserAuslegungsOptionenController auslegungsOptionenController)
            : base(
                bauteilEigenschaftenOptionen: () => auslegungsOptionenController.BauteilEigenschaftenOptionen)
        {
        }
    }
}
