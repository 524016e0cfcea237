/*
 * Builds the heating trade's toolbar view model under HeizungsGewerk.Gewerk from six injected
 * panel view models and passes the perspective controller to the base.
 */
using System.Collections.Generic;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.HaustechnikToolbar;
using Talrovel.Core.Hydraulic.Heizung;

namespace Talrovel.Studio.Heizung.ViewModels.HaustechnikToolbar;

public class HeizungsGewerkViewModel : GewerkViewModel {
    public HeizungsGewerkViewModel(HeizungZeichnenPanelViewModel zeichnenPanelViewModel, EditierenPanelViewModel editierenPanelViewModel,
                                   HeizungBerechnenPanelViewModel berechnenPanelViewModel, HeizungAnalysePanelViewModel analysePanelViewModel,
                                   BeschriftenPanelViewModel beschriftenPanelViewModel, DokumentierenPanelViewModel dokumentierenPanelViewModel,
                                   IPerspectiveController perspectiveController)
        : base(HeizungsGewerk.Gewerk, perspectiveController) {
        // The panels are set in a fixed order: drawing, editing, calculation, analysis, labelling,
        // documentation; Panels gets a new list rather than having entries added.
        Panels = new List<GewerkPanelViewModel> {
            zeichnenPanelViewModel, editierenPanelViewModel, berechnenPanelViewModel, analysePanelViewModel,
            beschriftenPanelViewModel, dokumentierenPanelViewModel
        };
    }
}
