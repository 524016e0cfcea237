/*
 * Decides, for a drawing handle, which hydraulic object should carry a label and whether it should
 * be labelled at all. Every lookup goes through a lazily built BeschriftbaresAuslegungsErgebnis,
 * created from the calculation controller's latest design result and section model. A
 * changed-result event or a label-refresh event drops that cached object, so the next access
 * rebuilds it. Each lookup first resolves the handle through the cached result, then filters it by
 * the worst-flow-path and size-change switches, which are read from the parameter provider on
 * every call.
 */
using System.Linq;
using Talrovel.Beschriftung.Neu.Model;
using Talrovel.Beschriftung.Shared.Model;
using Talrovel.Beschriftung.Shared.Services.Contracts;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Events;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Beschriftung.Neu.Services
{
    public class BeschriftbareObjekteRepository : IBeschriftbareObjekteRepository
    {
        private readonly IBerechnungsControllerExtensions _berechnungsController;
        private readonly IBeschriftungsSteuerungsParameterProvider _beschriftungsSteuerungsParameterProvider;

        private IBeschriftbaresAuslegungsErgebnis _beschriftbaresAuslegungsErgebnisCache;

        internal IBeschriftbaresAuslegungsErgebnis BeschriftbaresAuslegungsErgebnisCache
        {
            get
            {
                // The cache is built on first access after construction or after a reset. When the
                // controller has no result or model, the null-conditional calls pass null, which
                // gives a cached object with no entries and IstErgebnisVerfügbar false; it is not
                // retried until the next reset.
                return _beschriftbaresAuslegungsErgebnisCache
                       ?? (_beschriftbaresAuslegungsErgebnisCache = new BeschriftbaresAuslegungsErgebnis(
                                                _berechnungsController.TryGetZuletztBerechnetesAuslegungsErgebnis()?.GetTeilstreckenVonUngünstigstenFließwegen(),
                                                _berechnungsController.TryGetZuletztBerechnetesTeilstreckenModell(true)?.AlleTeilstrecken));
            }

            set { _beschriftbaresAuslegungsErgebnisCache = value; }
        }

        public BeschriftbareObjekteRepository(IGewerkAndDocumentEventAggregator gewerkAndDocumentEventAggregator,
                                              IBerechnungsControllerExtensions berechnungsController,
                                              IBeschriftungsSteuerungsParameterProvider beschriftungsSteuerungsParameterProvider)
        {
            _berechnungsController = berechnungsController;
            _beschriftungsSteuerungsParameterProvider = beschriftungsSteuerungsParameterProvider;

            // These subscriptions tie the cache's lifetime to the events; without them a stale
            // result would keep answering lookups after a recalculation.
            gewerkAndDocumentEventAggregator.Subscribe<ErgebnisChangedEvent>(OnErgebnisChanged);
            gewerkAndDocumentEventAggregator.Subscribe<RefreshBeschriftungEvent>(OnRefreshBeschriftung);
        }

        private void OnRefreshBeschriftung(RefreshBeschriftungEvent obj)
        {
            ResetCache();
        }

        private void OnErgebnisChanged(ErgebnisChangedEvent e)
        {
            ResetCache();
        }

        private void ResetCache()
        {
            _beschriftbaresAuslegungsErgebnisCache = null;
        }

        /// <summary>
        /// With nurLängstesTeilstreckenRohr set, a section is returned only for the handle of its
        /// longest pipe segment, so a section that several pipe handles map to gets a single label;
        /// the handles of its shorter pipes yield null.
        /// </summary>
        public IBeschriftbar TryGetBeschriftbaresObjekt(string handle, bool nurLängstesTeilstreckenRohr = false)
        {
            var beschriftbaresObjekt = BeschriftbaresAuslegungsErgebnisCache.TryGetBeschriftbaresObjekt(handle);

            if (beschriftbaresObjekt is Teilstrecke teilstrecke && nurLängstesTeilstreckenRohr)
            {
                var längstesPipeSegment = TryGetLängstesPipeSegment(teilstrecke);

                // If the section holds no pipe segments, this check is skipped and the section is
                // still returned.
                if (längstesPipeSegment != null && längstesPipeSegment.ObjectId != handle)
                {
                    return null;
                }
            }

            if (!IstZuBeschriftendesObjekt(beschriftbaresObjekt))
            {
                return null;
            }

            return beschriftbaresObjekt;
        }

        public bool IstZuBeschriftendesObjekt(IBeschriftbar beschriftbaresObjekt)
        {
            if (beschriftbaresObjekt == null)
            {
                return false;
            }

            if (beschriftbaresObjekt is Teilstrecke teilstrecke)
            {
                if (!IstTeilstreckeZuBeschriften(teilstrecke))
                {
                    return false;
                }
            }
            else if (beschriftbaresObjekt is IRohrnetzBauteil rohrnetzBauteil)
            {
                // Enumerable.All is true on an empty sequence, so when the switch is on, a
                // component found in no section is excluded as well.
                if (_beschriftungsSteuerungsParameterProvider.NurUngünstigsterFließweg &&
                    BeschriftbaresAuslegungsErgebnisCache.GetTeilstreckenVonBauteil(rohrnetzBauteil).All(ts => !BeschriftbaresAuslegungsErgebnisCache.IstEnthaltenInUngünstigstenFließwegen(ts)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the flag of the current cached result, building that result first if none is
        /// cached.
        /// </summary>
        public bool IstErgebnisVerfügbar => BeschriftbaresAuslegungsErgebnisCache.IstErgebnisVerfügbar;

        /// <summary>
        /// Each switch that is set must pass; with both switches off, every section qualifies.
        /// </summary>
        private bool IstTeilstreckeZuBeschriften(Teilstrecke teilstrecke)
        {
            if (_beschriftungsSteuerungsParameterProvider.NurUngünstigsterFließweg)
            {
                if (!BeschriftbaresAuslegungsErgebnisCache.IstEnthaltenInUngünstigstenFließwegen(teilstrecke))
                {
                    return false;
                }
            }

            if (_beschriftungsSteuerungsParameterProvider.NurDimensionsSprünge)
            {
                if (!BeschriftbaresAuslegungsErgebnisCache.IstDimensionsSprung(teilstrecke))
                {
                    return false;
                }
            }

            return true;
        }

        private PipeSegment TryGetLängstesPipeSegment(Teilstrecke teilstrecke)
        {
            PipeSegment längstesPipeSegment = null;

            foreach (var pipeSegment in teilstrecke.Einbauteile.OfType<PipeSegment>())
            {
                // Strictly greater keeps the first of equally long segments: with lengths 2, 5, 5
                // the first segment of length 5 is chosen.
                if (längstesPipeSegment == null || pipeSegment.Länge > längstesPipeSegment.Länge)
                {
                    längstesPipeSegment = pipeSegment;
                }
            }

            return längstesPipeSegment;
        }
    }
}
