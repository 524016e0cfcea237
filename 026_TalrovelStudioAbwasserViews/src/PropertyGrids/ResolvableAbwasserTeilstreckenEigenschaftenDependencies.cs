using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.UI.Abwasser.Views.PropertyGrid.Dependencies;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common;

namespace Talrovel.Studio.Abwasser.Views.PropertyGrids
{
    /// <summary>
    /// Connects the wastewater section property grid to the drawing's options: the section options
    /// are read from the options controller on each call.
    /// </summary>
    public class ResolvableAbwasserTeilstreckenEigenschaftenDependencies : AbwasserTeilstreckenEigenschaftenDependencies, ITeilstreckenEigenschaftenDependencies
    {
        public ResolvableAbwasserTeilstreckenEigenschaftenDependencies(IAbwasserAuslegungsOptionenController auslegungsOptionenController)
            : base(
                abwasserTeilstreckenOptionen: () => auslegungsOptionenController.BerechnungOptions.DimensioningOptions.AbwasserTeilstreckenOptions)
        {
        }
    }
}
