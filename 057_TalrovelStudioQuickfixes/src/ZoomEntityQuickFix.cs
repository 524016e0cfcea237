namespace Talrovel.Studio.Quickfixes
{
    using System.Linq;

    using Talrovel.Core.EntityModel;
    using Talrovel.Core.EntityModel.Enities;
    using Talrovel.Core.EntityModel.Pipework.Errors;
    using Talrovel.Studio.CadApi.DocumentHandling;
    using Talrovel.Studio.Engine.CommandModel;
    using Talrovel.Studio.EntityModel.Commands.Hidden;
    using Talrovel.Studio.Hydraulic.Cad.Errors;
    using Talrovel.Common.UiServices.Messages;

    /// <summary>
    /// Each attribute registers this quick fix for one error type; Execute casts the message to
    /// EntityError, so every listed type must derive from it.
    /// </summary>
    [ApplyQuickfixTo(typeof(NichtVerbundenerRohrnetzAnschlussError), true)]
    [ApplyQuickfixTo(typeof(RohrnetzEntityWithoutConnectionsError), true)]
    [ApplyQuickfixTo(typeof(GeschosshoeheNullError), true)]
    public class ZoomEntityQuickFix : EntityQuickFix
    {
        /// <summary>
        /// Zoomt auf das erste gefundene fehlerhafte CadObjekt
        /// </summary>
        /// <param name="commandInterpreter">Der Interpreter für die Kommandos</param>
        /// <param name="cadDocument">Das Cadodokument</param>
        public ZoomEntityQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Anzeigen", "Zeigt das fehlerhafte Objekt an", commandInterpreter, cadDocument)
        {
        }

        /// <summary>
        /// Führt den Task aus
        /// </summary>
        /// <param name="parameter">Die Übergabeparameter</param>
        public override void Execute(object parameter)
        {
            // Ruft die Basisklasse auf, um zu erkennen, dass die Quickfix ausgewählt wurde.
            base.Execute(parameter);

            // Only the first entity found is shown; further handles in the error are ignored.
            var entity = EntityRepository.GetEntities(((EntityError)this.Message).ErrorHandels).FirstOrDefault();
            if (entity == null)
            {
                // No entity resolves from the error's handles, so nothing is zoomed.
                return;
            }

            // A fresh command is resolved on every call, so no settings carry over from an earlier
            // zoom.
            var zoomCommand = CommandInterpreter.ResolveCommand<ZoomEntityCommand>();
            zoomCommand.SelectedEntity = entity;
            zoomCommand.Description = "Objekt anzeigen";
            zoomCommand.CadDocument = this.CadDocument;
            zoomCommand.ExecuteNonInteractive();
        }

        public override void SetTargetFromObject(object obj)
        {
            // Throws InvalidCastException if the object is not a Message.
            this.Message = (Message)obj;
        }
    }
}
