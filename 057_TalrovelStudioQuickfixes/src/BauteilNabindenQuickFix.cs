/*
 * Offers the connect action for an unconnected pipe-network connection by running SmartPipeCommand
 * with this fix's caption. It derives directly from QuickFix and keeps its own CommandInterpreter,
 * because it has no document.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.EntityModel.Pipework.Errors;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(NichtVerbundenerRohrnetzAnschlussError), false)]
    public class BauteilNabindenQuickFix : QuickFix
    {
        private readonly CommandInterpreter _commandInterpreter;

        public BauteilNabindenQuickFix(CommandInterpreter commandInterpreter) : base("Anbinden", "Bindet Bauteile automatisch an", null)
        {
            _commandInterpreter = commandInterpreter;
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            var cmd = _commandInterpreter.ResolveCommand<SmartPipeCommand>();
            cmd.Name = Text;
            // Description takes Text when Text is set and falls back to Description only when Text
            // is null.
            cmd.Description = Text ?? Description;
            // Delete is handed to the command as its termination action, so removing the fix is
            // tied to the command ending rather than to Execute returning.
            cmd.TerminationAction = Delete;
            cmd.IsAutoRepeatCommand = false;
            cmd.Execute(parameter);
        }

        public override void SetTargetFromObject(object obj)
        {
            Message = (Message)obj;
        }
    }

}
