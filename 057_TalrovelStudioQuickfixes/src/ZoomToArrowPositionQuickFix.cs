/*
 * Zooms the view to the arrow position stored on an entity error. Execute turns that position into
 * a Point3d, appends it as a parameter to a ZOOMTOPOINT command string, resolves that string
 * through the command interpreter and runs it with the quick fix's own text and description.
 */
namespace Talrovel.Studio.Quickfixes
{
    using System.Diagnostics;

    using Talrovel.Core.CadApi.TeighaExtensions;
    using Talrovel.Core.EntityModel;
    using Talrovel.Studio.Engine.CommandModel;
    using Talrovel.Studio.Hydraulic.Cad.Errors;
    using Talrovel.Common.UiServices.Messages;

    [ApplyQuickfixTo(typeof(KreuzstückErrorMessage), true)]
    public class ZoomToArrowPositionQuickFix : QuickFix
    {
        private readonly CommandInterpreter _commandInterpreter;

        /// <summary>
        /// Zoomt auf die fehlerhafte Position
        /// </summary>
        public ZoomToArrowPositionQuickFix(CommandInterpreter commandInterpreter) : base("Anzeigen", "Zeigt die fehlerhafte Position an", null, false)
        {
            this._commandInterpreter = commandInterpreter;
        }

        public override void Execute(object parameter)
        {
            // Ruft die Basisklasse auf, um zu erkennen, dass die Quickfix ausgewählt wurde.
            base.Execute(parameter);

            var message = (EntityError) this.Message;

            // The assertion only runs in debug builds; in other builds a missing position throws
            // when Value is read on the next line.
            Debug.Assert(message.ArrowPosition != null, "message.ArrowPosition != null");
            var zoomCommand = this._commandInterpreter.ResolveCommand("ZOOMTOPOINT " + message.ArrowPosition.Value.AsPoint3d().AsCommandParameter());
            zoomCommand.Name = this.Text;
            zoomCommand.Description = this.Description;
            // Turning off auto-repeat stops this one-off zoom from being repeated as the last
            // command.
            zoomCommand.IsAutoRepeatCommand = false;
            zoomCommand.Execute(parameter);
        }

        public override void SetTargetFromObject(object obj)
        {
            this.Message = (Message)obj;
        }
    }
}
