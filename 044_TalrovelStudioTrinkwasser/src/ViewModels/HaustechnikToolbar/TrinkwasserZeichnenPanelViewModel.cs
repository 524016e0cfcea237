/*
 * Zeichnen panel whose only addition is passing the drawing perspective's identifier to the base
 * constructor.
 */
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Trinkwasser.ViewModels.HaustechnikToolbar
{
    public class TrinkwasserZeichnenPanelViewModel : ZeichnenPanelViewModel
    {
        public TrinkwasserZeichnenPanelViewModel() : base("TrinkwasserZeichnenPerspective")
        {
        }
    }
}
