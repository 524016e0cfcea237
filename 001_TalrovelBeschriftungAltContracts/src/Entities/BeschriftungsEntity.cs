/*
 * A drawing entity for a label block that holds text and optionally a leader line, tied by handle
 * to another entity that must implement IBeschriftbareEntity. Moving the label erases its block
 * and places a new BeschriftungsSymbol at the drop point. The target's label data then records the
 * offset from the target's center and marks the position as individual. A rotation during the move
 * snaps the target's text orientation to 0 or 90 through GetResultingRotation. Erasing also
 * deletes the block definition, and smart erase switches the target's labeling to
 * Beschriften.Nein.
 */
using System;
using System.Linq;
using Talrovel.Common;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Talrovel.Core.EntityModel.Options;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Studio;
using Teigha.Geometry;

namespace Talrovel.Beschriftung.Alt.Contracts.Entities
{
    [CadEntityRegistration("BeschriftungsEntity", "Beschriftungsfeld")]
    public class BeschriftungsEntity : CadEntity
    {
        public string BeschriftungsText { get; set; }

        public string BeschrifteteEntityHandle { get; set; }

        /// <summary>
        /// Die Berechnung der Beschriftungsausrichtung wird nur beim Verschieben relevant. Die Beschriftung soll den Text nicht verdrehen. 
        /// Wenn die Textausrichtung von der Beschriftungsausrichtung oder der Benutzerdefinierten Drehung abweicht, wird stattdessen diese Funktion benutzt
        /// </summary>
        /// <param name="textRotation">
        /// Die aktuelle Rotation des Texts in der Beschriftung
        /// </param>
        /// <param name="userRotation">
        /// Die vom Anwender (per CTRL + Drag&amp;Drop) vorgenommene Drehung der Beschriftung.
        /// </param>
        /// <returns>
        /// Angleichung auf 90 Grad. Dabei wird auch die Rotation des Texts berücksichtigt 
        /// </returns>
        public static TextOrientation GetResultingRotation(double textRotation, double userRotation)
        {
            // Folds any angle, including negative ones, into [0, 180). For example, -30 % 180 =
            // -30, plus 180 gives 150, and % 180 keeps 150.
            textRotation = ((textRotation % 180) + 180) % 180;
            userRotation = ((userRotation % 180) + 180) % 180;

            // The sum lies in [0, 360), so rounding to the nearest multiple of 90 and reducing mod
            // 180 always gives 0 or 90. For example, 150 + 60 = 210, 210 / 90 ≈ 2.33, which rounds
            // to 2, and 180 % 180 = 0. Math.Round rounds halves to even, so a sum of exactly 135
            // (1.5) goes to 2 and yields 0.
            return (TextOrientation)(int)(90 * Math.Round((textRotation + userRotation) / 90) % 180);
        }

