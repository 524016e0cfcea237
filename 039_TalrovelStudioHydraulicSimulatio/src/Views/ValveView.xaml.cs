/*
 * Code-behind for the valve simulation tool view, which is shown automatically in the
 * SimulierenZirkulationPerspective perspective and docked at the bottom by its SimulationView
 * base.
 */
namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    using Talrovel.Studio.Engine.Perspectives;
    using Talrovel.Studio.Hydraulic.Shared.Views.Simulation;
    using Talrovel.Studio.UI.WPF.Views;

    /// <summary>
    /// Interaction logic for ValveView.xaml
    /// </summary>
    [ToolViewBehavior(PerspectiveId = "SimulierenZirkulationPerspective", AutoShow = true)]
    public partial class ValveView : SimulationView
    {
        /// <summary>
        /// The base constructor receives the docking location and runs before InitializeComponent
        /// loads the XAML.
        /// </summary>
        public ValveView() : base(ViewDockingLocation.Bottom)
        {
            this.InitializeComponent();
        }
    }
}
