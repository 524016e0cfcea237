/*
 * Flushing main tool view, docked at the top and shown automatically when the flushing simulation
 * perspective is active.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    [ToolViewBehavior(PerspectiveId = "SimulierenSpülenPerspective", AutoShow = true)]
    public partial class FlushingMainView : SimulationView
    {
        public FlushingMainView()
            : base(ViewDockingLocation.Top)
        {
            InitializeComponent();
        }
    }
}