        public override void MoveEntity(CadBlockReference originalBlockRef, CadBlockReference movedBlockRef, IComponentRepository bauteilRepository)
        {
            var position = movedBlockRef.Position;

            var beschrifteteEntity = EntityRepository.GetEntity(BeschrifteteEntityHandle);
            var beschriftbareEntity = beschrifteteEntity as IBeschriftbareEntity;

            // A handle that no longer resolves, or a target that cannot be labeled, abandons the
            // move. The user may only choose whether this label is deleted.
            if (beschrifteteEntity == null || beschriftbareEntity == null)
            {
                if (StudioDialogs.ShowMessageBox(
                    "Das Beschriftungsfeld kann nicht verschoben werden, weil das zugehörige Zeichnungsobjekt nicht mehr existiert. Möchten Sie das Beschriftungsfeld jetzt löschen?",
                    "Fehler",
                    MessageBox.StudioMessageBoxButton.YesNo,
                    MessageBox.StudioMessageBoxImage.Error,
                    MessageBox.StudioMessageBoxResult.No) == MessageBox.StudioMessageBoxResult.Yes)
                    Erase();
                return;
            }

            // Settings can be null, since that is the provider's default. A fresh object is
            // created before orientation and position flags are written into it.
            if (beschriftbareEntity.Beschriftung.Settings == null)
                beschriftbareEntity.Beschriftung.Settings = new BeschriftungsSetting();

            // Only a rotation beyond the 0.001 tolerance changes the orientation; a plain drag
            // goes straight to repositioning.
            if (Math.Abs(movedBlockRef.RotationZ) > 0.001)
            {
                // Reads the text's rotation from the block as it was before the move. A block
                // without text aborts with a user-facing exception before anything is erased.
                var text = originalBlockRef.ReferencedBlock.GraphicObjects.OfType<CadText>().FirstOrDefault();
                if (text == null)
                    throw new InvalidUserOperationException("Das Beschriftungsfeld kann nicht verschoben werden, da es keinen Text enthält.");

                beschriftbareEntity.Beschriftung.Settings.TextOrientation = GetResultingRotation(text.Rotation, movedBlockRef.RotationZ);

                beschriftbareEntity.Beschriftung.BeschrifteteEntity.UpdateDrawing(true);
            }

            // remove old block and create a new block at the new position
            var oldPositionBlockRef = GetCadObject() as CadBlockReference;
            // The leader's start point is converted from block coordinates to drawing coordinates
            // by the old block's matrix. Without a line, the target's center serves as the anchor
            // instead.
            var oldPositionLine = oldPositionBlockRef.ReferencedBlock.GraphicObjects.OfType<CadLine>().FirstOrDefault();
            var sourcePosition = beschrifteteEntity.GetCadObject().CenterPoint;
            if (oldPositionLine != null)
                sourcePosition = oldPositionLine.StartPoint.TransformBy(oldPositionBlockRef.Matrix);

            var beschriftung = new BeschriftungsSymbol(this, sourcePosition, position);
            beschriftung.BeschriftungsSetting.IsIndividualPosition = true;
            beschriftung.AddToDrawing(Drawing);

            Erase();

            // The offset is stored relative to the target's center, so the label follows the
            // target when it is redrawn. For example, a center at (10,5,0) and a drop at (12,8,0)
            // store (2,3,0).
            beschriftbareEntity.Beschriftung.RelativePosition = position - beschrifteteEntity.GetCadObject().CenterPoint;
            beschriftbareEntity.Beschriftung.Settings.IsIndividualPosition = true;
            beschrifteteEntity.UpdateDrawing(true);
        }

        public override void Erase()
        {
            // The block reference is read before base.Erase so that its block definition name is
            // still known afterwards. The definition is then removed from the drawing's block
            // table as well.
            var blockRef = GetCadObject() as CadBlockReference;
            base.Erase();
            Drawing.Blocks.Remove(Drawing.Blocks[blockRef.ReferencedBlockName]);
        }

        public override void SmartErase(SmartEraseOptions smartEraseOptions, IComponentRepository bauteilRepository)
        {
            Erase();

            // The label is already gone at this point. If the target is missing or cannot be
            // labeled, nothing more happens; otherwise its label data is reset to defaults,
            // labeling is set to Nein, and the target is redrawn.
            var targetEntity = EntityRepository.GetEntity(BeschrifteteEntityHandle);
            var beschriftbareEntity = targetEntity as IBeschriftbareEntity;
            if (beschriftbareEntity == null)
                return;

            beschriftbareEntity.Beschriftung.ResetToDefault();
            beschriftbareEntity.Beschriftung.Beschriften = Beschriften.Nein;

            targetEntity.UpdateDrawing(true);
        }

        public void UpdateFromTargetEntity(string beschriftungsText)
        {
            UpdateSymbol(beschriftungsText);
        }

        /// <summary>
        /// Stores the new text first, because the new symbol is built from this entity. The old
        /// block and definition are then erased before the new symbol is added to the drawing.
        /// </summary>
        internal void UpdateSymbol(string beschriftungsText)
        {
            BeschriftungsText = beschriftungsText;

            BeschriftungsSymbol newSymbol = new BeschriftungsSymbol(this, null, null);

            Erase();
            newSymbol.AddToDrawing(Drawing);
        }

        private bool FahneIstVerbundenMit(CadEntity targetEntity)
        {
            CadBlockReference blockRef = GetCadObject() as CadBlockReference;
            // Single requires the block to contain exactly one line. Its start point, transformed
            // to drawing coordinates, is where the leader attaches.
            Point3d sourcePosition = blockRef.ReferencedBlock.GraphicObjects.OfType<CadLine>().Single().StartPoint.TransformBy(blockRef.Matrix);

            // For a line target, the attachment point must lie on the line; for any other target,
            // read as a block reference, it must equal the center point.
            var cadObject = targetEntity.GetCadObject();
            var line = cadObject as CadLine;
            if (line != null)
                return line.IsPointOn(sourcePosition);

            var block = cadObject as CadBlockReference;
            return block.CenterPoint.IsEqualTo(sourcePosition);
        }
    }
}
