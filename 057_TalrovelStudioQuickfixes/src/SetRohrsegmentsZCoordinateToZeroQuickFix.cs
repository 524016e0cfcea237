/*
 * Moves the pipe segments listed in a ZUngleich0RohrsegmentsError to Z = 0 through
 * SetRohrsegmentsZCoordinateToZeroCommand. DeletesMessage is set in the constructor and no
 * TerminationAction is passed. Execute turns the error's handles into a RohrsegmentEntity array
 * for the command.
 */
using System.Linq;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Studio.Hydraulic.Cad.Commands.Hidden;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;

namespace Talrovel.Studio.Quickfixes;

[ApplyQuickfixTo(typeof(ZUngleich0RohrsegmentsError))]
public class SetRohrsegmentsZCoordinateToZeroQuickFix : EntityQuickFix
{
    /// <summary>
    /// Same instance as the inherited CommandInterpreter field; Execute resolves the command
    /// through this copy.
    /// </summary>
    private readonly CommandInterpreter _commandInterpreter;

    public SetRohrsegmentsZCoordinateToZeroQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Setzt die Z-Koordinate auf 0", commandInterpreter, cadDocument)
    {
        _commandInterpreter = commandInterpreter;
        DeletesMessage = true;
    }

    public override void Execute(object parameter)
    {
        base.Execute(parameter);
        var cmd = _commandInterpreter.ResolveCommand<SetRohrsegmentsZCoordinateToZeroCommand>();
        // ToArray materialises the lazy Cast, so any resolved entity that is not a
        // RohrsegmentEntity throws InvalidCastException before Execute is called.
        cmd.RohrsegmentEntities = EntityRepository.GetEntities(((ZUngleich0RohrsegmentsError)Message).ErrorHandels).Cast<RohrsegmentEntity>().ToArray();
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
