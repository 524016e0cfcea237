/*
 * Wastewater trade toolbar that joins six panel view models under the wastewater trade and the
 * perspective controller.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Abwasser.ViewModels.HaustechnikToolbar
{
    public class AbwasserGewerkViewModel : GewerkViewModel
    {
        public AbwasserGewerkViewModel(
            AbwasserZeichnenPanelViewModel zeichnenPanelViewModel,
            EditierenPanelViewModel editierenPanelViewModel,
            AbwasserBerechnenPanelViewModel berechnenPanelViewModel,
            AbwasserAnalysePanelViewModel analysePanelViewModel,
            BeschriftenPanelViewModel beschriftenPanelViewModel,
            DokumentierenPanelViewModel dokumentierenPanelViewModel,
            IPerspectiveController perspectiveController)
            : base(AbwasserGewerk.Gewerk, perspectiveController)
        {
            // The panels are listed in this order: drawing, editing, calculating, analysing,
            // labelling, documenting.
            Panels = new List<GewerkPanelViewModel>
            {
                zeichnenPanelViewModel,
                editierenPanelViewModel,
                berechnenPanelViewModel,
                analysePanelViewModel,
                beschriftenPanelViewModel,
                dokumentierenPanelViewModel
            };
        }
    }
}
