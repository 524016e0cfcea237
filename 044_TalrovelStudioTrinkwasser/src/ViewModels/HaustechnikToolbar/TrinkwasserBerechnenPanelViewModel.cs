/*
 * Berechnen panel whose only change to the base is pointing PerspektiveId at the drinking-water
 * calculation perspective.
 */
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Studio.Trinkwasser.Perspectives;

namespace Talrovel.Studio.Trinkwasser.ViewModels.HaustechnikToolbar
{
    public class TrinkwasserBerechnenPanelViewModel : BerechnenPanelViewModel
    {
        public TrinkwasserBerechnenPanelViewModel()
        {
            PerspektiveId = TrinkwasserBerechnenPerspective.Id;
        }
    }
}
