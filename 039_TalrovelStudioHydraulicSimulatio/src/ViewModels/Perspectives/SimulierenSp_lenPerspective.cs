/*
 * Perspective for the Spülung simulation. On activation it refreshes the Trinkwasser design
 * result, loads it into the SimulationController, highlights everything and runs the view model's
 * full flush. When a flow path is selected, its Id is parsed as a LaufendeNummer. That number is
 * matched first against the Spülfließwege of the SpülAnlagen, then against ordinary Fließwege that
 * end in a spülrelevant consumer. The non-generated components of the match are accentuated in the
 * CAD document. The previous set is kept in a field, so a new selection unaccentuates only the
 * components that drop out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.WPF;
using Talrovel.Core.CadApi.CadFormat;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege;
using Talrovel.Core.Hydraulic.Trinkwasser.Services.Exceptions;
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
    public class SimulierenSpülenPerspective : SimulierenPerspective
    {
        /// <summary>
        /// Components accentuated for the previous selection. It starts empty, so the first Except
        /// removes nothing.
        /// </summary>
        private IEnumerable<IRohrnetzBauteil> _highlightedSpülfließwegBauteile;

        public SimulierenSpülenPerspective(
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
            _highlightedSpülfließwegBauteile = Enumerable.Empty<IRohrnetzBauteil>();
        }

        public static string Id => "SimulierenSpülenPerspective";

        public override string Displayname => "Simulieren/Spülung";

        /// <summary>
        /// Blue is used for simulation systems in this perspective.
        /// </summary>
        protected override System.Windows.Media.Color SimulationsAnlagenHighlightColor => CadColors.Blue.MediaColor;

        protected override void HighLightSimulationsFließweg()
        {
            if (SimulationViewModel.SelectedFlowpath == null)
            {
                return;
            }
            // Int32.Parse throws when the Id is not an integer or is out of range.
            var id = System.Int32.Parse(SimulationViewModel.SelectedFlowpath.Id);
            var fließweg = TryGetSpülfließwegFromLaufendeNummer(id);

            // The lookup returns an empty sequence rather than null when nothing matches. An
            // unknown number therefore continues below: every previous component is unaccentuated
            // and nothing new is accentuated.
            if (fließweg == null)
                return;

            // Generated components are left out. Distinct keeps one entry for a component shared
            // by two Teilstrecken, and ToList fixes the set so that Except and the stored field
            // see the same items.
            var highlightedSpülfließweg = fließweg.SelectMany(ts => ts.Bauteile.Where(b => !b.IstGeneriertesBauteil)).Distinct().ToList();

            // Removal runs before accentuation and skips components still on the new path. For
            // example, old {A,B} and new {B,C} removes only A, then accentuates B and C.
            CadAccentuationService.RemoveAccentuations(_highlightedSpülfließwegBauteile.Except(highlightedSpülfließweg).Select(b => b.ObjectId));
            CadAccentuationService.Accentuate(highlightedSpülfließweg.Select(b => b.ObjectId), SelectionColors.FließwegColor, SelectionThickness.Großer_Abstand_und_unten_ein_Pixel);
            _highlightedSpülfließwegBauteile = highlightedSpülfließweg;
        }

        /// <summary>
        /// Spülfließwege are searched before ordinary Fließwege, so a LaufendeNummer found there
        /// wins over a Fließweg with the same number.
        /// </summary>
        private IEnumerable<Teilstrecke> TryGetSpülfließwegFromLaufendeNummer(int flowPathId)
        {
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                foreach (var spülAnlage in druckstufe.SpülAnlagen)
                {
                    foreach (var spülfließweg in spülAnlage.SpülFließwege)
                    {
                        if (spülfließweg.LaufendeNummer == flowPathId)
                            return spülfließweg.Teilstrecken;
                    }
                }
            }
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                // A Fließweg qualifies when its last Teilstrecke holds a spülrelevant
                // IVerbraucher. Last throws on a Fließweg without Teilstrecken, and
                // SingleOrDefault throws if that Teilstrecke holds more than one IVerbraucher.
                foreach (var fließweg in druckstufe.Fließwege.Where(fw => fw.Teilstrecken.Last().Bauteile.OfType<IVerbraucher>().SingleOrDefault()?.Merkmale.IstSpülrelevant ?? false))
                {
                    if (fließweg.LaufendeNummer == flowPathId)
                        return fließweg.Teilstrecken;
                }
            }
            return Enumerable.Empty<Teilstrecke>();
        }

        /// <summary>
        /// Returns the non-generated components of the first Teilstrecke with this number,
        /// searching Druckstufen in order. The result is empty when none matches, and it is
        /// filtered lazily as it is enumerated.
        /// </summary>
        protected override IEnumerable<IRohrnetzBauteil> GetSimulationsTeilstreckenBauteileFromTeilstreckenNummer(int teilstreckenNummer)
        {
            foreach (var druckstufe in TrinkwasserAuslegungsErgebnis.Druckstufen)
            {
                var simulierteTeilstrecke = druckstufe.Teilstrecken.FirstOrDefault(ts => ts.Merkmale.TeilstreckenNummer == teilstreckenNummer);
                if (simulierteTeilstrecke != null)
                {
                    return simulierteTeilstrecke.Bauteile.Where(b => !b.IstGeneriertesBauteil);
                }
            }
            return Enumerable.Empty<IRohrnetzBauteil>();
        }

        /// <summary>
        /// Because this is async void, the caller returns at the first await while the remaining
        /// steps finish later. The using block keeps background tasks disabled until the last step
        /// has run, including the steps after the await.
        /// </summary>
        protected override async void OnActivate(Perspective altePerspektive)
        {
            using (ApplicationController.CreateBackgroundTasksDisabledBlock())
            {
                CadDocument.ClearSelectedHandles();
                await SafeUpdateVonTrinkwasserAuslegungsErgebnis();
                // Load must follow the awaited update so the controller receives the refreshed
                // result before highlighting and the flush.
                SimulationController.Load(TrinkwasserAuslegungsErgebnis);
                HighlightAll();
                SimulationViewModel.FullFlushCommand.Execute(null);
            }
        }
    }
}
