/*
 * Opens the building-data editor for floor-reference errors by resolving the command registered
 * under the name EditBuilding. SetTargetFromObject ignores its argument, so this class never sets
 * Message.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;
using Talrovel.Studio.EntityModel.Commands;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(BezugsEtageError))]

    public class EditBuildingQuickFix : EntityQuickFix
    {
        public EditBuildingQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Bearbeiten", "Öffnet den Editor zur Bearbeitung der Gebäudedaten", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            // The command is resolved by string name rather than by type, and the cast throws if
            // the resolved command is not a CadEntityCommand.
            var cmd = (CadEntityCommand)CommandInterpreter.ResolveCommand("EditBuilding");
            cmd.Name = Text;
            cmd.Description = Description;
            cmd.Execute(parameter);
            cmd.IsAutoRepeatCommand = false;
        }

        public override void SetTargetFromObject(object obj)
        {
        }
    }
}
