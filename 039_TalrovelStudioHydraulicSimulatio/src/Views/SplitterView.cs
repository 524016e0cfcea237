/*
 * Splitter tool view for the flushing simulation perspective, docked on the left side and not
 * shown automatically.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    [ToolViewBehavior(PerspectiveId = "SimulierenSpülenPerspective")]
    public partial class SplitterView : SimulationView
    {
        public SplitterView()
            : base(ViewDockingLocation.Left)
        {
            InitializeComponent();
        }
    }
}
