/*
 * Exposes a command that shows the message tool view passed to the constructor. It also exposes
 * the messages control view model for binding. The command is created once, in the constructor.
 */
using System.Windows.Input;
using Talrovel.Common.Patterns.MVVM;
using Talrovel.Common.WPF.Controls.Messages.ViewModels;
using Talrovel.Studio.UI.WPF.Views;

namespace Talrovel.Studio.Hydraulic.ViewModels.Ergebnisse
{
    public class ToggleMessageViewButtonViewModel
    {
        private readonly ToolView _messageViewToolView;

        public MessagesControlViewModel ControlViewModel { get; }

        public ToggleMessageViewButtonViewModel(ToolView messageViewToolView, MessagesControlViewModel controlViewModel)
        {
            _messageViewToolView = messageViewToolView;
            ControlViewModel = controlViewModel;

            ShowMessageViewCommand = new DelegateCommand(ShowMessageView);
        }

        public ICommand ShowMessageViewCommand { get; set; }

        private void ShowMessageView()
        {
            _messageViewToolView.Show();
        }
    }
}
