/*
 * Builds a CAD block of stacked text lines that labels another entity, optionally with a leader
 * line ("Fahne") running from the labelled entity to a connection point on the text box, and
 * places that block as a reference at a position. The three constructors fill in the label text,
 * settings, position and leader start, either from a new entity or from an existing label's block.
 * CreateCadObject lays out the text and takes its orientation from the settings or from the
 * labelled line's angle, then adds the leader in block-local coordinates. AddToDrawing first puts
 * the label on a layer derived from the labelled entity's layer.
 */
using System;
using System.Linq;
using Talrovel.Common.Exceptions;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.CadApi.Repositories;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Core.EntityModel.Beschriftung;
using Talrovel.Core.EntityModel.Enities;
using Teigha.Geometry;
using Talrovel.Beschriftung.Shared.Model;

namespace Talrovel.Beschriftung.Alt.Contracts.Entities
{
    public class BeschriftungsSymbol : CadSymbol<BeschriftungsEntity>
    {
        /// <summary>
        /// Leaders of this length or shorter are dropped in AddFahneToCadBlock.
        /// </summary>
        private const double FahnenMindestLänge = 0.1;

        public readonly BeschriftungsSetting BeschriftungsSetting;
        private readonly IBeschriftbareEntity _beschrifteteEntity;
        private readonly Point3d _position;
        internal TextOrientation TextOrientation;
        private Point3d _fahnenAnfangsPunkt;
        public double Rotation { get; set; }

        /// <summary>
        /// Starts true. The first constructor clears it, the second clears it when the old block
        /// has no line, and the third sets it from whether position and leader start differ.
        /// </summary>
        private readonly bool _mitFahne = true;
        public string TextStyle = $"{"ISOCPEUR"};{8}";

        /// <summary>
        /// Creates a label without a leader; _position stays at its default, the origin.
        /// </summary>
        public BeschriftungsSymbol(IBeschriftbareEntity zuBeschriftendeEntity, string beschriftungstext)
        {
            _mitFahne = false;
            _beschrifteteEntity = zuBeschriftendeEntity;
            BeschriftungsSetting = zuBeschriftendeEntity.Beschriftung.Settings;

            DataEntity.BeschriftungsText = beschriftungstext;
            DataEntity.BeschrifteteEntityHandle = zuBeschriftendeEntity.Beschriftung.BeschrifteteEntity.Handle;
        }
        /// <summary>
        /// Rebuilds a label from an existing one: the text and handle are copied, the labelled
        /// entity is looked up by handle, and missing settings fall back to a new default setting.
        /// </summary>
        public BeschriftungsSymbol(BeschriftungsEntity oldBeschriftungsEntity, Point3d? fahnenAnfangsPunkt = null,
            Point3d? position = null)
        {
            DataEntity.BeschrifteteEntityHandle = oldBeschriftungsEntity.BeschrifteteEntityHandle;
            DataEntity.BeschriftungsText = oldBeschriftungsEntity.BeschriftungsText;

            _beschrifteteEntity = oldBeschriftungsEntity.EntityRepository.GetEntity(
                oldBeschriftungsEntity.BeschrifteteEntityHandle) as IBeschriftbareEntity;
            BeschriftungsSetting = _beschrifteteEntity.Beschriftung.Settings ?? new BeschriftungsSetting();

            var cadTextGruppe = oldBeschriftungsEntity.GetCadObject() as CadBlockReference;
            if (fahnenAnfangsPunkt.HasValue)
                _fahnenAnfangsPunkt = fahnenAnfangsPunkt.Value;
            else
            {
                // Without a given start point, the first line in the old block is taken as its
                // leader, and its start is moved from block-local into drawing coordinates by the
                // reference's matrix.
                var fahne = cadTextGruppe.ReferencedBlock.GraphicObjects.OfType<CadLine>().FirstOrDefault();
                if (fahne != null)
                    _fahnenAnfangsPunkt = fahne.StartPoint.TransformBy(cadTextGruppe.Matrix);
                else
                    _mitFahne = false;
            }
            _position = position ?? cadTextGruppe.Position;
        }
        /// <summary>
        /// Chains to the first constructor, then replaces its settings with the entity's own
        /// settings or, failing that, the template, and throws when both are null.
        /// </summary>
        public BeschriftungsSymbol(Point3d position, Point3d fahnenAnfangsPunkt,
            IBeschriftbareEntity zuBeschriftendeEntity, BeschriftungsSetting vorlageSetting, string beschriftungsText)
            : this(zuBeschriftendeEntity, null)
        {
            BeschriftungsSetting = zuBeschriftendeEntity.Beschriftung.Settings ?? vorlageSetting;
            if (BeschriftungsSetting == null)
            {
                throw new InvalidUserOperationException(
                    $@"Das Objekt kann nicht beschriftet werden, da keine Beschriftungseinstellungen gefunden wurden.");
            }

            _position = position;
            _fahnenAnfangsPunkt = fahnenAnfangsPunkt;
            _beschrifteteEntity = zuBeschriftendeEntity;
            // A leader is drawn only when the text position differs from the leader start.
            _mitFahne = !_position.IsEqual(_fahnenAnfangsPunkt);

            DataEntity.BeschriftungsText = beschriftungsText;
        }


