/*
 * Declares the Teilstrecken tool view, docked in the center. It is active by default and auto
 * shown in all three Berechnen perspectives.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.Views.EinbautenUndTeilstrecken;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective", IsActiveByDefault = true, AutoShow = true)]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective", IsActiveByDefault = true, AutoShow = true)]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", IsActiveByDefault = true, AutoShow = true)]
    public partial class TeilstreckenToolView
    {
        public TeilstreckenToolView()
            : base(ViewDockingLocation.Center)
        {
            this.InitializeComponent();
            // The same adapter type is used as in TeilstreckenBauteileToolView, so both views
            // register one view model type.
            SetViewModelType(typeof(StudioToCoreUiViewModelAdapter));
        }
    }
}
