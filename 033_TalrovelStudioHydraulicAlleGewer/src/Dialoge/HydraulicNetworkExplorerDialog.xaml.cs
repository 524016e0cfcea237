/*
 * Code-behind for a dialog that shows a hydraulic network. It keeps a
 * NetworkExplorerDialogViewModel as the DataContext, passes tab and tree selection changes on to
 * it, and disposes it when the dialog closes.
 */
namespace Talrovel.Studio.Hydraulic.AlleGewerke.Views.Dialoge
{
    using System.Windows.Controls;

    using Talrovel.Common.WPF.Dialogs;
    using Talrovel.Studio.Hydraulic.AlleGewerke.ViewModels;

    /// <summary>
    /// Interaction logic for HydraulicNetworkExplorerDialog.xaml
    /// </summary>
    public partial class HydraulicNetworkExplorerDialog
    {
        private NetworkExplorerDialogViewModel _viewModel;

        public HydraulicNetworkExplorerDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so TabControlEigenschaften and
        /// TabItemMitViewModel exist before the tab is selected here.
        /// </summary>
        public HydraulicNetworkExplorerDialog(NetworkExplorerDialogViewModel networkExplorerDialogViewModel) : this()
        {
            this.ViewModel = networkExplorerDialogViewModel;
            this.TabControlEigenschaften.SelectedItem = this.TabItemMitViewModel;
        }

        public NetworkExplorerDialogViewModel ViewModel
        {
            get => this._viewModel;
            // The setter also updates DataContext, so XAML bindings follow whichever view model is
            // assigned.
            set
            {
                this._viewModel = value;
                this.DataContext = this._viewModel;
            }
        }

        private void Tabcontrol_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Deselection events and items that are not a RadTabItem are ignored.
            if (e.AddedItems.Count == 0 || !(e.AddedItems[0] is Telerik.Windows.Controls.RadTabItem selectedItemTabItem))
            {
                return;
            }

            if (selectedItemTabItem.Content is Telerik.Windows.Controls.RadTreeView tree)
            {
                // When the user switches tabs, SelectedObject becomes that tab tree's current
                // selection, which can be null.
                this.ViewModel.SelectedObject = tree.SelectedItem;

                if (tree.Items.Count > 0)
                {
                    // The type comes only from the first root item. If the tree is empty, the
                    // previous TabTreeItemsType is kept.
                    this.ViewModel.TabTreeItemsType = tree.Items[0].GetType();
                }
            }
        }

        private void RadTreeView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
            {
                return;
            }

            this.ViewModel.OnSelectedItemChanged(e.AddedItems[0]);
        }

        private void TalrovelDialog_Closed(object sender, System.EventArgs e)
        {
            // The null-conditional call makes a second close, or a dialog without a view model, a
            // no-op. Afterwards the ViewModel getter returns null.
            this._viewModel?.Dispose();
            this._viewModel = null;
        }
    }
}
