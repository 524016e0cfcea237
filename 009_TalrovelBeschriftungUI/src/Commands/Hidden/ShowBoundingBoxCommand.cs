/*
 * Hidden, auto-repeating debug command that draws the bounding box of any picked CAD object into
 * the drawing. GetUserInput stores the pick result in _selection, and ExecuteNonInteractive reads
 * it, so input must come first.
 */
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.Repositories;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.EntityModel.Commands;
using Talrovel.Studio.Engine.CommandModel;

namespace Talrovel.Beschriftung.UI.Commands.Hidden
{
    [CommandRegistration("ShowBoundingBox", Hidden = true)]
    public class ShowBoundingBoxCommand : CadEntityCommand
    {
        #region c'tor

        public ShowBoundingBoxCommand()
        {
            IsAutoRepeatCommand = true;
        }

        #endregion

        #region ICadEntityCommand Members

        public override void ExecuteNonInteractive()
        {
            // The box is looked up through the drawing by the picked object's handle and turned
            // into a polyline.
            var polyline = CadDocument.Drawing.GetBoundingBox(_selection.SelectedObject.Handle).AsPolyLine();
            // Putting the polyline on the temporary layer keeps it apart from the drawing's normal
            // layers. A cyan dash-dot line makes it stand out.
            polyline.Layer = CadDocument.Drawing.Layers.GetTemporaryLayer();
            polyline.Format = new CadFormat(CadColors.Cyan, CadLineTypes.DASHDOT, CadLineWeights.LW_100);
            CadDocument.Drawing.CadObjects.Add(polyline);
            CadDocument.RequestRedraw();
        }

        public override bool GetUserInput()
        {
            _selection = CadDocument.UserActions.StartPickBoxSelection("Bitte beliebiges CadObjekt auswählen");
            // A null result means the pick was cancelled, and then no box is drawn.
            return _selection != null;
        }
        #endregion

        #region Fields

        private PickBoxSelectionResult _selection;


        #endregion
    }
}
