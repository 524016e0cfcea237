/*
 * Code-behind for the main simulation tool view, which is shown automatically in the
 * SimulierenZirkulationPerspective perspective and docked at the top by its SimulationView base.
 */
namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    using Talrovel.Studio.Engine.Perspectives;
    using Talrovel.Studio.Hydraulic.Shared.Views.Simulation;
    using Talrovel.Studio.UI.WPF.Views;

    /// <summary>
    /// Interaction logic for SimulationMainView.xaml
    /// </summary>
    [ToolViewBehavior(PerspectiveId = "SimulierenZirkulationPerspective", AutoShow = true)]
    public partial class SimulationMainView : SimulationView
    {
        /// <summary>
        /// The base constructor receives the top docking location and runs before
        /// InitializeComponent loads the XAML markup.
        /// </summary>
        public SimulationMainView() : base(ViewDockingLocation.Top)
        {
            this.InitializeComponent();
        }
    }
}
