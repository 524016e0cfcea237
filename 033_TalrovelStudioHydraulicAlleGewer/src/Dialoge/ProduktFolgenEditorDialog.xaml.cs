/*
 * Code-behind for the product sequence editor dialog. Its view model lives only in DataContext. On
 * load it marks the nested editor view model as loaded and then initializes it. Closing is refused
 * while a validation is still running.
 */
namespace Talrovel.Studio.Hydraulic.AlleGewerke.Views.Dialoge
{
    using System;
    using System.ComponentModel;
    using System.Windows;

    using Talrovel.Common.UiServices.MessageBox;
    using Talrovel.Common.WPF.Dialogs;
    using Talrovel.Studio.Hydraulic.AlleGewerke.ViewModels;

    /// <summary>
    /// Interaction logic for ProduktFolgenEditorDialog.xaml
    /// </summary>
    internal partial class ProduktFolgenEditorDialog : TalrovelDialog, IDisposable
    {
        public ProduktFolgenEditorDialogViewModel ViewModel
        {
            // The cast throws if DataContext holds another type and yields null if DataContext is
            // null.
            get => (ProduktFolgenEditorDialogViewModel)DataContext;
            set => DataContext = value;
        }

        public ProduktFolgenEditorDialog()
        {
            this.InitializeComponent();
        }

        public ProduktFolgenEditorDialog(ProduktFolgenEditorDialogViewModel produktFolgenEditorDialogViewModel, IMessageBox messageBox) : this()
        {
            this.ViewModel = produktFolgenEditorDialogViewModel;
        }

        public void Dispose()
        {
        }

        private void ProduktFolgenEditorDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.ViewModel.ProduktFolgenEditorViewModel.Loaded = true;
            this.ViewModel.ProduktFolgenEditorViewModel.Initialize();
        }

        private void ProduktFolgenEditorDialog_OnClosing(object sender, CancelEventArgs e)
        {
            if (this.ViewModel.ProduktFolgenEditorViewModel.IsValidationWorking)
            {
                // The German message asks the user to finish validation first. Setting Cancel
                // keeps the window open.
                System.Windows.MessageBox.Show("Bitte beenden Sie zuerst die Validierung.");
                e.Cancel = true;
            }
        }
    }
}
