/*
 * Default fix for any EntityError. Execute lets the error toggle its markers against the
 * document's entity repository, then asks the document to redraw. Running the fix a second time
 * toggles the markers back.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(EntityError))]
    public class EntityDefaultQuickFix : EntityQuickFix
    {
        public EntityDefaultQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Markieren", "Markiert alle fehlerhaften Objekte", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            ((EntityError)Message).ToggleMarkers(EntityRepository);
            // The redraw follows the toggle so that the view reflects the new marker state.
            CadDocument.RequestRedraw();
        }

        public override void SetTargetFromObject(object obj)
        {
            Message = (Message)obj;
        }
    }
}
