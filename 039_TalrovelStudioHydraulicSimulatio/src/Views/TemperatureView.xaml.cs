/*
 * Code-behind for the temperature simulation tool view, which is shown automatically in the
 * SimulierenZirkulationPerspective perspective and docked on the left by its SimulationView base.
 */
namespace Talrovel.Studio.Hydraulic.Simulation.Views
{
    using Talrovel.Studio.Engine.Perspectives;
    using Talrovel.Studio.Hydraulic.Shared.Views.Simulation;
    using Talrovel.Studio.UI.WPF.Views;

    /// <summary>
    /// Interaction logic for TemperatureView.xaml
    /// </summary>
    [ToolViewBehavior(PerspectiveId = "SimulierenZirkulationPerspective", AutoShow = true)]
    public partial class TemperatureView : SimulationView
    {
        /// <summary>
        /// The base constructor receives the docking location and runs before InitializeComponent
        /// loads the XAML.
        /// </summary>
        public TemperatureView() : base(ViewDockingLocation.Left)
        {
            this.InitializeComponent();
        }
    }
}
