/*
 * Heating variant of the Teilstrecken selection view model, resolved by HeizungsSelectionSingleton
 * from the heating container. It adds no behaviour of its own and only fixes the trade that is
 * passed to the base.
 */
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.WPF.Services;
using Talrovel.Core.Hydraulic.Heizung;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Heizung.Services;
using Talrovel.Core.Hydraulic.Services.PipeNetworkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;

namespace Talrovel.Studio.Heizung.ViewModels.Selection
{
    /// <summary>
    /// Provides properties and methods for selecting and managing Heizungs-exclusive Teilstrecken-related operations.
    /// </summary>
    public class HeizungsTeilstreckenSelectionViewModel : TeilstreckenSelectionViewModel
    {
        /// <summary>
        /// All injected services pass through unchanged. The final HeizungsGewerk.Gewerk argument
        /// ties the base instance to the heating trade, matching the trade given to
        /// HeizungsSelectionSingleton.
        /// </summary>
        public HeizungsTeilstreckenSelectionViewModel(IBerechnungsController berechnungsController, IPerspectiveController perspectiveController, IPropertyGridUpdateController propertyGridUpdateController, IProgressIndicator progressIndicator, IUiServices uiServices, IApplicationController applicationController, ICadAccentuationService cadAccentuationService)
            : base(berechnungsController, perspectiveController, propertyGridUpdateController, progressIndicator, uiServices, applicationController, cadAccentuationService, HeizungsGewerk.Gewerk)
        {
        }
    }
}
