/*
 * Declares the TeilstreckenBauteile tool view, docked top right for the three Berechnen
 * perspectives. It is auto shown only in the Abwasser one.
 */
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse;
using Talrovel.Studio.Hydraulic.Views.EinbautenUndTeilstrecken;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.Views.ToolViews
{
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", AutoShow = true)]
    public partial class TeilstreckenBauteileToolView
    {
        public TeilstreckenBauteileToolView()
            : base(ViewDockingLocation.TopRight)
        {
            this.InitializeComponent();
            // This view registers the same StudioToCoreUiViewModelAdapter type as
            // TeilstreckenToolView.
            SetViewModelType(typeof(StudioToCoreUiViewModelAdapter));
        }
    }
}
