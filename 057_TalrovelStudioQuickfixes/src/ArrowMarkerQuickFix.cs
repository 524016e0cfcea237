/*
 * Attaches an arrow marker to the entity named by an unconnected pipe-network connection error,
 * placed at the connection point. Execute reads the point from the parameter and builds the
 * marker. It hands the marker to an ExecuteActionForSelectedEntitiesCommand, which applies the
 * lambda to each selected entity. SetTargetFromObject must run first so that Message holds the
 * EntityError whose handle is looked up.
 */
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities.MarkerEntities;
using Talrovel.Core.EntityModel.Pipework.Errors;
using Talrovel.Core.EntityModel.Pipework.Entities;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.EntityModel.Commands;

namespace Talrovel.Studio.Quickfixes;

[ApplyQuickfixTo(typeof(NichtVerbundenerRohrnetzAnschlussError), false)]
public class ArrowMarkerQuickFix : EntityQuickFix
{
    public ArrowMarkerQuickFix(CommandInterpreter commandInterpreter,ICadDocument cadDocument) : base("Markieren", "Markiert den Anschluss", commandInterpreter,cadDocument)
    {
    }

    public override void Execute(object parameter)
    {
        base.Execute(parameter);
        // The parameter must be a CadEntityConnection, or the cast throws InvalidCastException;
        // the connection point goes through AsPoint3D here and AsPoint3d below before it becomes
        // the marker position.
        var point = ((CadEntityConnection)parameter).VerbindungsPunkt.AsPoint3D();
        var error = (EntityError)Message;
        var arrowMarker = new ArrowMarkerEntity
        {
            MarkerPosition = point.AsPoint3d(),
            Text = "Nicht verbundener Anschluss"
        };
        var cmd = CommandInterpreter.ResolveCommand<ExecuteActionForSelectedEntitiesCommand>();
        cmd.Name = Text;
        cmd.Description = Text ?? Description;
        cmd.SelectedEntities.Add(EntityRepository.GetEntity(error.ErrorHandle));
        // One marker instance is created and captured, so every entity in SelectedEntities
        // receives the same object; only the error's single handle is added above.
        cmd.ExecuteActionForSelectedEntities = entity => { entity.AddMarkerEntity(arrowMarker); };
        cmd.Name = "Markieren";
        cmd.Description = "Markiert den Anschluss";
        cmd.IsAutoRepeatCommand = false;
        cmd.Execute(parameter);
    }

    public override void SetTargetFromObject(object obj)
    {
        Message = (Message)obj;
    }
}
