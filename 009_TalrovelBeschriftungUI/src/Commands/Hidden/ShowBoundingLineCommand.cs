/*
 * Hidden, auto-repeating debug command that lets the user pick an entity and attaches a
 * BoundingLine2dMarkerEntity to it.
 */
using Talrovel.Core.CadApi;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities.MarkerEntities;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Beschriftung.UI.Commands.Hidden
{
    [CommandRegistration("ShowBoundingLine", Hidden = true)]
    public class ShowBoundingLineCommand : CadEntityCommand
    {
        public ShowBoundingLineCommand()
        {
            IsAutoRepeatCommand = true;
        }

        public override void ExecuteNonInteractive()
        {
            // Adds the marker to the entity and does not draw any geometry itself.
            SelectedEntity.AddMarkerEntity(new BoundingLine2dMarkerEntity());
        }

        public override bool GetUserInput()
        {
            CadEntityEditor cadEntityEditor = new CadEntityEditor(new StudioCadEditor(CadDocument), EntityRepository);
            // Unlike OptiPos, the selection is asked for again on every run. An earlier
            // SelectedEntity is always replaced.
            SelectedEntity = cadEntityEditor.StartSelectEntity("Objekt markieren?");
            return SelectedEntity != null;
        }
    }
}
