/*
 * Imports the drawings chosen in the wizard into the open VectorDraw document. ArrangeDrawings
 * opens each file in a throwaway document to read its extents, base point and unit ratio, and
 * feeds them to an ArrangeBoxesCalculator. InsertBlocks then lays the boxes out and adds one
 * insert per drawing that opened, either as an external reference or as an embedded block. Both
 * passes walk SortedDrawingFileNamesToImport, and the IsValid flag set in the first pass lets the
 * second skip failed files, so each position lands on the right drawing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using Talrovel.Common;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.VDraw;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.TeighaExtensions;
using Talrovel.Studio.CadApi.VectorDrawProvider.DocumentHandling;
using Talrovel.Studio.CadApi.XRefWizard.Calculator;
using Talrovel.Studio.CadApi.XRefWizard.Enums;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace Talrovel.Studio.CadApi.XRefWizard
{
    public class XRefModel
    {
        #region Private fields

        private readonly IProgressIndicator _progressIndicator;

        private readonly IMessageCollection _messageCollection;

        #endregion

        #region Public Properties

        public IDrawing CadDocument { get; set; }

        public ArrangeTypes ArrangeType { get; set; }

        public BindingTypes BindingType { get; set; }

        /// <summary>
        /// Shared with XRefViewModel, whose constructor assigns a new collection here; it is read
        /// in reverse through SortedDrawingFileNamesToImport.
        /// </summary>
        public ObservableCollection<DrawingItem> SelectedDrawingFileNamesToImport { get; set; }

        /// <summary>
        /// Builds a new reversed copy on every read and leaves the shared collection untouched; for
        /// example, [A, B, C] yields [C, B, A]. Both import passes read it, so the list must not
        /// change between them.
        /// </summary>
        public List<DrawingItem> SortedDrawingFileNamesToImport
        {
            get
            {
                var drawings = new List<DrawingItem>(SelectedDrawingFileNamesToImport);
                drawings.Reverse();
                return drawings;
            }
        }

        public bool IsWizardCompleted { get; set; }

        /// <summary>
        /// Null unless CadDocument is a VectorDrawDocument; the import methods dereference it, so
        /// they require that concrete type.
        /// </summary>
        private VectorDrawDocument VectorDrawDocument => CadDocument as VectorDrawDocument;
        #endregion

        #region Constructors

        public XRefModel(IProgressIndicator progressIndicator, IMessageCollection messageCollection)
        {
            _progressIndicator = progressIndicator;
            _messageCollection = messageCollection;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs the whole import: an analysis pass that collects one box per drawing that opens,
        /// then InsertBlocks, which reads ArrangeType and BindingType.
        /// </summary>
        public void ArrangeDrawings()
        {
            var arrangeBoxesCalculator = new ArrangeBoxesCalculator(true);
            var filesToIntegrate = SelectedDrawingFileNamesToImport.Count;
            var currentDrawing = 1;
            _progressIndicator.StartWork("Verarbeite Zeichnungen", SelectedDrawingFileNamesToImport.Count + 2);
            foreach (var drawingItem in SortedDrawingFileNamesToImport)
            {
                // Each drawing gets its own temporary component, disposed at the end of the
                // iteration even when a failed load continues.
                using (var tempDoc = new vdDocumentComponent())
                {
                    _progressIndicator.Description = string.Format("Analysiere Zeichnung: '{0}' ({1} von {2})", drawingItem.Name, currentDrawing++, filesToIntegrate);
                    _progressIndicator.ProgressValue++;
                    // Any exception while loading marks the item invalid, logs an error and skips
                    // it. No box is added, and InsertBlocks skips invalid items too, so positions
                    // and drawings stay in step.
                    try
                    {
                        tempDoc.LoadDrawing(drawingItem.FileName);
                        drawingItem.IsValid = true;
                    }
                    catch
                    {
                        drawingItem.IsValid = false;
                        _messageCollection.Add(new Message($"Die Zeichnung '{drawingItem.FileName}' konnte nicht geöffnet werden.", "MSG_ZeichnungKonnteNichtGeoeffnetWerden", MessageLevel.Error));
                        continue;
                    }

                    // Extents of the file's model entities in its own units, converted to the
                    // bounding box type the calculator takes.
                    var boundingBox = tempDoc.Document.Model.Entities.GetBoundingBox(true, true).AsCadBoundingBox();
                    var insertionBasePointData = tempDoc.Document.BasePoint;
                    var sourceUnit = tempDoc.Document.InsUnits;
                    var targetUnit = VectorDrawDocument.vdDocument.InsUnits;
                    // Scale factor from the source units to the target document's units. If the
                    // converter gives 0.001 for the source unit and 1 for the target, the ratio is
                    // 0.001, which later becomes the insert's X and Y scale.
                    var meterPerMeasuringUnit = MeterPerMeasuringUnitConverter.GetMeterPerMeasuringUnit(sourceUnit)
                                                    /
                                                MeterPerMeasuringUnitConverter.GetMeterPerMeasuringUnit(targetUnit);
                    // Boxes are added in reversed list order; InsertBlocks takes OrderedPositions
                    // one per valid drawing in that same order.
                    arrangeBoxesCalculator.AddRectangle(boundingBox, insertionBasePointData.AsTeighaPoint(),
                        meterPerMeasuringUnit);
                }
            }

            InsertBlocks(arrangeBoxesCalculator);
        }

        #endregion

        #region Private Methods

        private bool TryLoadDrawingIntoTemporaryDocument(DrawingItem drawingItem, vdDocumentComponent tempDoc)
        {
            var lowerCaseFileName = drawingItem.FileName.ToLower();

            var result = false;
            if (lowerCaseFileName.EndsWith(".dwg", StringComparison.InvariantCultureIgnoreCase))
            {
                result = vdxFcnv.ConversionUtilities.OpenDwg(tempDoc.Document, lowerCaseFileName);
            }
            else if (lowerCaseFileName.EndsWith(".dxf", StringComparison.InvariantCultureIgnoreCase))
            {
                result = vdDXF.vdDXFopen.LoadFromStream(
                    tempDoc.Document,
                    new FileStream(lowerCaseFileName, FileMode.Open, FileAccess.Read, FileShare.None));
            }
            if (result == false)
            {
                _messageCollection.Add(new Message($"Die Zeichnung '{lowerCaseFileName}' konnte nicht geöffnet werden.", "MSG_ZeichnungKonnteNichtGeoeffnetWerden", MessageLevel.Error));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Computes the layout from the collected boxes, activates layer "0", and adds one insert
        /// per valid drawing at the next calculated position. It zooms to the extents last, so the
        /// view frames every imported drawing.
        /// </summary>
        private void InsertBlocks(ArrangeBoxesCalculator arrangeBoxesCalculator)
        {
            _progressIndicator.Description = BindingType == BindingTypes.BindAsXref
                ? string.Format("Füge externe Referenzen ein.")
                : string.Format("Füge Blöcke ein.");
            _progressIndicator.ProgressValue++;
            if (ArrangeType == ArrangeTypes.ArrangeHorizontal)
            {
                arrangeBoxesCalculator.CalculateHorizontalArrangement();
            }
            else
            {
                arrangeBoxesCalculator.CalculateVerticalArrangement();
            }

            // Advanced by hand so it moves only for valid drawings; invalid items contributed no
            // box in ArrangeDrawings and must not use up a position.
            var enumerator = arrangeBoxesCalculator.OrderedPositions.GetEnumerator();

            Dispatcher.CurrentDispatcher.ExecuteInUiThread(
                () =>
                {
                    this.CadDocument.Layers.ActiveLayer = this.CadDocument.Layers["0"];
                });

            foreach (var drawing in SortedDrawingFileNamesToImport)
            {
                if (drawing.IsValid == false)
                {
                    continue;
                }

                // Relies on the calculator returning at least one position per valid drawing, in
                // the order the boxes were added.
                enumerator.MoveNext();
                var currentPosition = enumerator.Current;
                if (BindingType == BindingTypes.BindAsXref)
                {
                    this.AttachAsXref(drawing.FileName, currentPosition);
                }
                else
                {
                    this.AttachAsBlock(drawing.FileName, currentPosition);
                }
            }

            Dispatcher.CurrentDispatcher.ExecuteInUiThread(
                () =>
                {
                    VectorDrawDocument.vdDocument.ZoomExtents();
                });
        }

        /// <summary>
        /// Embeds the file as a block named after its file name without extension, then inserts it
        /// at the given position and scale. Files with the same base name in different folders map
        /// to the same block name.
        /// </summary>
        private void AttachAsBlock(string drawingFileNameToAttach, Position insertingPosition)
        {
            var blockName = Path.GetFileNameWithoutExtension(drawingFileNameToAttach);

            // This only warns: loading still goes ahead, and the message says the existing block
            // was redefined.
            if (this.CadDocument.Blocks.Any(b => b.Name == blockName))
            {
                _messageCollection.Add(new Message($"Der Block '{blockName}' befand sich bereits in der Zeichnung und wurde redefiniert.", "MSG_BlockBereitsInZeichnungUndWurdeRedefiniert", MessageLevel.Warning));
            }

            Dispatcher.CurrentDispatcher.ExecuteInUiThread(
                () =>
                {
                    VectorDrawDocument.vdDocument.Blocks.AddFromFile(drawingFileNameToAttach, true);
                });

            // Looks up the block by the file's base name after loading, so this depends on
            // AddFromFile registering it under that name. When no block is found, an error is
            // logged.
            var block = VectorDrawDocument.vdDocument.Blocks.FindName(blockName);
            if (block == null)
            {
                _messageCollection.Add(new Message($"Der Block '{blockName}' konnte nicht eingefügt werden.", "MSG_BlockKonnteNichtEingefuegtWerden", MessageLevel.Error));
            }

            var insert = new vdInsert();
            insert.SetUnRegisterDocument(VectorDrawDocument.vdDocument);
            insert.setDocumentDefaults();
            // X and Y both take the unit ratio, so proportions are kept while units are converted;
            // Z scale is not assigned here.
            insert.Xscale = insertingPosition.MeterPerMeasuringUnit;
            insert.Yscale = insertingPosition.MeterPerMeasuringUnit;
            insert.Block = block;
            insert.InsertionPoint = insertingPosition.InsertionPoint.AsVdrawPoint();
            VectorDrawDocument.vdDocument.ActiveLayOut.Entities.AddItem(insert);
        }

        /// <summary>
        /// Returns blockName unchanged when no block in CadDocument has that exact, case-sensitive
        /// name. Otherwise it appends _1, _2 and so on to the original name until one is free; with
        /// Plan and Plan_1 taken, the result is Plan_2.
        /// </summary>
        private string GenerateUnexistingBlockName(string blockName)
        {
            var baseBlockName = blockName;
            var currentIndexNumber = 0;
            while (this.CadDocument.Blocks.Any(b => b.Name == blockName))
            {
                currentIndexNumber++;
                blockName = string.Format("{0}_{1}", baseBlockName, currentIndexNumber);
            }

            return blockName;
        }

        /// <summary>
        /// Attaches the file as an external reference: a new block with a unique name that points
        /// at the file's absolute path, plus an insert of that block. Unlike AttachAsBlock,
        /// existing blocks with the same name are left alone.
        /// </summary>
        private void AttachAsXref(string drawingFileNameToAttach, Position insertingPosition)
        {
            var block = new vdBlock();
            var blockName = Path.GetFileNameWithoutExtension(drawingFileNameToAttach);
            block.SetUnRegisterDocument(VectorDrawDocument.vdDocument);
            block.setDocumentDefaults();
            block.Name = this.GenerateUnexistingBlockName(blockName);
            block.ExternalReferencePath = Path.GetFullPath(drawingFileNameToAttach);

            VectorDrawDocument.vdDocument.Blocks.AddItem(block);

            var insert = new vdInsert();
            insert.SetUnRegisterDocument(VectorDrawDocument.vdDocument);
            insert.setDocumentDefaults();
            insert.Xscale = insertingPosition.MeterPerMeasuringUnit;
            insert.Yscale = insertingPosition.MeterPerMeasuringUnit;
            insert.Block = block;
            insert.InsertionPoint = insertingPosition.InsertionPoint.AsVdrawPoint();

            VectorDrawDocument.vdDocument.ActiveLayOut.Entities.AddItem(insert);
        }

        #endregion
    }
}
