/*
 * Shows the options editor dialog modally, with background tasks disabled while it is open. The
 * command is only enabled when a document is open. The work happens in Execute, and
 * ExecuteNonInteractive is empty.
 */
using System;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Services.Application;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
	[CommandRegistration("EditOptions", CommandAdapterType = typeof(Engine.CommandModel.Adapter.DocumentIsOpenAdapter))]
	public class EditOptionenCommand : CadApiCommand
	{
		private readonly Func<IOptionenEditorDialog> _optionenEditorDialogFactory;

		private readonly IApplicationController _applicationController;

		public EditOptionenCommand(Func<IOptionenEditorDialog> optionenEditorDialogFactory, IApplicationController applicationController)
		{
			_optionenEditorDialogFactory = optionenEditorDialogFactory;
			_applicationController = applicationController;
		}

		public override void ExecuteNonInteractive()
		{
		}

		public override void Execute(object parameter)
		{
			// The block that disables background tasks is disposed when the dialog closes, even if
			// ShowDialog throws.
			using (_applicationController.CreateBackgroundTasksDisabledBlock())
			{
				// The factory creates a new dialog on every run, so no dialog state carries over
				// between runs.
				_optionenEditorDialogFactory().ShowDialog();
			}
		}
	}
}
