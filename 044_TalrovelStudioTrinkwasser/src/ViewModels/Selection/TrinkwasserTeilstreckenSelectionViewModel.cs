/*
 * Teilstrecken selection view model for drinking water; it adds no behaviour and only fixes the
 * Gewerk passed to the base class.
 */
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.WPF.Services;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;

namespace Talrovel.Studio.Trinkwasser.ViewModels.Selection
{
    public class TrinkwasserTeilstreckenSelectionViewModel : TeilstreckenSelectionViewModel
    {
        /// <summary>
        /// All injected services are forwarded unchanged in the base constructor's order, with
        /// TrinkwasserGewerk.Gewerk appended so the base is bound to this Gewerk.
        /// </summary>
        public TrinkwasserTeilstreckenSelectionViewModel(IBerechnungsController berechnungsController, 
            IPerspectiveController perspectiveController, 
            IPropertyGridUpdateController propertyGridUpdateController, 
            IProgressIndicator progressIndicator, 
            IUiServices uiServices, 
            IApplicationController applicationController,
            ICadAccentuationService cadAccentuationService)
            : base(berechnungsController, 
                perspectiveController,
                propertyGridUpdateController, 
                progressIndicator,
                uiServices,
                applicationController,
                cadAccentuationService,
                TrinkwasserGewerk.Gewerk)
        {
        }
    }
}
