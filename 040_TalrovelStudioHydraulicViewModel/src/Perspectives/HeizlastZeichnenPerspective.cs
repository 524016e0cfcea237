/*
 * A drawing perspective that adds its own static Id, hiding the base Id, and forwards the
 * selection view model and CAD document to ZeichnenPerspective unchanged.
 */
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives;

public class HeizlastZeichnenPerspective : ZeichnenPerspective
{
    public static new string Id => "HeizlastZeichnenPerspective";

    public HeizlastZeichnenPerspective(
        IAktivesSelectionViewModel aktivesSelectionViewModel,
        ICadDocument cadDocument)
        : base(aktivesSelectionViewModel, cadDocument)
    {
    }
}
