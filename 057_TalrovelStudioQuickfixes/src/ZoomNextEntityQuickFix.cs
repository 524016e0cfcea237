/*
 * Cycles through the entities named by an entity error, zooming to one entity per Execute call.
 * The quick fix keeps an index across calls. Each Execute reloads the error's entities from the
 * repository and pulls the index back into range. It then zooms through a resolved
 * ZoomEntityCommand, but only if the entity's handle still resolves in its drawing, and advances
 * the index with wraparound. Execute casts Message to EntityError, so Message must already hold
 * one, as SetTargetFromObject sets it.
 */
namespace Talrovel.Studio.Quickfixes
{
    using System.Linq;

    using Talrovel.Core.EntityModel;
    using Talrovel.Core.EntityModel.Enities;
    using Talrovel.Studio.CadApi.DocumentHandling;
    using Talrovel.Studio.Engine.CommandModel;
    using Talrovel.Studio.EntityModel.Commands.Hidden;
    using Talrovel.Studio.Heizlast.Errors;
    using Talrovel.Studio.Hydraulic.Cad.Errors;
    using Talrovel.Common.UiServices.Messages;

    [ApplyQuickfixTo(typeof(EntityError), true)]
    [ApplyQuickfixTo(typeof(NichtVerbundeneRohrnetzAnschluesseError), true)]
    [ApplyQuickfixTo(typeof(NoSimplePolygonError), true)]
    [ApplyQuickfixTo(typeof(UebereinanderliegendeEntitiesError), true)]
    public class ZoomNextEntityQuickFix : EntityQuickFix
    {
        private readonly CommandInterpreter _commandInterpreter;

        /// <summary>
        /// Persists between calls and starts at 0, so the first call shows the first entity; with
        /// three entities successive calls show indexes 0, 1, 2, 0.
        /// </summary>
        private int _indexOfZoomedEntity;

        /// <summary>
        /// Zoomt bei jedem Aufruf auf das nächste fehlerhafte CadObjekt
        /// </summary>
        /// <param name="commandInterpreter">Der Interpreter für die Kommandos</param>
        /// <param name="cadDocument">Das Cadodokument</param>
        public ZoomNextEntityQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Anzeigen", "Zeigt das nächste fehlerhafte Objekt an.", commandInterpreter, cadDocument)
        {
            this._commandInterpreter = commandInterpreter;
        }

        /// <summary>
        /// Führt den Task aus
        /// </summary>
        /// <param name="parameter">Die Übergabeparameter</param>
        public override void Execute(object parameter)
        {
            // Ruft die Basisklasse auf, um zu erkennen, dass die Quickfix ausgewählt wurde.
            base.Execute(parameter);

            var result = EntityRepository.GetEntities(((EntityError)this.Message).ErrorHandels)?.ToArray();

            // A null or empty lookup leaves the index unchanged and does nothing.
            if (result == null || !result.Any())
            {
                return;
            }

            // If the error's entity list has shrunk since the last call, a stale index past the
            // end restarts at the first entity instead of failing in ElementAt.
            if (this._indexOfZoomedEntity >= result.Length)
            {
                this._indexOfZoomedEntity = 0;
            }

            var entity = result.ElementAt(this._indexOfZoomedEntity);
            if (entity == null)
            {
                return;
            }

            // Entity wurde gelöscht wenn es aus dem Cadobjekt-Repository verschwunden ist.
            if (entity.Drawing.CadObjects.TryGetCadObject(entity.Handle) != null)
            {
                var zoomCommand = this._commandInterpreter.ResolveCommand<ZoomEntityCommand>();
                zoomCommand.SelectedEntity = entity;
                zoomCommand.Description = "Objekt anzeigen";
                // Running non-interactively with auto-repeat off keeps the zoom from being
                // repeated as the last command.
                zoomCommand.IsAutoRepeatCommand = false;
                zoomCommand.ExecuteNonInteractive();
            }

            // The index advances even when the entity was deleted and no zoom happened, so the
            // next call moves on to the following entity.
            if (this._indexOfZoomedEntity < result.Length - 1)
            {
                this._indexOfZoomedEntity += 1;
            }
            else
            {
                this._indexOfZoomedEntity = 0;
            }
        }

        public override void SetTargetFromObject(object obj)
        {
            this.Message = (Message)obj;
        }
    }
}
