/*
 * Offers creating a new floor frame through ErstelleEtagenRahmenCommand, for floor-reference
 * errors and for riser symbols without a floor. SetTargetFromObject caches the document's drawing
 * type, and CanExecute reads that cached value. The fix is therefore executable only in
 * GebaeudeStrang drawings, and only after a target has been set.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;
using Talrovel.Core.CadApi.DrawingInfos;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(BezugsEtageError))]
    [ApplyQuickfixTo(typeof(StrangsymbolOhneEtagenZuordnungError))]
    public class CreateEtageQuickFix : EntityQuickFix
    {
        /// <summary>
        /// Holds default(DrawingType) until SetTargetFromObject runs.
        /// </summary>
        private DrawingType _drawingType;

        public CreateEtageQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Erstellt einen neuen Etagenrahmen", commandInterpreter, cadDocument)
        {
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            var cmd=CommandInterpreter.ResolveCommand<ErstelleEtagenRahmenCommand>();
            cmd.Name = Text;
            cmd.Description = Description;
            cmd.TerminationAction = Delete;
            cmd.IsAutoRepeatCommand = false;
            cmd.Execute(parameter);
        }

        public override bool CanExecute(object parameter)
        {
            // Compares the cached value, not the document's current type, so a drawing-type change
            // after SetTargetFromObject is not seen here.
            return _drawingType == DrawingType.GebaeudeStrang;
        }

        public override void SetTargetFromObject(object obj)
        {
            Message = (Message)obj;
            _drawingType = CadDocument.DrawingInfo.DrawingType;
        }
    }
}
