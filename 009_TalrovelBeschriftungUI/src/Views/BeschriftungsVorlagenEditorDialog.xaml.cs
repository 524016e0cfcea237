/*
 * Code-behind for the template editor. It hides grid rows whose object type id the data provider
 * rejects for the current trade. It keeps a snapshot of the grid's filter descriptors, taken when
 * a filter editor is created, so that Escape can restore it. Return and Escape close an open
 * filter popup and mark the key as handled. New filters default to the Contains operator.
 */
using Talrovel.Beschriftung.Alt.Contracts.Services;
using Talrovel.Beschriftung.UI.Daten;
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Common.WPF.Dialogs;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Talrovel.Beschriftung.UI.Views
{
    public partial class BeschriftungsVorlagenEditorDialog
    {
        private readonly IBeschriftungsDatenProviderAlt _beschriftungsDatenProvider;
        /// <summary>
        /// Null until the first filter editor is created; until then, Escape restores nothing and
        /// only closes the popup.
        /// </summary>
        private CompositeFilterDescriptorCollection _filterDescriptors;

        #region Properties

        public BeschriftungsVorlagenEditorViewModel ViewModel { get; private set; }

        #endregion Properties

        public BeschriftungsVorlagenEditorDialog()
        {
            InitializeComponent();
        }

        public BeschriftungsVorlagenEditorDialog(BeschriftungsVorlagenEditorViewModel viewModel,
                                                 IBeschriftungsDatenProviderAlt beschriftungsDatenProvider)
            : this()
        {
            _beschriftungsDatenProvider = beschriftungsDatenProvider;
            DataContext = viewModel;
            ViewModel = viewModel;

            //Keydown muss übernommen werden zum Speichern des Filters des RadGridView
            BeschriftungsSettingsXamDataGrid.KeyDown += BeschriftungsSettingsXamDataGridOnKeyDown;
            // The snapshot must be taken here, before the user edits the filter, so that it holds
            // the state to return to.
            BeschriftungsSettingsXamDataGrid.FieldFilterEditorCreated += BeschriftungsSettingsXamDataGridOnFieldFilterEditorCreated;
        }

        private void BeschriftungsSettingsXamDataGridOnFieldFilterEditorCreated(object sender,
                                                                                EditorCreatedEventArgs editorCreatedEventArgs)
        {
            // A new collection is built each time, copying the descriptors active at that moment;
            // the grid's own collection is not kept by reference.
            _filterDescriptors = new CompositeFilterDescriptorCollection();
            _filterDescriptors.AddRange(BeschriftungsSettingsXamDataGrid.FilterDescriptors);
        }

        private void BeschriftungsSettingsXamDataGridOnKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Looks for the popup inside the grid; it can be null when no filter popup is present.
            var popup = ((RadGridView) sender).FindChildByType<Popup>();
            if (keyEventArgs.Key == Key.Return || keyEventArgs.Key == Key.Return)
            {
                ClosePopup(popup, keyEventArgs);
            }

            if (keyEventArgs.Key == Key.Escape)
            {
                if (_filterDescriptors != null)
                {
                    // Clear then AddRange replaces the grid's current filters with the snapshot
                    // instead of merging the two.
                    BeschriftungsSettingsXamDataGrid.FilterDescriptors.Clear();
                    BeschriftungsSettingsXamDataGrid.FilterDescriptors.AddRange(_filterDescriptors);
                }
                ClosePopup(popup, keyEventArgs);
            }
        }

        /// <summary>
        /// Marking the key handled stops the grid from processing Return or Escape further; with no
        /// popup, the key passes through unchanged.
        /// </summary>
        private void ClosePopup(Popup popup, KeyEventArgs keyEventArgs)
        {
            if (popup == null)
            {
                return;
            }
            popup.IsOpen = false;
            keyEventArgs.Handled = true;
        }

        private void CollectionViewSource_Filter(object sender, FilterEventArgs e)
        {
            // Assumes every item is a DataRowView wrapping a BeschriftungsSettingsRow; any other
            // item type throws InvalidCastException.
            var item = (BeschriftungsVorlageDataSet.BeschriftungsSettingsRow) ((DataRowView) e.Item).Row;

            e.Accepted = _beschriftungsDatenProvider.IstBeschriftungsTypIdGültigInGewerk(item.ObjectTypeId);
        }

        private void BeschriftungsSettingsXamDataGrid_OnFilterOperatorsLoading(object sender,
                                                                               FilterOperatorsLoadingEventArgs e)
        {
            // Both filter operators of a column filter default to Contains, so typed text matches
            // anywhere in the value.
            e.DefaultOperator1 = FilterOperator.Contains;
            e.DefaultOperator2 = FilterOperator.Contains;
        }
    }
}
