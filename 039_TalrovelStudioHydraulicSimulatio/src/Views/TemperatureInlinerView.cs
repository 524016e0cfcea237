/*
 * Temperature inliner tool view for the circulation simulation perspective, docked on the right
 * and not shown automatically.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    [ToolViewBehavior(PerspectiveId = "SimulierenZirkulationPerspective")]
    public partial class TemperatureInlinerView : SimulationView
    {
        public TemperatureInlinerView()
            : base(ViewDockingLocation.Right)
        {
            InitializeComponent();
        }
    }
}
