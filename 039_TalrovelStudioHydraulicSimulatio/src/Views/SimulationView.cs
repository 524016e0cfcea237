/*
 * Base class for the simulation tool views: it passes on the docking location and binds every view
 * to SimulationViewModel.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    public class SimulationView : ToolView
    {
        public SimulationView(ViewDockingLocation viewDockingLocation)
            : base(viewDockingLocation, true)
        {
            SetViewModelType(typeof(SimulationViewModel));
        }
    }
}
