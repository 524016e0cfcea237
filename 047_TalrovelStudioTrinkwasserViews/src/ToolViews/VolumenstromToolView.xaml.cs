/*
 * Declares a second bottom-docked result view on ErgebnisToolView, tied to the
 * "TrinkwasserBerechnenPerspective" perspective id.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.UI.WPF.Views;
using Talrovel.Studio.Hydraulic.Views.ToolViews;

namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    public partial class VolumenstromToolView : ErgebnisToolView
    {
        public VolumenstromToolView()
            : base(ViewDockingLocation.Bottom)
        {
            InitializeComponent();
            // Uses the same adapter type as ApparateToolView; the two constructors are identical,
            // so the views differ in code-behind only by class name.
            SetViewModelType(typeof(StudioToCoreUiViewModelAdapter));
        }

       
    }
}
