/*
 * Handles heating-specific result selection. The result counts as current only when the
 * calculation status is Berechnet. A clicked component is mapped to the Teilstrecke to select:
 * water heaters, three-way mixers and distributor-type components go through a representative
 * part, and other components go to the base logic. For distributors the choice prefers
 * Teilstrecken on the selected Fließweg, then the selected Teilstrecke, then the first one whose
 * segment causes a pressure loss.
 */
using System.Collections.Generic;
using System.Linq;

using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle;
using Talrovel.Core.Hydraulic.UI.Common.ViewModels.FließwegTabelle.Common;
using Talrovel.Core.Hydraulic.UI.Common.Views.Services;
using Talrovel.Core.Hydraulic.UI.Heizung.ViewModels.FließwegTabelle;
using Talrovel.Studio.CadApi.Services;
using Talrovel.Studio.Engine.Events;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.ViewModels.Selection;
using Talrovel.Studio.Hydraulic.ViewModels.Services;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Mischer;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile;

namespace Talrovel.Studio.Heizung.ViewModels.Selection
{
    /// <summary>
    /// Provides properties and methods for selecting and managing Heizungs-exclusive Ergebnis-related operations.
    /// </summary>
    public class HeizungsErgebnisSelectionViewModel : ErgebnisSelectionViewModel
    {
        private readonly IBerechnungsController _berechnungsController;

        public HeizungsErgebnisSelectionViewModel(IGlobalEventAggregator globalEventAggregator, IBerechnungsController berechnungsController, IPropertyGridUpdateController propertyGridUpdateController, IProgressIndicator progressIndicator, IApplicationController applicationController, IBauteilAnzeigeService bauteilAnzeigeService, ICadAccentuationService cadAccentuationService) 
            : base(globalEventAggregator, berechnungsController, propertyGridUpdateController, progressIndicator, applicationController, bauteilAnzeigeService, cadAccentuationService)
        {
            _berechnungsController = berechnungsController;
            // Sets the initial state at construction. Later refreshes come through the override
            // below.
            UpdateIstErgebnisUpToDateHelper();
        }

        /// <summary>
        /// The cast is lazy: enumerating throws InvalidCastException if any base item is not a
        /// HeizungsFließwegViewModel.
        /// </summary>
        public new IEnumerable<HeizungsFließwegViewModel> FließwegeViewModels => base.FließwegeViewModels.Cast<HeizungsFließwegViewModel>();

        #region OverriddenImplementation

        protected override void UpdateIstErgebnisUpToDate() => UpdateIstErgebnisUpToDateHelper();

        private void UpdateIstErgebnisUpToDateHelper()
        {
            IstErgebnisUpToDate = _berechnungsController.AuslegungsStatus == AuslegungsStatus.Berechnet;
        }

        /// <summary>
        /// Does nothing when no Fließweg is selected or the selected one is not a heating Fließweg.
        /// </summary>
        protected override void SelectedFließwegSetTeilstreckenErgebnisViewModels() => (SelectedFließwegViewModel as HeizungsFließwegViewModel)?.SetTeilstreckenErgebnisViewModels();

        protected override Teilstrecke TryGetBevorzugteTeilstreckeVonBauteil(IRohrnetzBauteil bauteil)
        {
            Einbauteil einbauteilToSelect = null;
            // The type checks run in order and the first match wins. A null representative from
            // any branch falls through to the base method.
            if (bauteil is TrinkwasserErwärmerHeizung trinkwasserErwärmer)
            {
                einbauteilToSelect = trinkwasserErwärmer.Repräsentant;
            }
            else if (bauteil is DreiWegeMischer mischer)
            {
                einbauteilToSelect = mischer.FürDruckVerlustMaßgeblichesMischerSegment;
            }
            else if (bauteil is IBauteilMitVerteilerProdukt verteiler)
            {
                einbauteilToSelect = TryGetUnterbauteilToSelect(verteiler);
            }

            if (einbauteilToSelect != null)
            {
                // The selected Fließweg is searched first, then every Teilstrecke of the result.
                // Null is returned if neither contains the part, and the base is not asked.
                return SelectedFließwegViewModel?.Teilstrecken?.FirstOrDefault(ts => ts.Einbauteile.Contains(einbauteilToSelect))
                    ?? AuslegungsErgebnis.Teilstrecken.FirstOrDefault(ts => ts.Einbauteile.Contains(einbauteilToSelect));
            }

            return base.TryGetBevorzugteTeilstreckeVonBauteil(bauteil);
        }

        private Einbauteil TryGetUnterbauteilToSelect(IBauteilMitVerteilerProdukt verteiler)
        {
            var verteilerTeilstrecken = AuslegungsErgebnis.GetTeilstrecken(verteiler).ToArray();

            // Narrows to the distributor's Teilstrecken on the selected Fließweg, but only if at
            // least one lies on it. Otherwise all of them are kept.
            if (SelectedFließwegViewModel != null && SelectedFließwegViewModel.Teilstrecken.Any(ts => verteilerTeilstrecken.Contains(ts)))
            {
                verteilerTeilstrecken = verteilerTeilstrecken.Where(ts => SelectedFließwegViewModel.Teilstrecken.Contains(ts)).ToArray();
            }

            // If the currently selected Teilstrecke passes through the distributor, its own
            // segment of this distributor is returned, so the selection stays where it is.
            if (verteilerTeilstrecken.Contains(SelectedTeilstrecke))
            {
                return SelectedTeilstrecke.Einbauteile.FirstOrDefault(eb => eb.HauptBauteil == verteiler && eb is VerteilerOderWeichenSegment);
            }

            // Otherwise the first Teilstrecke whose segment of this distributor has a pressure
            // loss in the design flow direction wins. Example: the distributor has Teilstrecken A,
            // B and C, only B and C lie on the Fließweg, and A is selected. The narrowing drops A,
            // so B's segment is returned if it has a pressure loss, else C's, else null.
            var tsMitDruckverlust = verteilerTeilstrecken.Select(ts => new { ts, segment = ts.Einbauteile.FirstOrDefault(eb => eb.HauptBauteil == verteiler && eb is VerteilerOderWeichenSegment) as VerteilerOderWeichenSegment })
                                                         .Where(a => a.segment != null
                                                                     && a.segment.IstSegmentMitDruckverlust(a.ts.AuslegungsFließrichtung))
                                                         .Select(a => a.ts)
                                                         .FirstOrDefault();
            return tsMitDruckverlust?.Einbauteile.FirstOrDefault(eb => eb.HauptBauteil == verteiler && eb is VerteilerOderWeichenSegment);
        }

        #endregion //OverriddenImplementation
    }
}
