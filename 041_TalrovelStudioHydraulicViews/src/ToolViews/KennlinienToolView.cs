/*
 * Declares the Kennlinien tool view, docked in the center and registered for the three Berechnen
 * perspectives. Its view model type is set after the XAML content is loaded.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.Views.Kennlinien;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective")]
    public partial class KennlinienToolView
    {
        /// <summary>
        /// Creates new instance of KennlinienView
        /// </summary>
        public KennlinienToolView()
            : base(ViewDockingLocation.Center)
        {
            this.InitializeComponent();

            // Only the view model type is registered here; this constructor creates no instance.
            SetViewModelType(typeof(KennlinienViewModelAdapter));
        }
    }
}
