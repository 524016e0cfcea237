/*
 * Groups the drinking-water toolbar panels under TrinkwasserGewerk.Gewerk. The panels arrive
 * through constructor injection and are stored in Panels, while the perspective controller goes to
 * the base together with the Gewerk.
 */
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;

namespace Talrovel.Studio.Trinkwasser.ViewModels.HaustechnikToolbar
{
    public class TrinkwasserGewerkViewModel: GewerkViewModel
    {
        public TrinkwasserGewerkViewModel(TrinkwasserZeichnenPanelViewModel zeichnenPanelViewModel,
            EditierenPanelViewModel editierenPanelViewModel,
            TrinkwasserBerechnenPanelViewModel berechnenPanelViewModel,
            TrinkwasserAnalysePanelViewModel analysePanelViewModel,
            TrinkwasserSimulierenPanelViewModel simulierenPanelViewModel,
            BeschriftenPanelViewModel beschriftenPanelViewModel, 
            DokumentierenPanelViewModel dokumentierenPanelViewModel, 
            IPerspectiveController perspectiveController)
            : base(TrinkwasserGewerk.Gewerk, perspectiveController)
        {
            // The list keeps a fixed order from Zeichnen through Dokumentieren; any base code
            // iterating Panels sees them in this sequence, so a new panel must be inserted at its
            // intended position here.
            Panels = new List<GewerkPanelViewModel>
            {
                zeichnenPanelViewModel,
                editierenPanelViewModel,
                berechnenPanelViewModel,
                analysePanelViewModel,
                simulierenPanelViewModel,
                beschriftenPanelViewModel,
                dokumentierenPanelViewModel
            };
        }
    }
}
