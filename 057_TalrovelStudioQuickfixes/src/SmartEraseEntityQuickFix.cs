/*
 * Deletes the entities named by the error through SmartEraseEntityCommand. It is offered for
 * errors that ask for a smart erase, for heating-surface assignments whose surface is gone, and
 * for short-circuit messages. Execute hands every resolved handle to the command and passes Delete
 * as its termination action.
 */
using System.Collections.Generic;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Heizlast.Errors;
using Talrovel.Studio.Hydraulic.Cad.Errors;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(EntityErrorWithSmartEraseEntityFix), false)]
    [ApplyQuickfixTo(typeof(ZugeordneteHeizflaecheExistiertNichtMehrError), false)]
    [ApplyQuickfixTo(typeof(KurzschlussErrorMessage))]
    public class SmartEraseEntityQuickFix : EntityQuickFix
    {

        public SmartEraseEntityQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Löschen", "Löscht alle fehlerhaften Objekte", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            var cmd = CommandInterpreter.ResolveCommand<SmartEraseEntityCommand>();
            // Message is cast to EntityError, so each message type this fix is attached to must be
            // one at run time or the cast throws.
            cmd.SelectedEntities.AddRange(EntityRepository.GetEntities(((EntityError)Message).ErrorHandels));
            cmd.Name = Text;
            // Description uses Text when it is set and falls back to Description only when Text is
            // null.
            cmd.Description = Text ?? Description;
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
