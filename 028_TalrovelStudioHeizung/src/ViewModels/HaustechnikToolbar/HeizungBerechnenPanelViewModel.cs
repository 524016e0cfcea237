/*
 * Heating variant of the calculate panel, which differs from its base only in the perspective Id
 * it sets.
 */
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Heizung.ViewModels.HaustechnikToolbar
{
    public class HeizungBerechnenPanelViewModel : BerechnenPanelViewModel
    {
        public HeizungBerechnenPanelViewModel()
        {
            PerspektiveId = Perspectives.HeizungBerechnenPerspective.Id;
        }
    }
}
