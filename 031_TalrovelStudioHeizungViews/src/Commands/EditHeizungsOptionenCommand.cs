/*
 * Registers the options-editing command under the name EditHeatingOptions, with
 * DocumentIsOpenAdapter as its command adapter. It passes a factory for the heating options editor
 * dialog and the application controller to the inherited EditOptionenCommand, which holds all of
 * the command's behaviour.
 */
using System;
using Talrovel.Core.Hydraulic.UI.Heizung.Views.Dialoge.OptionenEditor;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Views.Commands;

namespace Talrovel.Studio.Heizung.Views.Commands
{
    [CommandRegistration("EditHeatingOptions", CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    public class EditHeizungsOptionenCommand : EditOptionenCommand
    {
        public EditHeizungsOptionenCommand(Func<HeizungsOptionenEditorDialog> heizungsOptionenEditorDialogFactory, IApplicationController applicationController)
            : base(heizungsOptionenEditorDialogFactory, applicationController)
        {
        }
    }
}
