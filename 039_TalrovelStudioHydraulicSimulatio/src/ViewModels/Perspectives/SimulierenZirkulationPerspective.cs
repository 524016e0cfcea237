/*
 * Perspective for the Zirkulation simulation, built on the same base as the Spülung perspective.
 * When a flow path is selected, its Id is parsed and matched against the LaufendeNummer of each
 * circuit's RücklaufFließweg. The non-generated components of that circuit's RingVorlauf and
 * RücklaufFließweg Teilstrecken are then accentuated in the CAD document. The components
 * accentuated last are kept in a field, so a new selection unaccentuates only those no longer on
 * the circuit. There is no OnActivate override here, so activation follows the base class.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.WPF;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Simulation.Symbols;
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.CadApi.DocumentHandling;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Perspectives;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Simulation.Services;

namespace Talrovel.Studio.Hydraulic.Simulation.ViewModels.Perspectives
{
    public class SimulierenZirkulationPerspective : SimulierenPerspective
    {
        /// <summary>
        /// Components accentuated for the previous selection. It starts empty, so the first Except
        /// removes nothing.
        /// </summary>
        private IEnumerable<IRohrnetzBauteil> _highlightedZirkulationskreisBauteile;

        public SimulierenZirkulationPerspective(
            IApplicationFolders applicationFolders,
            IGewerkController gewerkController,
            IPerspectiveController perspectiveController,
            SimulationViewModel simulationViewModel,
            SimulationController simulationController,
            ICadAccentuationService cadAccentuationService,
            IActiveDocumentEventAggregator activeDocumentEventAggregator,
            ICadDocument cadDocument,
            IMessageBox messageBox,
            IApplicationController applicationController
        )
          : base(applicationFolders,
            gewerkController,
            perspectiveController,
            simulationViewModel,
            simulationController,
            cadAccentuationService,
            activeDocumentEventAggregator,
            cadDocument,
            applicationController,
            messageBox)
        {
            _highlightedZirkulationskreisBauteile = Enumerable.Empty<IRohrnetzBauteil>();
        }

        public static string Id => "SimulierenZirkulationPerspective";

        public override string Displayname => "Simulieren/Zirkulation";

        /// <summary>
        /// Red is used for simulation systems in this perspective.
        /// </summary>
        protected override System.Windows.Media.Color SimulationsAnlagenHighlightColor => CadColors.Red.MediaColor;

        protected override void HighLightSimulationsFließweg()
        {
            if (SimulationViewModel.SelectedFlowpath == null)
            {
                return;
            }
            // Int32.Parse throws when the Id is not an integer or is out of range.
            var id = System.Int32.Parse(SimulationViewModel.SelectedFlowpath.Id);
            var fließweg = TryGetZirkulationsKreisFromLaufendeNummer(id);

            // No match gives null here, so an unknown number returns early and the previous
            // highlight stays on screen.
            if (fließweg == null) return;

            // Distinct applies to each part separately. A component lying on both RingVorlauf and
            // the RücklaufFließweg therefore appears twice in the combined list.
            var vListed = fließweg.RingVorlauf
                .SelectMany(ts => ts.Bauteile.Where(b => !b.IstGeneriertesBauteil))
                .Distinct();

            var rListed = fließweg.RücklaufFließweg.Teilstrecken
                .SelectMany(ts => ts.Bauteile.Where(b => !b.IstGeneriertesBauteil))
                .Distinct();

            // ToList fixes the combined set once, so Except and the stored field see the same
            // components.
            var highlightedZirkulationskreis = vListed.Concat(rListed).ToList();
            // Only components highlighted before and missing now are unaccentuated. For example,
            // old {A,B} and new {B,C} removes A, then B and C are accentuated.
            CadAccentuationService.RemoveAccentuations(_highlightedZirkulationskreisBauteile.Except(highlightedZirkulationskreis).Select(b => b.ObjectId));
            // Uses the SelectionThickness property rather than a fixed thickness value.
            CadAccentuationService.Accentuate(highlightedZirkulationskreis.Select(b => b.ObjectId), SelectionColors.FließwegColor, SelectionThickness);
            _highlightedZirkulationskreisBauteile = highlightedZirkulationskreis;
        }

        /// <summary>
        /// Returns the first circuit whose RücklaufFließweg has this LaufendeNummer, searching
        /// Druckstufen, then ZirkulationsAnlagen, then ZirkulationsKreise in order. It returns null
        /// when none matches.
        /// </summary>
        private ITrinkwasserZirkulationsKreis TryGetZirkulationsKreisFromLaufendeNummer(int flowPathId)
        {
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                foreach (var zirkulationsAnlage in druckstufe.ZirkulationsAnlagen)
                {
                    foreach (var zirkulationsKreise in zirkulationsAnlage.ZirkulationsKreise)
                    {
                        if (zirkulationsKreise.RücklaufFließweg.LaufendeNummer == flowPathId)
                            return zirkulationsKreise;
                    }
                }
            }
            return null;
        }
    }
}
