/*
 * Shows the validation options editor dialog modally, with background tasks disabled. No adapter
 * is registered, unlike the general options command. The work is in Execute, and
 * ExecuteNonInteractive is empty.
 */
using System;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Services.Application;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("EditPrüfregelOptionen")]
	public class EditPrüfregelOptionenCommand : StudioCommand
	{
		private readonly Func<ValiderungsOptionenEditorDialog> _optionenDialogFactory;

		private readonly IApplicationController _applicationController;

		public EditPrüfregelOptionenCommand(Func<ValiderungsOptionenEditorDialog> optionenDialogFactory, IApplicationController applicationController)
		{
			_optionenDialogFactory = optionenDialogFactory;
			_applicationController = applicationController;
		}

		public override void ExecuteNonInteractive()
		{
		}

		public override void Execute(object parameter)
		{
			using (_applicationController.CreateBackgroundTasksDisabledBlock())
			{
				// Each run creates a new dialog from the factory. The dialog is disposed after it
				// closes, and the background-task block is released after that.
				using (ValiderungsOptionenEditorDialog validerungsOptionenEditorDialog = _optionenDialogFactory())
				{
					validerungsOptionenEditorDialog.ShowDialog();
				}
			}
		}
	}
}
