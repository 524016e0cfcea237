/*
 * Toolbar drawing panel tied to the wastewater drawing perspective by its name.
 */
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Abwasser.ViewModels.HaustechnikToolbar
{
    public class AbwasserZeichnenPanelViewModel : ZeichnenPanelViewModel
    {
        public AbwasserZeichnenPanelViewModel()
            : base("AbwasserZeichnenPerspective")
        {
        }
    }
}
