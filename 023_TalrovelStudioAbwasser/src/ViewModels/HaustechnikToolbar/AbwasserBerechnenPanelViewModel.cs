/*
 * Toolbar panel that binds the calculation panel to the wastewater calculation perspective.
 */
using Talrovel.Studio.Abwasser.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Abwasser.ViewModels.HaustechnikToolbar
{
    public class AbwasserBerechnenPanelViewModel : BerechnenPanelViewModel
    {
        public AbwasserBerechnenPanelViewModel()
        {
            PerspektiveId = AbwasserBerechnenPerspective.Id;
        }
    }
}