        /// <summary>
        /// Erstellt die LayerId von Beschriftungen zu einem übergebenen Layer.
        /// </summary>
        public static string GetBeschriftungsLayerId(string layerId)
        {
            return $"{layerId}_Beschriftung";
        }

        public override void AddToDrawing(IDrawing cadDocument)
        {
            // Runs before the base call so the layer ID is already set when the object is added.
            CopyLayerFromBeschrifteteEntity(cadDocument);
            base.AddToDrawing(cadDocument);
        }

        private void AddFahneToCadBlock(CadBlock block)
        {
            var boundingBox = block.GraphicObjects.GetBoundingBox();

            OptimiereFahnenAnfangspunkt(boundingBox.CenterPoint + _position.GetAsVector());

            // The box is local to the block, so the position is added to get drawing coordinates;
            // a null result means no leader is added.
            var fahnenEndpunkt = (boundingBox + _position.GetAsVector()).GetNearestVerticalConnectionPoint(_fahnenAnfangsPunkt);
            if (fahnenEndpunkt == null) return;

            // Both ends are shifted back into block-local coordinates because the line lives
            // inside the block that is placed at _position.
            var linie = new CadLine(_fahnenAnfangsPunkt - _position.GetAsVector(), fahnenEndpunkt.Value - _position.GetAsVector())
            {
                Format = new CadFormat(CadColors.WhiteBlack, null, CadLineWeights.LW_20)
            };
            if (linie.Length <= FahnenMindestLänge)
                return;

            // A leader lying wholly within the text box is not added.
            if (boundingBox.Contains(linie.StartPoint) && boundingBox.Contains(linie.EndPoint))
                return;

            block.Add(linie);
        }
        private void CopyLayerFromBeschrifteteEntity(IDrawing cadDocument)
        {
            var originalLayer = _beschrifteteEntity.Beschriftung.BeschrifteteEntity.GetCadObject().LayerID;
            // For example, layer "Wand" gives "Wand_Beschriftung". The new layer is created only
            // if it is absent and takes the original layer's format.
            CadObject.LayerID = GetBeschriftungsLayerId(originalLayer);

            if (cadDocument.Layers.All(l => l.LayerId != CadObject.LayerID))
            {
                var newLayer = cadDocument.Layers.GetOrCreateLayer(CadObject.LayerID);
                newLayer.Format = cadDocument.Layers[originalLayer].Format;
            }
        }

