/*
 * Code-behind for the flow-rate tool view, shown in the wastewater calculation perspective and
 * docked at the bottom.
 */
using Talrovel.Studio.Abwasser.ViewModels;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Abwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", AutoShow = true)]
    public partial class AbwasserVolumenstromToolView
    {
        /// <summary>
        /// The second base argument is passed as true.
        /// </summary>
        public AbwasserVolumenstromToolView() : base(ViewDockingLocation.Bottom, true)
        {
            InitializeComponent();
            // Only the view-model type is set here; creating the view model is left to the base
            // view.
            SetViewModelType(typeof(AbwasserStudioToCoreUiViewModelAdapter));
        }
    }
}
