/*
 * Starts SmartPipeCommand at an unconnected pipe-network connection so that a connecting line can
 * be drawn from there. The start point and layer come from the CadEntityConnection passed to
 * Execute, not from Message. It derives directly from QuickFix and keeps its own interpreter.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Studio.Hydraulic.Cad.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Core.EntityModel.Pipework.Errors;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.TeighaExtensions;

namespace Talrovel.Studio.Quickfixes
{
    [ApplyQuickfixTo(typeof(NichtVerbundenerRohrnetzAnschlussError), false)]
    public class SmartPipeQuickFix : QuickFix
    {
        private readonly CommandInterpreter _commandInterpreter;

        public SmartPipeQuickFix(CommandInterpreter commandInterpreter) : base("Smartpipe", "Erstellt eine Anschlussleitung mit dem SmartPipe Befehl")
        {
            _commandInterpreter = commandInterpreter;
        }

        public override void Execute(object parameter)
        {
            base.Execute(parameter);
            // The parameter must be a CadEntityConnection, and it is also forwarded unchanged to
            // cmd.Execute below.
            var connection = (CadEntityConnection)parameter;
            var point = connection.VerbindungsPunkt.AsPoint3D();
            var layerId = connection.LayerID;
            var cmd = _commandInterpreter.ResolveCommand<SmartPipeCommand>();
            cmd.StartPoint = point.AsPoint3d();
            // The layer is copied from the connection, so the command starts on the connection's
            // layer.
            cmd.LayerId = layerId;
            cmd.Name = Text;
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
