/*
 * Deletes every entity named by the error's handles through EraseEntityCommand. It is offered for
 * errors that ask for an erase fix, for overlapping entities and for polygons that are not simple.
 * Message must be an EntityError, set by SetTargetFromObject before Execute.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.EntityModel.Commands.Hidden;
using Talrovel.Studio.Heizlast.Errors;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(EntityErrorWithEraseEntityFix), false)]
    [ApplyQuickfixTo(typeof(UebereinanderliegendeEntitiesError), false)]
    [ApplyQuickfixTo(typeof(NoSimplePolygonError), false)]
    public class EraseEntityQuickFix : EntityQuickFix
    {
        public EraseEntityQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Löschen", "Löscht alle fehlerhaften Objekte", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            var cmd = CommandInterpreter.ResolveCommand<EraseEntityCommand>();
            // All handles in ErrorHandels are resolved together and appended, so an error listing
            // several entities erases them in one command.
            cmd.SelectedEntities.AddRange(EntityRepository.GetEntities(((EntityError)Message).ErrorHandels));
            cmd.Name = Text;
            cmd.Description = Description;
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
