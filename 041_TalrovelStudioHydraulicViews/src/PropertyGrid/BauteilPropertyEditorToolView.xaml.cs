/*
 * Dockable tool view that passes edits from a Bauteil property grid to a
 * BauteilPropertyEditorViewModel taken from DataContext. The attributes list four perspectives,
 * with AutoShow set on EditierenPerspective and AbwasserBerechnenPerspective.
 */
using System.Windows.Controls;

using Talrovel.Core.Hydraulic.UI.Common.Views.PropertyGrid.Bauteile;

using Talrovel.Studio.Hydraulic.ViewModels.PropertyEditor.Selection;
using Talrovel.Studio.Hydraulic.Views.ToolViews;
using Talrovel.Studio.UI.WPF.Views;
using Talrovel.Studio.Engine.Perspectives;

namespace Talrovel.Studio.Hydraulic.Views.PropertyGrid
{
    [ToolViewBehavior(PerspectiveId = "EditierenPerspective", AutoShow = true)]
    [ToolViewBehavior(PerspectiveId = "TrinkwasserBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "HeizungBerechnenPerspective")]
    [ToolViewBehavior(PerspectiveId = "AbwasserBerechnenPerspective", AutoShow = true)]
    public partial class BauteilPropertyEditorToolView : GewerkAbhängigerToolView
    {
        public BauteilPropertyEditorToolView() : base(ViewDockingLocation.RightBottom, false)
        {
            InitializeComponent();
            // The handler below works only when DataContext is an instance of this same view model
            // type.
            SetViewModelType(typeof(BauteilPropertyEditorViewModel));
        }

        private void OnBauteilPropertyChanged(object sender, BauteilePropertyGridEditedEventArgs args)
        {
            BauteilPropertyEditorViewModel viewmodel = DataContext as BauteilPropertyEditorViewModel;

            // If DataContext is unset or of another type, `as` yields null and the edit is dropped
            // without error.
            viewmodel?.OnBauteilPropertyChanged(args.PropertyName, args.EditedBauteile);
        }
    }
}
