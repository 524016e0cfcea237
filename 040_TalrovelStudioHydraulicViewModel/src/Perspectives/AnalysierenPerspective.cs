/*
 * Defines the Analysieren perspective. Activating it clears the CAD selection and applies the
 * analysis layer settings file. Deactivating it removes highlights and hides the DEND_ANALYSE
 * layer. Its static Id is what the Analysieren toolbar panel uses to link to this perspective.
 */
using Talrovel.Core.CadApi.CodeSections;
using Talrovel.Core.CadApi.GraphicPrimitives;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Perspectives;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Perspectives;
using System.Linq;

namespace Talrovel.Studio.Hydraulic.ViewModels.Perspectives
{
    /// <summary>
    /// Perspektive für die Nachbereitung von Zeichnungen, z.B. für Auswertungen.
    /// </summary>
    public class AnalysierenPerspective : Perspective
    {
        public static string Id => "AnalysierenPerspective";

        public override string Displayname => "Analysieren";
        private const string LayerSettingsToActivate = "LayerSettings_AnalysierenPerspektive.xml";
        private readonly ICadDocument _cadDocument;
        private readonly ICadAccentuationService _cadAccentuationService;
        public AnalysierenPerspective(ICadDocument cadDocument, ICadAccentuationService cadAccentuationService, Talrovel.Common.Services.Contracts.Configuration.IApplicationFolders applicationFolders)
        {
            _cadDocument = cadDocument;
            _cadAccentuationService = cadAccentuationService;
            AddActivationBehavior(new ActivationBehavior(
                onActivation: altePerspektive =>
                {
                    cadDocument.ClearSelectedHandles();
                },
                onDeactivation: null));

            AddActivationBehavior(new LayerSettingsActivationBehavior(LayerSettingsToActivate, applicationFolders, cadDocument));
        }

        /// <summary>
        /// Highlights are cleared first, waiting for the redraw; the base deactivation runs next,
        /// and only after it is the analysis layer hidden.
        /// </summary>
        public override void OnDeactivation(Perspective neuePerspektive)
        {
            _cadAccentuationService.ClearAccentuations(waitForRedraw: true);
            base.OnDeactivation(neuePerspektive);

            AnalyseLayerAusblenden();
        }

        private void AnalyseLayerAusblenden()
        {
            var layersRep = _cadDocument.Layers;
            // The layer is looked up by index only after a layer with this id has been found, so
            // drawings without it are left unchanged.
            if (layersRep.Any(l => l.LayerId == "DEND_ANALYSE"))
            {
                // The layer changes run in a section that ignores document modifications but adds
                // them to the undo stack.
                using (new IgnoreCadDocumentModificationsSection(_cadDocument, addToUndoStack: true))
                {
                    ICadLayer analyseLayer = layersRep["DEND_ANALYSE"];
                    analyseLayer.IsVisible = false;
                    // Besides being hidden, the layer is frozen and locked, so its objects cannot
                    // be edited while other perspectives are active.
                    analyseLayer.IsFrozen = true;
                    analyseLayer.IsLocked = true;
                }
            }
        }
    }
}
