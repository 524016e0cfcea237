/*
 * Drawing panel for heating and cooling loads that fixes its perspective id to
 * "HeizlastZeichnenPerspective".
 */
namespace Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar
{
    public class HeizUndKühllastZeichnenPanelViewModel : ZeichnenPanelViewModel
    {
        public HeizUndKühllastZeichnenPanelViewModel()
            : base("HeizlastZeichnenPerspective")
        {
        }
    }
}
