// Stand-in for the application's WPF library Talrovel.Studio.UI.WPF (outside code): the command that shows a
// dialog built through the container (hidden commands such as EditGliederung, 042).
using System.Windows;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.UI.WPF.Commands.Hidden
{
	public partial class ShowDialogCommand<TDialog> : StudioCommand
		where TDialog : Window
	{
		public override void ExecuteNonInteractive()
		{
			ServiceLocator.Resolve<TDialog>().ShowDialog();
		}
	}
}
