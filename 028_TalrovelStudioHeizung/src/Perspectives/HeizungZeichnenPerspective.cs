/*
 * Heating variant of the drawing perspective. It passes the active selection view model and the
 * drawing to ZeichnenPerspective and exposes a fixed identifier.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Heizung.Perspectives
{
    public class HeizungZeichnenPerspective : ZeichnenPerspective
    {
        public static string Id => "HeizungZeichnenPerspective";

        public HeizungZeichnenPerspective(IAktivesSelectionViewModel aktivesSelectionViewModel, ICadDocument cadDocument)
            : base(aktivesSelectionViewModel, cadDocument)
        {
        }
    }
}
