/*
 * Opens the building-data editor through EditiereGebaudeDatenCommand for errors about a zero
 * storey height or a zero slab thickness. It sets no TerminationAction, so Delete is not handed to
 * the command.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;
using Talrovel.Studio.EntityModel.Commands;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(GeschosshoeheNullError))]
    [ApplyQuickfixTo(typeof(DeckendickeNullError))]
    public class GebäudedatenQuickFix : EntityQuickFix
    {
        public GebäudedatenQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Öffnet den Eigenschaften Editor für die Etage", commandInterpreter, cadDocument)
        {
        }

        /// <summary>
        /// Message is stored by SetTargetFromObject but is not read here, so the editor opens
        /// without reference to the particular error.
        /// </summary>
        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            var cmd = CommandInterpreter.ResolveCommand<EditiereGebaudeDatenCommand>();
            cmd.Name = Text;
            cmd.Description = Description;
            cmd.IsAutoRepeatCommand = false;
            cmd.Execute(parameter);
        }

        public override void SetTargetFromObject(object obj)
        {
            Message = (Message)obj;
        }
    }
}
