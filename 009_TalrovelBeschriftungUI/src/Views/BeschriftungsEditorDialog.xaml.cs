/*
 * Code-behind for the label editor dialog. It binds to BeschriftungsEditorViewModel. Once the
 * dialog has loaded, a newly added validation error shows a message box offering the view model's
 * default format string in place of the faulty format.
 */
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Studio;
using System.Windows;
using System.Windows.Controls;
using Studio = Talrovel.Studio;
using StudioUiService = Talrovel.Common.UiServices;

namespace Talrovel.Beschriftung.UI.Views
{
    public partial class BeschriftungsEditorDialog : TalrovelDialog
    {
        /// <summary>
        /// Stays false until Loaded fires, so validation errors raised while the bindings first
        /// populate show no message box.
        /// </summary>
        private bool _initialized;

        #region Properties

        public BeschriftungsEditorViewModel ViewModel { get; private set; }

        #endregion Properties

        public BeschriftungsEditorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets both the ViewModel property and the DataContext to the same instance, so the
        /// bindings and ValidationError work on one object.
        /// </summary>
        public BeschriftungsEditorDialog(BeschriftungsEditorViewModel viewModel)
            : this()
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            Loaded += BeschriftungsEditorDialog_Loaded;
        }

        private void BeschriftungsEditorDialog_Loaded(object sender, RoutedEventArgs e)
        {
            _initialized = true;
        }

        private void ValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (!_initialized) { return; }

            var validationAction = e.Action;
            // Reacts only to errors being added; a Removed notification, raised when the format
            // becomes valid again, is ignored.
            if (validationAction == ValidationErrorEventAction.Added)
            {
                // Cancel is the default result, so the format is left unchanged unless the user
                // confirms.
                var result = Studio.StudioDialogs.ShowMessageBox(
                    "Das Format ist fehlerhaft.\n" +
                    "Ein gültiges Format für die ausgewählten Variablen wäre:\n" + ViewModel.GetDefaultFormatString() + "\n" +
                    "Soll dieses übernommen werden?",
                    "Fehlerhaftes Format",
                    StudioUiService.MessageBox.StudioMessageBoxButton.OKCancel,
                    StudioUiService.MessageBox.StudioMessageBoxImage.Question,
                    StudioUiService.MessageBox.StudioMessageBoxResult.Cancel);

                if (result == StudioUiService.MessageBox.StudioMessageBoxResult.OK)
                {
                    // Replacing the format with the default string is meant to clear the
                    // validation error that triggered this dialog.
                    ViewModel.MerkmalFormat = ViewModel.GetDefaultFormatString();
                }
            }
        }
    }
}
