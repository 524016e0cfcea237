/*
 * Removes a heating-surface assignment whose assigned surface no longer exists. Execute looks up
 * the entity named by the error's handle and casts it to HeizflaechenBasisEntity. It passes that
 * entity as a one-element array to DeleteHeizflaechenZuordnungCommand, which receives Delete as
 * its termination action.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel.Heating.Heizflaechen;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Heizlast.Commands.Heizflaechen;
using Talrovel.Studio.Heizlast.Errors;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(ZugeordneteHeizflaecheExistiertNichtMehrError), false)]
    public class DeleteHeizflaechenZuordnungQuickFix : EntityQuickFix
    {
        public DeleteHeizflaechenZuordnungQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Löschen", "Heizflächenzuordnung löschen", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            // Message must be this error type, so SetTargetFromObject has to run before Execute;
            // any other message type throws InvalidCastException.
            var error = (ZugeordneteHeizflaecheExistiertNichtMehrError) Message;
            var cmd = CommandInterpreter.ResolveCommand<DeleteHeizflaechenZuordnungCommand>();
            // The cast throws if the handle resolves to an entity that is not a
            // HeizflaechenBasisEntity.
            cmd.Heizflaechen = new[] { (HeizflaechenBasisEntity)EntityRepository.GetEntity(error.ErrorHandle)};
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
