/*
 * Hidden, auto-repeating command that moves a selected entity into a free spot inside a frame the
 * user draws. GetUserInput fills SelectedEntity and SearchRegion, and ExecuteNonInteractive reads
 * them. It gives the entity's current bounding box and the region to the positioning service, and
 * then shifts the entity to the point the service returns. If no point is found, it shows a
 * message and changes nothing.
 */
using Talrovel.Beschriftung.Shared.Services.Positionierung;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.Extensions;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.UI.Commands.Hidden
{
    [CommandRegistration("OptiPos", Hidden = true)]
    public class OptimiereEntityPositionCommand : CadEntityCommand
    {
        #region Felder

        private readonly IPositionierungsService _positionierungsService;
        private readonly IMessageBox _messageBox;

        #endregion

        #region c'tor

        public OptimiereEntityPositionCommand(IPositionierungsService positionierungsService, IMessageBox messageBox)
        {
            _positionierungsService = positionierungsService;
            _messageBox = messageBox;
            // Makes the command repeat after each run, which is why GetUserInput asks again only
            // for values that are still null.
            IsAutoRepeatCommand = true;
        }

        #endregion

        #region ICadEntityCommand Members

        public override void ExecuteNonInteractive()
        {
            // The box is read before the service loads the drawing and searches. The search is
            // done for a box of this size.
            var oldBbx = SelectedEntity.GetCadObject().GetBoundingBox();
            // Any value at argument index 1 turns on debug output. It must be set before the
            // drawing is loaded and the search runs.
            _positionierungsService.ShowDebugData = GetCommandArgs(1) != null;
            _positionierungsService.LoadCadDocument(CadDocument.Drawing);

            var newEntityPosition = _positionierungsService.ErmittleOptimalePosition(oldBbx,
                   SearchRegion);
            if (!newEntityPosition.HasValue)
            {
                _messageBox.Show("Keine optimale Position gefunden (Suchregion zu klein?).", "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Information, StudioMessageBoxResult.None);
                return;
            }

            // Only block references are moved. For any other entity type, a position that was
            // found is discarded without a message.
            if (SelectedEntity.GetCadObject() is CadBlockReference blockSelectedEntity)
            {
                // Offset from the box's bottom-left corner to the insertion point. For example,
                // insertion (10,5) with corner (8,4) gives (2,1). A found point (100,50) then sets
                // the insertion to (102,51), so the found point becomes the new corner.
                var VersatzVec = blockSelectedEntity.Position.GetAsVector().Subtract(blockSelectedEntity.GetBoundingBox().BottomLeft.GetAsVector());
                var u = newEntityPosition.Value.Add(VersatzVec);
                blockSelectedEntity.Position = u;
                CadDocument.Drawing.CadObjects.Update(blockSelectedEntity);
            }
        }

        public override bool GetUserInput()
        {
            CadEntityEditor cadEntityEditor = new CadEntityEditor(new StudioCadEditor(CadDocument), EntityRepository);
            if (SelectedEntity == null)
            {
                SelectedEntity = cadEntityEditor.StartSelectEntity("Was optimieren?");
            }

            // The frame is only asked for once an entity exists, so cancelling the entity pick
            // skips the frame prompt.
            if (SelectedEntity != null && SearchRegion == null)
            {
                SearchRegion = CadDocument.UserActions.StartFrameCreation("Suchregion (Startpunkt)?", "Suchregion (Endpunkt)?");
            }

            return SelectedEntity != null && SearchRegion != null;
        }

        #endregion

        #region Properties

        public BoundingBox SearchRegion { get; set; }

        #endregion

        #region Nicht verwendeter Sourcecode

        private double MitteBevorzugtKostenFunction(Point3d position, int anzahlVerdeckterPixel)
        {
            // Ob ein endliches Maximum der Distanz innerhalb der Suchbox existiert, ist noch nicht sicher.
            return anzahlVerdeckterPixel + position.DistanceTo(SearchRegion.CenterPoint);
        }

        #endregion
    }
}
