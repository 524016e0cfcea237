/*
 * Code-behind for the template manager dialog. It binds to BeschriftungsVorlagenManagerViewModel
 * and lets a double-click in the list run the view model's EditVorlageCommand.
 */
using Talrovel.Beschriftung.UI.ViewModels;
using Talrovel.Common.WPF.Dialogs;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace Talrovel.Beschriftung.UI.Views
{
    public partial class BeschriftungsVorlagenManagerDialog
    {
        #region Properties

        public BeschriftungsVorlagenManagerViewModel ViewModel { get; private set; }

        #endregion Properties

        public BeschriftungsVorlagenManagerDialog()
        {
            InitializeComponent();
        }

        public BeschriftungsVorlagenManagerDialog(BeschriftungsVorlagenManagerViewModel viewModel)
            : this()
        {
            DataContext = viewModel;
            ViewModel = viewModel;
        }

        private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Executed with a null parameter, so the command must determine which template to edit
            // from the view model's own state.
            ViewModel.EditVorlageCommand.Execute(null);
        }
    }
}
