/*
 * Wastewater section selection view model that passes its services to the base and fixes the trade
 * argument to the wastewater trade, so the selection works on wastewater sections.
 */
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.WPF.Services;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;

namespace Talrovel.Studio.Abwasser.ViewModels.Selection
{
    public class AbwasserTeilstreckenSelectionViewModel : TeilstreckenSelectionViewModel
    {
        public AbwasserTeilstreckenSelectionViewModel(
            IBerechnungsController berechnungsController,
            IPerspectiveController perspectiveController,
            IPropertyGridUpdateController propertyGridUpdateController,
            IProgressIndicator progressIndicator,
            IUiServices uiServices,
            IApplicationController applicationController,
            ICadAccentuationService cadAccentuationService)
            : base(
                berechnungsController,
                perspectiveController,
                propertyGridUpdateController,
                progressIndicator,
                uiServices,
                applicationController,
                cadAccentuationService,
                AbwasserGewerk.Gewerk)
        {
        }
    }
}
