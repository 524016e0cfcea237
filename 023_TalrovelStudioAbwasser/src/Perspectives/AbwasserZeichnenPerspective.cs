/*
 * Specializes ZeichnenPerspective with only a fixed string Id and a constructor passing the active
 * selection view model and CAD document straight to the base.
 */
using Talrovel.Studio.Hydraulic.ViewModels.Perspectives;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Abwasser.Perspectives
{
    public class AbwasserZeichnenPerspective : ZeichnenPerspective
    {
        /// <summary>
        /// Static, so callers can read it without an instance.
        /// </summary>
        public static string Id => "AbwasserZeichnenPerspective";

        public AbwasserZeichnenPerspective(IAktivesSelectionViewModel aktivesSelectionViewModel, ICadDocument cadDocument)
            : base(aktivesSelectionViewModel, cadDocument)
        {
        }
    }
}
