/*
 * Section tool view, docked at the top and registered for both the circulation and the flushing
 * simulation perspectives.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    [ToolViewBehavior(PerspectiveId = "SimulierenZirkulationPerspective")]
    [ToolViewBehavior(PerspectiveId = "SimulierenSpülenPerspective")]
    public partial class SectionView : SimulationView
    {
        public SectionView()
            : base(ViewDockingLocation.Top)
        {
            InitializeComponent();
        }
    }
}
