/*
 * Heating variant of the calculation perspective. It passes the CAD accentuation service, the
 * drawing, the heating selection singleton, the application folders and the message box unchanged
 * to BerechnenPerspective, and exposes its identifier as a static string.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Heizung.ViewModels.Selection;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;

namespace Talrovel.Studio.Heizung.Perspectives
{
    public class HeizungBerechnenPerspective : BerechnenPerspective
    {
        public static string Id => "HeizungBerechnenPerspective";

        public HeizungBerechnenPerspective(ICadAccentuationService cadAccentuationService, ICadDocument cadDocument, HeizungsSelectionSingleton gewerkSelectionViewModel, IApplicationFolders applicationFolders, IMessageBox messageBox)
            : base(cadAccentuationService, cadDocument, gewerkSelectionViewModel, applicationFolders, messageBox)
        {
        }
    }
}
