/*
 * Drawing panel for the heating trade, bound to the perspective name HeizungZeichnenPerspective
 * given to its base.
 */
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Heizung.ViewModels.HaustechnikToolbar;

public class HeizungZeichnenPanelViewModel : ZeichnenPanelViewModel {
    public HeizungZeichnenPanelViewModel() : base("HeizungZeichnenPerspective") { }
}
