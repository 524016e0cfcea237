/*
 * Opens the entity property editor for floors that share a floor number. When the error's
 * ManuelleAuswahl flag is false, the floor named by the error handle is preselected in
 * EditEntityCommand. Otherwise no entity is set and the command runs without a preselection.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(MehrfachVergebeneEtagenNummerError))] 
    public class EditEtageQuickFix : EntityQuickFix
    {
        public EditEtageQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Öffnet den Eigenschaften Editor für die Etage", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            var error =  (MehrfachVergebeneEtagenNummerError)Message;
            // Example: ManuelleAuswahl false enters the branch below and sets SelectedEntity,
            // while true skips it.
            var automatisch = error.ManuelleAuswahl; 
            var cmd = CommandInterpreter.ResolveCommand<EditEntityCommand>();
            if (!automatisch)
            {
                cmd.SelectedEntity = EntityRepository.GetEntity(error.ErrorHandle);
            }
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
