/*
 * Flushing protocol tool view, docked as a tab and shown automatically when the flushing
 * simulation perspective is active.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    [ToolViewBehavior(PerspectiveId = "SimulierenSpülenPerspective", AutoShow = true)]
    public partial class FlushingProtocolView : SimulationView
    {
        public FlushingProtocolView()
            : base(ViewDockingLocation.Tab)
        {
            InitializeComponent();
        }
    }
}
