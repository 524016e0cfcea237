/*
 * Quick fix for SwStattLtTeilstreckenException that moves the CAD objects of the reported pipe
 * sections onto the ventilation layer. SetTargetFromObject stores the sections from the exception,
 * and Execute later walks their components and the CAD handles of each one. Pipe-segment lines
 * move only if they already sit on one of the trade's captured layers. Block references move only
 * if their library symbol carries the insert_to_current_layer flag. After the loop, the fix marks
 * its message for deletion and hands control to the base Execute.
 */
using System;
using System.Linq;
using Talrovel.Common.UiServices.Messages;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.CadApi;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Core.Hydraulic.Abwasser;
using Talrovel.Core.Hydraulic.Abwasser.Exceptions;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.Hydraulic.Cad.SymbolLibrary;

namespace Talrovel.Studio.Abwasser.Views.Quickfixes
{
    [ApplyQuickfixTo(typeof(SwStattLtTeilstreckenException), false)]
    public class SwStattLtTeilstreckenQuickfix : QuickFix
    {
        private const string PipeSegmentIdentifier = "PipeSegment";
        private const string insertToCurrentLayerFlag = "insert_to_current_layer";
        private readonly ICadDocument _cadDocument;
        /// <summary>
        /// Set once in the constructor; it is the layer every converted object is moved to.
        /// </summary>
        private readonly string _lüftungslayer;
        /// <summary>
        /// Stays null until a matching exception is passed in, and Execute does nothing while it is
        /// null.
        /// </summary>
        private Teilstrecke[] _teilstreckenToConvertToLt;

        public SwStattLtTeilstreckenQuickfix(ICadDocument cadDocument) : base("Beheben",
            "Ersetzt Schmutzwasser durch Lüftung")
        {
            _cadDocument = cadDocument;
            // Single throws unless the captured layer list contains this layer exactly once, so
            // construction fails if it is missing or appears twice.
            _lüftungslayer = AbwasserGewerk.Gewerk.ZuErfassendeLayer.Single(l => l == "DEND_LT");
        }

        public override void SetTargetFromObject(object exception)
        {
            // If the argument is any other type, the previously stored sections are kept.
            if (exception is SwStattLtTeilstreckenException ex)
            {
                _teilstreckenToConvertToLt = ex.Teilstrecken;
            }
        }

        public override void Execute(object parameter)
        {
            // Returns without calling base.Execute, so the message is not marked for deletion.
            if (_teilstreckenToConvertToLt == null) return;
            foreach (var teilstrecke in _teilstreckenToConvertToLt)
            {
                foreach (var bauteil in teilstrecke.Bauteile)
                {
                    // Generated components are skipped, so only objects drawn by the user are
                    // moved.
                    if (!bauteil.IstGeneriertesBauteil)
                    {
                        foreach (var bauteilCadHandle in bauteil.GetCadHandles())
                        {
                            // TryGetCadObject may return something other than a line or block
                            // reference; the type checks below then skip it.
                            var cadObjekt = _cadDocument.CadObjects.TryGetCadObject((CadHandle)bauteilCadHandle);

                            if (bauteil.BauteilSymbolId == PipeSegmentIdentifier)
                            {
                                if (cadObjekt is CadLine cadLine)
                                {
                                    ChangeCadLineToLayer(cadLine, _lüftungslayer);
                                }
                            }
                            else
                            {
                                if (cadObjekt is CadBlockReference cadBlockReference)
                                {
                                    // Matches the library entry by comparing its Id as a string
                                    // with the symbol id; Single throws if none or more than one
                                    // entry matches.
                                    var bauteilLibraryBauteil = BauteilLibrary.Instance.Bauteile.Single(b =>
                                        b.Id.ToString() == bauteil.BauteilSymbolId);
                                    ChangeBlockReferenceToLayer(cadBlockReference, _lüftungslayer,
                                        bauteilLibraryBauteil);
                                }
                            }
                        }
                    }
                }
            }

            // Set only after every object has been processed, so an exception thrown in the loop
            // leaves the message in place.
            DeletesMessage = true;
            base.Execute(parameter);
        }

        private void ChangeCadLineToLayer(CadLine cadline, string layer)
        {
            // A line that is not already on a captured layer keeps its layer and is not updated.
            if (AbwasserGewerk.Gewerk.ZuErfassendeLayer.Contains(cadline.LayerID))
            {
                cadline.LayerID = layer;
                _cadDocument.CadObjects.Update(cadline, true);
            }
        }

        private void ChangeBlockReferenceToLayer(CadBlockReference cadBlockReference,
            string layer, IComponent bauteilLibraryBauteil)
        {
            // Blocks whose symbol lacks the flag keep their layer.
            if (bauteilLibraryBauteil.Symbol.Flags.Contains(insertToCurrentLayerFlag))
            {
                cadBlockReference.LayerID = layer;
                _cadDocument.CadObjects.Update(cadBlockReference, true);
            }
        }
    }
}
