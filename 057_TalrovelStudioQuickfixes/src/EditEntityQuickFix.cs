/*
 * Supplies only a caption and a description and stores the error message. It has no
 * ApplyQuickfixTo attribute and does not override Execute, so running it uses the inherited
 * behaviour.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.EntityModel.Commands;

namespace Talrovel.Studio.Quickfixes
{
    public class EditEntityQuickFix : EntityQuickFix
    {
        public EditEntityQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Öffnet den Eigenschaften Editor für die Etage", commandInterpreter, cadDocument)
        {
        }

        public override void SetTargetFromObject(object obj)
        {
            Message = (Message)obj;
        }
    }
}
