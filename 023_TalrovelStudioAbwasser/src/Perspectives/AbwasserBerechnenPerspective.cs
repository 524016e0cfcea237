/*
 * Specializes BerechnenPerspective with nothing but a fixed string Id and a constructor that
 * forwards the CAD highlighting service, CAD document, AbwasserSelectionSingleton, application
 * folders and message box unchanged to the base class.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Abwasser.ViewModels.Selection;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;

namespace Talrovel.Studio.Abwasser.Perspectives
{
    public class AbwasserBerechnenPerspective : BerechnenPerspective
    {
        /// <summary>
        /// Being static, this identifier can be read without constructing the perspective.
        /// </summary>
        public static string Id => "AbwasserBerechnenPerspective";

        /// <summary>
        /// Requires the concrete AbwasserSelectionSingleton rather than an interface, so only that
        /// selection type can be injected here.
        /// </summary>
        public AbwasserBerechnenPerspective(ICadAccentuationService cadAccentuationService, ICadDocument cadDocument, AbwasserSelectionSingleton gewerkSelectionViewModel, IApplicationFolders applicationFolders, IMessageBox messageBox)
            :base(cadAccentuationService, cadDocument, gewerkSelectionViewModel, applicationFolders, messageBox)
        {
        }
    }
}
