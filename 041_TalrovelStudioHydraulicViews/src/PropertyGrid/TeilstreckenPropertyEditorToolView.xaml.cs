/*
 * Dockable tool view, docked RightTop where the Bauteil editor uses RightBottom, that relays key
 * releases and finished edits from its Teilstrecken property grid to a
 * TeilstreckenPropertyEditorViewModel read from DataContext. The perspectives and AutoShow
 * settings match the Bauteil editor's.
 */
using System.Windows.Controls;
using System.Windows.Input;

using Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Teilstrecken;

using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Teilstrecken;
using Talrovel.Studio.Hydraulic.Views.ToolViews;
using Talrovel.Studio.UI.WPF.Views;
using Talrovel.Studio.Engine.Perspectives;

namespace Talrovel.Studio.Hydraulic.Views.PropertyGrid
{
    [ToolViewBehavior(PerspectiveId = "EditierenPerspective", AutoShow = true)]
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", AutoShow = true)]
    public partial class TeilstreckenPropertyEditorToolView : GewerkAbhängigerToolView
    {
        public TeilstreckenPropertyEditorToolView() : base(ViewDockingLocation.RightTop, false)
        {
            InitializeComponent();
            SetViewModelType(typeof(TeilstreckenPropertyEditorViewModel));
        }

        private void PropertyGrid_OnKeyUp(object sender, KeyEventArgs e)
        {
            TeilstreckenPropertyEditorViewModel viewmodel = DataContext as TeilstreckenPropertyEditorViewModel;

            // The original sender and KeyEventArgs are passed unchanged. If DataContext is not
            // this view model type, the key event is ignored.
            viewmodel?.PropertyGrid_OnKeyUp(sender, e);
        }

        private void OnTeilstreckenPropertyChanged(object sender, TeilstreckenPropertyGridEditedEventArgs args)
        {
            TeilstreckenPropertyEditorViewModel viewmodel = DataContext as TeilstreckenPropertyEditorViewModel;

            // Only the property name and the edited Teilstrecken reach the view model. The sender
            // is not passed on.
            viewmodel?.OnTeilstreckenPropertyChanged(args.PropertyName, args.EditedTeilstrecken);
        }
    }
}
