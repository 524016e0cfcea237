/*
 * Offered for reference-point errors with only a caption and description. It does not override
 * Execute, and SetTargetFromObject is empty, so the message is never stored.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(ReferencePointError))]
    public class ReferencPointQuickFix : EntityQuickFix
    {
        public ReferencPointQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Erstellt einen neuen Referenzpunkt", commandInterpreter, cadDocument)
        {
        }

        public override void SetTargetFromObject(object obj)
        {
        }
    }
}
