/*
 * Registers the potable-water options editor under the command name EditPotableWaterOptions, with
 * DocumentIsOpenAdapter as its command adapter. All behaviour comes from EditOptionenCommand,
 * which receives the potable-water dialog factory and the application controller.
 */
using System;
using Talrovel.Core.Hydraulic.UI.Common.Views.Dialogs.OptionenEditor;
using Talrovel.Core.Hydraulic.UI.Trinkwasser.Views.Dialoge.OptionenEditor;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Views.Commands;

namespace Talrovel.Studio.Trinkwasser.Views.Commands
{
    [CommandRegistration("EditPotableWaterOptions", CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    public class EditTrinkwasserOptionenCommand : EditOptionenCommand
    {
        public EditTrinkwasserOptionenCommand(Func<TrinkwasserOptionenEditorDialog> trinkwasserOptionenEditorDialogFactory, IApplicationController applicationController) 
            : base(trinkwasserOptionenEditorDialogFactory, applicationController)
        {
        }
    }
}
