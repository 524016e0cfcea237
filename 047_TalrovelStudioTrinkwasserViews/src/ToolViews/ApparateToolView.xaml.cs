/*
 * Declares a result tool view that derives from ErgebnisToolView, tells its base to dock it at the
 * bottom, and is tied to the "TrinkwasserBerechnenPerspective" perspective id.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.UI.WPF.Views;
using Talrovel.Studio.Hydraulic.Views.ToolViews;

namespace Talrovel.Studio.Trinkwasser.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    public partial class ApparateToolView : ErgebnisToolView
    {
        public ApparateToolView()
            : base(ViewDockingLocation.Bottom)
        {
            InitializeComponent();
            // Hands over the view model as a type, so no view model instance is built in this
            // constructor.
            SetViewModelType(typeof (StudioToCoreUiViewModelAdapter));
        }

  }
}