        protected override CadGraphicObject CreateCadObject()
        {
            var cadTextGroup = new CadBlock();
            if (DataEntity.BeschriftungsText != null)
            {
                // Newlines and semicolons both split lines, and trailing separators are trimmed:
                // "A\nB;" becomes "A;B" and then two lines. Empty entries in the middle are kept.
                var textLines = DataEntity.BeschriftungsText.Replace('\n', ';').TrimEnd(';').Split(';');
                CadFormat format = GetFormat();
                var textStyle = BeschriftungsTextStyles.GetTextStyle(BeschriftungsSetting.TextStyle);

                for (var i = 0; i < textLines.Length; i++)
                {
                    var cadText = new CadText(textLines[i], Point3d.Origin, 0.175)
                    {
                        Format = format,
                        Height = textStyle.Height,
                        Style = textStyle
                    };

                    // The orientation is the same for every line, so Rotation ends up holding the
                    // last text's angle.
                    TextOrientation = GetTextRotation();
                    cadText.Rotation = (int)TextOrientation;
                    Rotation = (double)cadText.Rotation;
                    if (cadText.Rotation == 90)
                        cadText.Position += new Vector3d(-0.02 + i * cadText.Style.Height * 1.5, 0, 0);
                    else
                        cadText.Position += new Vector3d(0, 0.02 + (textLines.Length - i - 1) * cadText.Style.Height * 1.5, 0);

                    cadTextGroup.GraphicObjects.Add(cadText);
                }

                // The leader is added after all the text so that the bounding box covers every
                // line.
                if (_mitFahne)
                {
                    AddFahneToCadBlock(cadTextGroup);
                }
            }

            // The text is built around the origin, and the block reference moves it to _position.
            return new CadBlockReference(cadTextGroup, _position);

        }

        /// <summary>
        /// No settings or UseLayerColor give the layer colour; otherwise a fixed white/black colour
        /// is used.
        /// </summary>
        private CadFormat GetFormat()
        {
            if (BeschriftungsSetting == null ||
                BeschriftungsSetting.UseLayerColor)
                return new CadFormat(CadColors.ByLayer);

            return new CadFormat(CadColors.WhiteBlack);
        }

        /// <summary>
        /// Berechnet die Textrotation
        /// </summary>
        /// <returns>0 für horizontal, 90 für vertikal</returns>
        private TextOrientation GetTextRotation()
        {
            // Any orientation other than BezugElement is taken from the settings as is.
            if (BeschriftungsSetting.TextOrientation != TextOrientation.BezugElement)
                return BeschriftungsSetting.TextOrientation;

            if (_beschrifteteEntity.Beschriftung.BeschrifteteEntity.GetCadObject() is CadLine line)
            {
                // Orienting the line upward makes the angle independent of the drawing direction.
                if (line.EndPoint.Y < line.StartPoint.Y)
                    line.LineSegment3d.SwapStartEndpoint();
                // The angle to the X axis is folded into 0 to 179 degrees. For example, 60 gives
                // min(60, 120) = 60 ≥ 45, so the text is rotated, while 30 stays horizontal.
                // Entities that are not lines get horizontal text.
                var winkel = (int)line.LineSegment3d.Direction.GetAngleTo(Vector3d.XAxis).RadToDeg() % 180;
                if (Math.Min(winkel, 180 - winkel) >= 45)
                    return Core.EntityModel.Beschriftung.TextOrientation.RotatedRechtsUm90Grad;

                return Core.EntityModel.Beschriftung.TextOrientation.Horizontal;
            }

            return Core.EntityModel.Beschriftung.TextOrientation.Horizontal;
        }
        /// <summary>
        /// Moves the leader start onto the labelled entity, toward the given point, which the
        /// caller passes as the text box centre in drawing coordinates. Other entity types keep
        /// their start point.
        /// </summary>
        private void OptimiereFahnenAnfangspunkt(Point3d fahnenEndPunkt)
        {
            if (_beschrifteteEntity.Beschriftung.BeschrifteteEntity.GetCadObject() is CadLine line)
            {
                _fahnenAnfangsPunkt = line.LineSegment3d.GetClosestPointTo_(fahnenEndPunkt);
                // A start lying exactly on an end of the line is nudged 0.05 along the line into
                // the segment.
                if (_fahnenAnfangsPunkt.IsEqual(line.StartPoint))
                    _fahnenAnfangsPunkt += line.LineSegment3d.Direction * 0.05;
                if (_fahnenAnfangsPunkt.IsEqual(line.EndPoint))
                    _fahnenAnfangsPunkt -= line.LineSegment3d.Direction * 0.05;
            }
            else if (_beschrifteteEntity.Beschriftung.BeschrifteteEntity.GetCadObject() is CadBlockReference block)
            {
                // For block references, the start is the nearest point on their bounding box.
                _fahnenAnfangsPunkt = block.GetBoundingBox().GetNearestPointTo(fahnenEndPunkt);
            }
        }
    }
}
