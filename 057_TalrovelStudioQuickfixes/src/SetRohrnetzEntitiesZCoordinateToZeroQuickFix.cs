/*
 * Moves the pipe-network entities listed in the error to Z = 0 using
 * SetRohrnetzEntitiesZCoordinateToZeroCommand. The constructor sets DeletesMessage instead of
 * handing a TerminationAction to the command. Execute resolves the error's handles into an array
 * of RohrnetzEntity.
 */
using System.Linq;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Studio.Hydraulic.Cad.Commands.Hidden;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Cad.Errors;

namespace Talrovel.Studio.Quickfixes;

[ApplyQuickfixTo(typeof(ZUngleich0RohrnetzEntitiesError))]
public class SetRohrnetzEntitiesZCoordinateToZeroQuickFix : EntityQuickFix
{
    /// <summary>
    /// Holds the same interpreter instance as the inherited CommandInterpreter field.
    /// </summary>
    private readonly CommandInterpreter _commandInterpreter;

    public SetRohrnetzEntitiesZCoordinateToZeroQuickFix(CommandInterpreter commandInterpreter, ICadDocument cadDocument) : base("Beheben", "Setzt die Z-Koordinate auf 0", commandInterpreter, cadDocument)
    {
        _commandInterpreter = commandInterpreter;
        DeletesMessage = true;
    }

    public override void Execute(object parameter)
    {
        base.Execute(parameter);
        var cmd = _commandInterpreter.ResolveCommand<SetRohrnetzEntitiesZCoordinateToZeroCommand>();
        // Cast is lazy and ToArray forces it, so a handle that resolves to a non-RohrnetzEntity
        // throws here, before the command runs.
        cmd.RohrnetzEntities = EntityRepository.GetEntities(((ZUngleich0RohrnetzEntitiesError) Message).ErrorHandels).Cast<RohrnetzEntity>().ToArray();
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
