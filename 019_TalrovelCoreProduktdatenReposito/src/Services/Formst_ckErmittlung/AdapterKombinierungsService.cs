/*
 * Searches for the cheapest chain of adapters that joins two connections which do not fit each
 * other directly, and reports failure inside the returned AdapterKombination instead of throwing.
 * ErmittleAdapterKombination first tries a direct chain, and if that finds nothing or hits the
 * combination limit, it reduces both connections toward the geometric mean of their diameters and
 * bridges the gap that is left. Each search pre-filters the repository's adapters by a diameter
 * window and by connection type. It then tries chain lengths from 1 upward and enumerates ordered
 * variations of that length, so the first length that yields any valid chain wins, and the
 * cheapest chain of that length is returned. Cost is gathered in instance fields that are reset at
 * the start of each candidate chain and filled junction by junction while the chain is walked.
 */
using Combinatorics.Collections;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.Repositories;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    /// <summary>
    /// Holds the injected repository, compatibility service and progress manager, and also the
    /// mutable cost counters of the Kosten region, which only describe the candidate chain
    /// currently being walked.
    /// </summary>
    public class AdapterKombinierungsService
    {
        private readonly ITechnischeDatenRepository _technischeDatenRepository;
        private readonly IAnschlussKompatibilitätsService _anschlussKompatibilitätsService;
        private readonly ProgressManager _progressManager;

        /// <summary>
        /// Disposed and set back to null in the finally blocks of both search methods, so no
        /// progress section stays open after a search returns or throws.
        /// </summary>
        private IDisposable _progressSection;
        private static readonly TimeSpan TimeOutBisProgress = TimeSpan.FromMilliseconds(750);

        // 1.5 Erfahrungswert, ab einem Durchmesserunterschied, der größer ist als 1/3 des kleineren Durchmessers
        // hauptsächlich, zusätzlichen Zeitaufwand verursacht wird, ist aber grundsätzlich ein paar Adapter mehr
        // vorzuziehen als ein (großer) Adapter mehr mit großen Durchmessern
        public long MaximalAdapterCombinations { get; set; } = 1000000;
        /// <summary>
        /// Applied to the larger connection diameter only when DN widening is allowed: for
        /// connections of 50 and 80 mm the upper adapter limit becomes 120 mm instead of 80 mm.
        /// </summary>
        private const double FaktorFürMaximalenAdapterDurchmesser = 1.5;
        /// <summary>
        /// Direction of the last adapter in the current chain that changed diameter; it stays null
        /// until the first adapter with unequal ends is seen.
        /// </summary>
        private DurchmesserAnsteigendOderAbfallend? _durchmesserAnsteigendOderAbfallend;
        /// <summary>
        /// Number of times the diameter direction flipped along the current chain; any value above
        /// zero sets HatNennweitenVerjüngung and adds 1e9 per flip to the cost.
        /// </summary>
        private int _anzahlÄnderungDurchmesserAnsteigendOderAbfallend;
        /// <summary>
        /// Number of junctions in the current chain where the two touching connections have
        /// different connection types.
        /// </summary>
        private int _anzahlVerbindungsArtWechsel;
        /// <summary>
        /// Number of junctions whose ordered pair of form identifiers appears in
        /// ZusätzlichErlaubteMuffenNippelAnschlussFormKombinationen.
        /// </summary>
        private int _anzahlMuffeAufMuffeOderNippelAufNippel;
        /// <summary>
        /// Sum of the diameter on the from-side of every junction, so longer or wider chains cost
        /// more.
        /// </summary>
        private double _summeDurchmesser;
        private DateTime? _startTime;
        /// <summary>
        /// Passed to Distinct in both pre-filters, so adapters that this comparer treats as equal
        /// collapse to the first one encountered.
        /// </summary>
        private readonly Anschluss1Anschluss2EqualityComparer _anschluss1Anschluss2EqualityComparer = new Anschluss1Anschluss2EqualityComparer();

        public AdapterKombinierungsService(
            ITechnischeDatenRepository technischeDatenRepository,
            IAnschlussKompatibilitätsService anschlussKompatibilitätsService,
            ProgressManager progressManager)
        {
            _technischeDatenRepository = technischeDatenRepository;
            _anschlussKompatibilitätsService = anschlussKompatibilitätsService;
            _progressManager = progressManager;
        }

        #region Adapterkombinationen

        /// <summary>
        /// Returns an empty adapter array when the two connections already fit. Otherwise it
        /// returns the found chain, with OptimaleKombinationGefunden true if the first attempt
        /// succeeded and false if the two-sided fallback succeeded. When neither attempt succeeds,
        /// it returns an object whose Exception is set, rather than throwing.
        /// </summary>
        public AdapterKombination ErmittleAdapterKombination(
            IGeometrieAnschlussDaten anschluss1,
            IGeometrieAnschlussDaten anschluss2,
            IEnumerable<DatanormLink> availableAdapters,
            bool erlaubeGleicheFormBeiMuffeNippel,
            bool erlaubeDnErweiterung,
            int? erweiterterDnBereich,
            int maximaleAdapteranzahl)
        {
            // A direct fit needs no adapter, and the result then leaves
            // OptimaleKombinationGefunden at its default.
            if (_anschlussKompatibilitätsService.IsCompatibleTo(anschluss1, anschluss2, erlaubeGleicheFormBeiMuffeNippel))
            {
                return new AdapterKombination { Adapters = new GerichteterAdapter[0] };
            }

            try
            {
                _startTime = DateTime.Now;
                AdapterKombination adapterKombination;
                // If both connection types match, the first attempt only uses those types. If they
                // differ, alternative types are allowed but the chain is capped at 4 adapters: a
                // maximum of 6 becomes 4, while a maximum of 2 stays 2.
                try
                {
                    // 1. Versuch: Verbindungsarten gleichartig
                    adapterKombination = anschluss1.VerbindungsArt == anschluss2.VerbindungsArt
                        ? TryCreateAdapterKombination(anschluss1, anschluss2, availableAdapters, erlaubeGleicheFormBeiMuffeNippel, false, erlaubeDnErweiterung, erweiterterDnBereich, maximaleAdapteranzahl)
                        : TryCreateAdapterKombination(anschluss1, anschluss2, availableAdapters, erlaubeGleicheFormBeiMuffeNippel, true, erlaubeDnErweiterung, erweiterterDnBereich, Math.Min(maximaleAdapteranzahl, 4));

                    // A null here means no chain of any allowed length was valid, so control falls
                    // through to the second attempt.
                    if (adapterKombination != null)
                    {
                        adapterKombination.OptimaleKombinationGefunden = true;
                        return adapterKombination;
                    }
                }
                catch (ToManyAdapterCombinationsException)
                {
                    // ToManyAdapterCombinationsException gesammelt am Ende werfen, wenn keine Kombination ohne Timeout gefunden werden konnte
                }

                // 2. Versuch: einer der Anschlüsse listet andere Verbindungsarten zulässig auf
                _startTime = DateTime.Now;
                try
                {
                    // The second attempt restarts the clock and uses the full
                    // maximaleAdapteranzahl, with no cap of 4.
                    adapterKombination = TrySucheAdapterKombinationMitBeidseitigerReduzierung(anschluss1, anschluss2, availableAdapters, erlaubeGleicheFormBeiMuffeNippel, erlaubeDnErweiterung, erweiterterDnBereich, maximaleAdapteranzahl);
                    // The thrown exception is caught by the outer catch below and turned into the
                    // returned result.
                    if (adapterKombination == null)
                    {
                        throw new InvalidProductDataException(DitaText.KeinePassendeAdapterKombinationGefunden(anschluss1.ToString(), anschluss2.ToString()));
                    }

                    adapterKombination.OptimaleKombinationGefunden = false;
                    return adapterKombination;
                }
                catch (ToManyAdapterCombinationsException exception)
                {
                    // A combination-limit overflow in the second attempt is rewrapped with its own
                    // message, so the outer catch handles it like any other product-data failure.
                    throw new InvalidProductDataException(exception.DitaText);
                }
            }
            catch (InvalidProductDataException exception)
            {
                // Any InvalidProductDataException raised inside the try, from either attempt, ends
                // up here and is never thrown to the caller.
                return new AdapterKombination { Exception = exception };
            }
        }

        /// <summary>
        /// Grows the smaller connection and shrinks the larger one toward the geometric mean of the
        /// two diameters, then bridges the two ends that remain. Worked example: for 20 and 80 mm
        /// the ratio is 4 and its root is 2, so both sides aim at 40 mm. The chain is built from
        /// the smaller connection to the larger one and turned at the end when anschluss1 is the
        /// larger one. A null result means no bridge was found.
        /// </summary>
        private AdapterKombination TrySucheAdapterKombinationMitBeidseitigerReduzierung(
            IGeometrieAnschlussDaten anschluss1,
            IGeometrieAnschlussDaten anschluss2,
            IEnumerable<DatanormLink> availableAdapters,
            bool erlaubeGleicheFormBeiMuffeNippel,
            bool erlaubeDnErweiterung,
            int? erweiterterDnBereich,
            int maximaleAdapteranzahl)
        {
            // On equal diameters this is false, so anschluss1 is treated as the smaller side.
            bool anschluss1IstGrößer = anschluss1.MinimalerVerbindungsdurchmesserInMillimeter > anschluss2.MinimalerVerbindungsdurchmesserInMillimeter;
            IGeometrieAnschlussDaten kleinererAnschluss = anschluss1IstGrößer ? anschluss2 : anschluss1;
            IGeometrieAnschlussDaten größererAnschluss = anschluss1IstGrößer ? anschluss1 : anschluss2;
            IGeometrieAnschlussDaten anschlussVon = kleinererAnschluss;
            IGeometrieAnschlussDaten anschlussBis = größererAnschluss;
            // Always at least 1, because the larger diameter is divided by the smaller one.
            double verhältnis = größererAnschluss.MinimalerVerbindungsdurchmesserInMillimeter / kleinererAnschluss.MinimalerVerbindungsdurchmesserInMillimeter;
            GerichteterAdapter[] reduzierungenKleinererAnschluss = null;
            GerichteterAdapter[] reduzierungenGrößererAnschluss = null;

            // Diameters within 1% of each other, such as 100 and 100.5 mm (ratio 1.005), skip both
            // reductions and go straight to bridging the original connections.
            if (verhältnis > 1.01)
            {
                // Von beiden Seiten bis zum geometrischen Mittel der Durchmesser reduzieren
                AdapterKombination reduzierung = TryErmittleReduzierungen(kleinererAnschluss, availableAdapters, kleinererAnschluss.MinimalerVerbindungsdurchmesserInMillimeter * Math.Sqrt(verhältnis), erlaubeGleicheFormBeiMuffeNippel, erweiterterDnBereich);
                // A reduction is only used if its last adapter's largest end is bigger than its
                // first adapter's smallest end. In that case bridging starts from that larger end
                // instead of the original small connection.
                if (reduzierung != null)
                {
                    GerichteterAdapter[] adapters = reduzierung.Adapters.ToArray();
                    IGeometrieAnschlussDaten kleinsterAnschluss = adapters.First().Adapter.KleinsterAnschluss;
                    IGeometrieAnschlussDaten größterAnschluss = adapters.Last().Adapter.GrößsterAnschluss;
                    if (größterAnschluss.MinimalerVerbindungsdurchmesserInMillimeter > kleinsterAnschluss.MinimalerVerbindungsdurchmesserInMillimeter)
                    {
                        reduzierungenKleinererAnschluss = adapters;
                        anschlussVon = größterAnschluss;
                    }
                }

                // The larger side aims at the same mean from above: in the example, 80 / 2 = 40
                // mm.
                reduzierung = TryErmittleReduzierungen(größererAnschluss, availableAdapters, größererAnschluss.MinimalerVerbindungsdurchmesserInMillimeter / Math.Sqrt(verhältnis), erlaubeGleicheFormBeiMuffeNippel, erweiterterDnBereich);
                if (reduzierung != null)
                {
                    // Drehe is applied before the ends are read, so First and Last below refer to
                    // the turned order.
                    reduzierung.Drehe();
                    GerichteterAdapter[] adapters = reduzierung.Adapters.ToArray();
                    IGeometrieAnschlussDaten kleinsterAnschluss = adapters.First().Adapter.KleinsterAnschluss;
                    if (adapters.Last().Adapter.GrößsterAnschluss.MinimalerVerbindungsdurchmesserInMillimeter > kleinsterAnschluss.MinimalerVerbindungsdurchmesserInMillimeter)
                    {
                        reduzierungenGrößererAnschluss = adapters;
                        // The bridge must then end at the smallest connection of the turned
                        // reduction rather than at the original large connection.
                        anschlussBis = kleinsterAnschluss;
                    }
                }
            }

            AdapterKombination adapterKombination;
            // If the two reduced ends already fit, the result consists only of the reductions,
            // with no bridging adapters in between.
            if (_anschlussKompatibilitätsService.IsCompatibleTo(anschlussVon, anschlussBis, erlaubeGleicheFormBeiMuffeNippel, true))
            {
                adapterKombination = new AdapterKombination { Adapters = new GerichteterAdapter[0] };
                // Either array may be null when that side had no usable reduction.
                adapterKombination.ErgänzeReduzierungen(reduzierungenKleinererAnschluss, reduzierungenGrößererAnschluss);
                // The result was assembled from the smaller connection to the larger one, so it is
                // turned when the caller's first connection was the larger one.
                if (anschluss1IstGrößer)
                {
                    adapterKombination.Drehe();
                }

                return adapterKombination;
            }

            // The bridge is first tried with the two connections' own types only, and only if that
            // finds nothing are alternative connection types allowed.
            adapterKombination = TryCreateAdapterKombination(anschlussVon, anschlussBis, availableAdapters, erlaubeGleicheFormBeiMuffeNippel, false, erlaubeDnErweiterung, erweiterterDnBereich, maximaleAdapteranzahl)
                ?? TryCreateAdapterKombination(anschlussVon, anschlussBis, availableAdapters, erlaubeGleicheFormBeiMuffeNippel, true, erlaubeDnErweiterung, erweiterterDnBereich, maximaleAdapteranzahl);
            // The caller turns this null into the "no suitable adapter combination" exception.
            if (adapterKombination == null)
            {
                return null;
            }

            adapterKombination.ErgänzeReduzierungen(reduzierungenKleinererAnschluss, reduzierungenGrößererAnschluss);
            if (anschluss1IstGrößer)
            {
                adapterKombination.Drehe();
            }

            return adapterKombination;
        }

        /// <summary>
        /// Looks for exactly one K-type fitting with the same connection on both ends, without
        /// alternative types or DN widening. The result is never null: if nothing fits, its
        /// Exception is set.
        /// </summary>
        public AdapterKombination ErmittleRohrKupplung(IGeometrieAnschlussDaten rohrAnschluss, IEnumerable<DatanormLink> availableAdapters)
        {
            AdapterKombination adapterKombination = TryCreateAdapterKombination(rohrAnschluss, rohrAnschluss, availableAdapters, false, false, false, null, 1, EinzelwiderstandsKurzzeichen.K);
            if (adapterKombination == null)
            {
                adapterKombination = new AdapterKombination { Exception = new InvalidProductDataException(DitaText.KeinePassendeKupplungGefunden(rohrAnschluss.ToString())) };
            }
            else
            {
                adapterKombination.OptimaleKombinationGefunden = true;
            }

            return adapterKombination;
        }

        #endregion

        #region AdapterKombination Versuche

        /// <summary>
        /// Default search that considers fittings of kinds T and K.
        /// </summary>
        private AdapterKombination TryCreateAdapterKombination(
            IGeometrieAnschlussDaten anschluss1,
            IGeometrieAnschlussDaten anschluss2,
            IEnumerable<DatanormLink> availableAdapters,
            bool erlaubeGleicheFormBeiMuffeNippel,
            bool erlaubeAusweichVerbindungsArt,
            bool erlaubeDnErweiterung,
            int? erweiterterDnBereich,
            int maximaleAdapteranzahl)
        {
            return TryCreateAdapterKombination(anschluss1, anschluss2, availableAdapters, erlaubeGleicheFormBeiMuffeNippel, erlaubeAusweichVerbindungsArt, erlaubeDnErweiterung, erweiterterDnBereich, maximaleAdapteranzahl, EinzelwiderstandsKurzzeichen.T, EinzelwiderstandsKurzzeichen.K);
        }

        /// <summary>
        /// Builds a diameter window and a list of allowed connection types, pre-filters the
        /// adapters, then tries chain lengths 1 through maximaleAdapteranzahl. The first length
        /// with any valid chain wins, so a shorter chain is preferred even if a longer one would
        /// cost less. If maximaleAdapteranzahl is 0 or less, no length is tried and null is
        /// returned.
        /// </summary>
        private AdapterKombination TryCreateAdapterKombination(
            IGeometrieAnschlussDaten anschluss1,
            IGeometrieAnschlussDaten anschluss2,
            IEnumerable<DatanormLink> availableAdapters,
            bool erlaubeGleicheFormBeiMuffeNippel,
            bool erlaubeAusweichVerbindungsArt,
            bool erlaubeDnErweiterung,
            int? erweiterterDnBereich,
            int maximaleAdapteranzahl,
            params EinzelwiderstandsKurzzeichen[] einzelwiderstandsKurzzeichen)
        {
            try
            {
                // Minimalen Durchmesser bestimmen, der benötigt wird, um den anderen Anschluss zu erreichen
                double minimalerDurchmesser = Math.Min(anschluss1.MinimalerVerbindungsdurchmesserInMillimeter, anschluss2.MinimalerVerbindungsdurchmesserInMillimeter);
                // Worked example: for connections of 50 and 80 mm with erweiterterDnBereich 40,
                // the lower limit drops to 40 mm. The upper limit stays at 80 mm, or 120 mm with
                // widening, because 40 does not raise it.
                if (erweiterterDnBereich != null)
                {
                    minimalerDurchmesser = Math.Min(minimalerDurchmesser, erweiterterDnBereich.Value);
                }

                // Maximalen Durchmesser festlegen, der für den Adapter verwendet werden kann
                double faktorFürMaximalenAdapterDurchmesser = erlaubeDnErweiterung
                    ? FaktorFürMaximalenAdapterDurchmesser
                    : 1;
                // Without DN widening the factor is 1, so no adapter end may be wider than the
                // larger of the two connections.
                double maximalerDurchmesser = faktorFürMaximalenAdapterDurchmesser * Math.Max(anschluss1.MinimalerVerbindungsdurchmesserInMillimeter, anschluss2.MinimalerVerbindungsdurchmesserInMillimeter);
                if (erweiterterDnBereich != null)
                {
                    maximalerDurchmesser = Math.Max(maximalerDurchmesser, erweiterterDnBereich.Value);
                }

                // vorfilterung
                string[] verbindungsArten;
                // With alternative types allowed, adapters using any of
                // GeometrieAnschlussDatenAdapterBase.AlternativeVerbindungsarten also pass;
                // otherwise only the two connections' own types are accepted.
                if (erlaubeAusweichVerbindungsArt)
                {
                    IEnumerable<string> verbindungsArtenEnumerable = new[] { anschluss1.VerbindungsArt, anschluss2.VerbindungsArt };
                    verbindungsArtenEnumerable = verbindungsArtenEnumerable.Concat(GeometrieAnschlussDatenAdapterBase.AlternativeVerbindungsarten);
                    verbindungsArten = verbindungsArtenEnumerable.ToArray();
                }
                else
                {
                    verbindungsArten = new[] { anschluss1.VerbindungsArt, anschluss2.VerbindungsArt };
                }

                // Both ends of an adapter must lie inside the diameter window and both must use an
                // allowed type, because an adapter may be inserted in either direction.
                IAdapter[] gültigeAdapter = _technischeDatenRepository
                    .GetAdapters(availableAdapters, einzelwiderstandsKurzzeichen)
                    .Where(formstück => formstück.Anschluss1.MinimalerVerbindungsdurchmesserInMillimeter >= minimalerDurchmesser
                        && formstück.Anschluss2.MinimalerVerbindungsdurchmesserInMillimeter >= minimalerDurchmesser
                        && formstück.Anschluss1.MinimalerVerbindungsdurchmesserInMillimeter <= maximalerDurchmesser
                        && formstück.Anschluss2.MinimalerVerbindungsdurchmesserInMillimeter <= maximalerDurchmesser
                        && HatPassendeVerbindungsArten(formstück, verbindungsArten)
                    )
                    .Distinct(_anschluss1Anschluss2EqualityComparer) // Wegen Bsp: DN-40-Aq-Rohmaterial gibt es Adapter von Sanbloc zu 3 Außendurchmesser: 28, 35 und 40. Dadurch kann man von DN 40 Außen-Durchmesser 28 nicht auf Aq35 kommen.
                    .ToArray();

                AdapterKombination adapterKombination = null;

                for (int i = 1; i <= maximaleAdapteranzahl; ++i)
                {
                    // In this search the same adapter may appear more than once in a chain, and
                    // the form of the final connection is checked.
                    adapterKombination = GetKostenGünstigsteAdapterKombination(gültigeAdapter, i, anschluss1, anschluss2, erlaubeGleicheFormBeiMuffeNippel, true, true);
                    if (adapterKombination != null)
                    {
                        break;
                    }
                }

                return adapterKombination;
            }
            finally
            {
                // Runs on every exit, including the ToManyAdapterCombinationsException thrown from
                // the enumeration.
                _progressSection?.Dispose();
                _progressSection = null;
            }
        }

        /// <summary>
        /// Builds a chain of at most 6 distinct adapters, all of the connection's own type, that
        /// moves the connection toward zuDurchmesser. The chain's end is not checked against a real
        /// connection. Instead, the target is one end of the largest or smallest pre-filtered
        /// adapter. Returns null when no adapter passes the filter or no chain reaches that end.
        /// </summary>
        public AdapterKombination TryErmittleReduzierungen(
            IGeometrieAnschlussDaten anschluss,
            IEnumerable<DatanormLink> availableAdapters,
            double zuDurchmesser,
            bool erlaubeGleicheFormBeiMuffeNippel,
            int? erweiterterDnBereich)
        {
            try
            {
                // Minimalen Durchmesser bestimmen, der benötigt wird, um den anderen Anschluss zu erreichen
                double minimalerDurchmesser = Math.Min(anschluss.MinimalerVerbindungsdurchmesserInMillimeter, zuDurchmesser);
                if (erweiterterDnBereich != null)
                {
                    minimalerDurchmesser = Math.Min(minimalerDurchmesser, erweiterterDnBereich.Value);
                }

                // Maximalen Durchmesser festlegen, der für den Adapter verwendet werden kann
                double maximalerDurchmesser = Math.Max(anschluss.MinimalerVerbindungsdurchmesserInMillimeter, zuDurchmesser);
                if (erweiterterDnBereich != null)
                {
                    maximalerDurchmesser = Math.Max(maximalerDurchmesser, erweiterterDnBereich.Value);
                }

                // Decides whether the chain has to grow (true) or shrink (false); equal diameters
                // count as shrinking.
                bool anschlussIstKleiner = anschluss.MinimalerVerbindungsdurchmesserInMillimeter < zuDurchmesser;

                // vorfilterung
                IAdapter[] adapters = _technischeDatenRepository
                    .GetAdapters(availableAdapters, EinzelwiderstandsKurzzeichen.T, EinzelwiderstandsKurzzeichen.K)
                    .Where(n => n.Anschluss1.MinimalerVerbindungsdurchmesserInMillimeter >= minimalerDurchmesser
                        && n.Anschluss2.MinimalerVerbindungsdurchmesserInMillimeter >= minimalerDurchmesser
                        && n.Anschluss1.MinimalerVerbindungsdurchmesserInMillimeter <= maximalerDurchmesser
                        && n.Anschluss2.MinimalerVerbindungsdurchmesserInMillimeter <= maximalerDurchmesser
                        // Verhindern alternativer Verbindungsarten
                        && n.Anschluss1.VerbindungsArt == anschluss.VerbindungsArt
                        && n.Anschluss2.VerbindungsArt == anschluss.VerbindungsArt
                    )
                    .OrderBy(n => Math.Max(n.Anschluss1.MinimalerVerbindungsdurchmesserInMillimeter, n.Anschluss2.MinimalerVerbindungsdurchmesserInMillimeter))
                    .Distinct(_anschluss1Anschluss2EqualityComparer) // Wegen Bsp: DN-40-Aq-Rohmaterial gibt es Adapter von Sanbloc zu 3 Außendurchmesser: 28, 35 und 40. Dadurch kann man von DN 40 Außen-Durchmesser 28 nicht auf Aq35 kommen.
                    .ToArray();

                // With no candidates at all there is nothing to choose a target end from.
                if (!adapters.Any())
                {
                    return null;
                }

                // The candidates are sorted by their larger end. When growing, the last one, with
                // the widest end in the window, is taken; when shrinking, the first one is taken.
                IAdapter adapter = anschlussIstKleiner
                    ? adapters.LastOrDefault()
                    : adapters.FirstOrDefault();

                // Worked example: from 20 mm toward 40 mm, the window is [20, 40], and the target
                // is the largest connection of the adapter with the widest end, at most 40 mm.
                IGeometrieAnschlussDaten kleinererAnschluss = anschlussIstKleiner
                    ? adapter.GrößsterAnschluss
                    : adapter.KleinsterAnschluss;

                AdapterKombination adapterKombination = null;

                // Up to 6 adapters, each used at most once, and the form of the last connection is
                // not checked because the target is itself an adapter end.
                for (int i = 1; i <= 6; ++i)
                {
                    // Same search as for a full bridge, but the target end comes from the filtered
                    // list.
                    adapterKombination = GetKostenGünstigsteAdapterKombination(adapters, i, anschluss, kleinererAnschluss, erlaubeGleicheFormBeiMuffeNippel, false, false);
                    if (adapterKombination != null)
                    {
                        break;
                    }
                }

                return adapterKombination;
            }
            finally
            {
                _progressSection?.Dispose();
                _progressSection = null;
            }
        }

        /// <summary>
        /// Testet, ob die Verbindungsarten der Anschlüsse an einem Formstück einer der Verbindungsarten entsprechen.
        /// </summary>
        /// <param name="abmessungsbezogeneFormstückdaten">Das Formstück, an dem die Verbindungsarten überprüft werden soll.</param>
        /// <param name="verbindungsArten">Die Verbindungsarten, zu denen die Formstückanschlüsse passen sollen.</param>
        /// <returns>Ob die Anschlüsse des Formstückes zu den Verbindungsarten passen.</returns>
        private bool HatPassendeVerbindungsArten(IBauteilMitZweiAnschlüssen abmessungsbezogeneFormstückdaten, params string[] verbindungsArten)
        {
            return verbindungsArten.Contains(abmessungsbezogeneFormstückdaten.Anschluss1.VerbindungsArt) &&
                   verbindungsArten.Contains(abmessungsbezogeneFormstückdaten.Anschluss2.VerbindungsArt);
        }

        /// <summary>
        /// Erstellt alle möglichen Kombinationen eines Adapters, in dieser Funktion werden aber die Funktionen:
        /// <see cref="TryCreateAdapterKombination"/> benötigt um die Kosten der einzelnen Kombination zu testen, deshalb
        /// wird diese Funktion auch von dort aufgerufen.
        /// </summary>
        private AdapterKombination GetKostenGünstigsteAdapterKombination(IAdapter[] möglicheFormstücke, int adapterAnzahl, IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2, bool erlaubeGleicheFormBeiMuffeNippel, bool gleichenAdapterMehrfachZulassen, bool prüfeAnschlussFormDesLetztenAnschlusses)
        {
            // Enumerates every ordered sequence of adapterAnzahl candidates, keeps those that link
            // validly from anschluss1 to anschluss2, and returns the one with the lowest Kosten,
            // or null if none is valid.
            if (!möglicheFormstücke.Any())
            {
                return null;
            }

            // Variations ist die beste Lösung, da damit Lazy Evaluation möglich ist
            Variations<IAdapter> kombinationenBetrachter = new Variations<IAdapter>(möglicheFormstücke, adapterAnzahl,
                gleichenAdapterMehrfachZulassen ? GenerateOption.WithRepetition : GenerateOption.WithoutRepetition);

            // The count is n^k with repetition and n!/(n-k)! without. For example, 40 candidates
            // at length 4 with repetition give 2,560,000 sequences, which exceeds the default
            // limit of 1,000,000 and throws before any sequence is tried.
            if (kombinationenBetrachter.Count > MaximalAdapterCombinations)
            {
                throw new ToManyAdapterCombinationsException(DitaText.SucheAdapterkombinationTimeout());
            }

            List<AdapterKombination> liste = new List<AdapterKombination>();

            // Published once per chain length tried, not once per sequence.
            _progressManager.PublishProgress(new ProgressEvent("Adapter ermitteln..."));

            foreach (IList<IAdapter> kombination in kombinationenBetrachter)
            {
                // Order matters because each adapter must fit the open end left by the one before
                // it, so the same adapters in another order can succeed or fail.
                AdapterKombination adapterKombination = TryCreateAdapterKombination(anschluss1, anschluss2, erlaubeGleicheFormBeiMuffeNippel, kombination.ToArray(), prüfeAnschlussFormDesLetztenAnschlusses);
                if (adapterKombination != null)
                {
                    liste.Add(adapterKombination);
                }
            }

            // OrderBy is stable, so among equal costs the sequence enumerated first wins.
            AdapterKombination günstigsteAdapterKombination = liste.OrderBy(ak => ak.Kosten).FirstOrDefault();

            return günstigsteAdapterKombination;
        }

        /// <summary>
        /// Walks the chain from anschluss1 and, for each adapter, picks whichever end fits the
        /// current open end, then moves on to its other end. It records which adapters were entered
        /// through Anschluss2 and finally checks that the last open end fits anschluss2. Cost
        /// counters are updated at every junction and inside every adapter.
        /// </summary>
        private AdapterKombination TryCreateAdapterKombination(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2, bool erlaubeGleicheFormBeiMuffeNippel, IAdapter[] adapters, bool prüfeAnschlussFormDesLetztenAnschlusses)
        {
            // Needed because the counters are instance fields: without the reset, the cost of the
            // previous candidate would be added to this one.
            ResetParameterFürKostenBerechnung();

            IAdapter erster = adapters.First();
            List<IAdapter> gedrehteAdapter = new List<IAdapter>();

            // If both ends of the adapter fit, Anschluss1 is chosen and the adapter is not marked
            // as turned.
            IGeometrieAnschlussDaten a = TryGetPassendenAnschluss(erster, anschluss1, erlaubeGleicheFormBeiMuffeNippel);
            if (a == null)
            {
                return null;
            }

            // Compared by reference: an adapter is marked as turned when it is entered through its
            // Anschluss2.
            if (erster.Anschluss2 == a)
            {
                gedrehteAdapter.Add(erster);
            }

            IGeometrieAnschlussDaten anschlussA = anschluss1;
            IGeometrieAnschlussDaten anschlussB = GetOtherAnschluss(erster, a);

            // The junction cost between the outer connection and the adapter's entry end.
            SetzeParameterFürKostenBerechnung(anschlussA, a);
            // The direction inside the adapter, from its entry end to its exit end.
            SetzeParameterFürAdapterKostenBerechnung(a, anschlussB);

            for (int i = 1; i < adapters.Length; ++i)
            {
                IAdapter adapter = adapters[i];

                a = TryGetPassendenAnschluss(adapter, anschlussB, erlaubeGleicheFormBeiMuffeNippel);
                if (a == null)
                {
                    return null;
                }

                if (adapter.Anschluss2 == a)
                {
                    gedrehteAdapter.Add(adapter);
                }
                anschlussA = anschlussB;
                anschlussB = GetOtherAnschluss(adapter, a);

                SetzeParameterFürKostenBerechnung(anschlussA, a);
                SetzeParameterFürAdapterKostenBerechnung(a, anschlussB);
            }

            anschlussA = anschlussB;
            anschlussB = anschluss2;
            // The target connection is passed first and the open chain end second, and the form
            // check only applies when the caller asks for it.
            if (!_anschlussKompatibilitätsService.IsCompatibleTo(anschlussB, anschlussA, erlaubeGleicheFormBeiMuffeNippel, prüfeAnschlussFormDesLetztenAnschlusses))
            {
                return null;
            }

            // The final junction, into anschluss2, also adds its from-side diameter and counts its
            // type change.
            SetzeParameterFürKostenBerechnung(anschlussA, anschlussB);

            return new AdapterKombination
            {
                Adapters = adapters.Select(adapter => new GerichteterAdapter(adapter, gedrehteAdapter.Contains(adapter))).ToArray(),
                Kosten = BerechneKosten(),
                HatNennweitenVerjüngung = _anzahlÄnderungDurchmesserAnsteigendOderAbfallend > 0,
            };
        }

        #endregion

        #region Kosten

        /// <summary>
        /// Must run before walking each chain; the direction goes back to null so that the first
        /// diameter change does not count as a flip.
        /// </summary>
        private void ResetParameterFürKostenBerechnung()
        {
            _anzahlVerbindungsArtWechsel = 0;
            _anzahlMuffeAufMuffeOderNippelAufNippel = 0;
            _durchmesserAnsteigendOderAbfallend = null;
            _anzahlÄnderungDurchmesserAnsteigendOderAbfallend = 0;
            _summeDurchmesser = 0;
        }

        /// <summary>
        /// Weights the counters in tiers so that a worse category usually outweighs many better
        /// ones. Worked example: a diameter sum of 150 with one socket-on-socket junction gives 150
        /// + 10,000 = 10,150, while a single type change alone adds 1,000,000.
        /// </summary>
        private double BerechneKosten()
        {
            return 0.0
                + _summeDurchmesser // Je kleiner der minimale Gesamtdurchmesser ist, desto besser
                + _anzahlMuffeAufMuffeOderNippelAufNippel * 10000.0
                + _anzahlVerbindungsArtWechsel * 1000000.0
                + _anzahlÄnderungDurchmesserAnsteigendOderAbfallend * 1000000000.0;
        }

        /// <summary>
        /// Called once per junction. A chain of 3 adapters has 4 junctions, so _summeDurchmesser
        /// adds up 4 from-side diameters.
        /// </summary>
        private void SetzeParameterFürKostenBerechnung(IGeometrieAnschlussDaten vonAnschluss, IGeometrieAnschlussDaten aufAnschluss)
        {
            if (IstVerbindungsArtWechsel(vonAnschluss, aufAnschluss))
            {
                ++_anzahlVerbindungsArtWechsel;
            }

            if (IstMuffeAufMuffeOderNippelAufNippel(vonAnschluss, aufAnschluss))
            {
                ++_anzahlMuffeAufMuffeOderNippelAufNippel;
            }

            _summeDurchmesser += vonAnschluss.MinimalerVerbindungsdurchmesserInMillimeter;
        }

        /// <summary>
        /// Equal ends leave the direction unchanged and count nothing, and the first direction
        /// found is stored without counting. Worked example: up, equal, down gives exactly one
        /// flip.
        /// </summary>
        private void SetzeParameterFürAdapterKostenBerechnung(IGeometrieAnschlussDaten adapterAnschluss1, IGeometrieAnschlussDaten adapterAnschluss2)
        {
            DurchmesserAnsteigendOderAbfallend? durchmesserAnsteigendOderAbfallend = null;

            if (adapterAnschluss2.MinimalerVerbindungsdurchmesserInMillimeter > adapterAnschluss1.MinimalerVerbindungsdurchmesserInMillimeter)
            {
                durchmesserAnsteigendOderAbfallend = DurchmesserAnsteigendOderAbfallend.Ansteigend;
            }

            if (adapterAnschluss2.MinimalerVerbindungsdurchmesserInMillimeter < adapterAnschluss1.MinimalerVerbindungsdurchmesserInMillimeter)
            {
                durchmesserAnsteigendOderAbfallend = DurchmesserAnsteigendOderAbfallend.Abfallend;
            }

            if (durchmesserAnsteigendOderAbfallend != null && durchmesserAnsteigendOderAbfallend != _durchmesserAnsteigendOderAbfallend)
            {
                if (_durchmesserAnsteigendOderAbfallend != null)
                {
                    _anzahlÄnderungDurchmesserAnsteigendOderAbfallend += 1;
                }

                _durchmesserAnsteigendOderAbfallend = durchmesserAnsteigendOderAbfallend;
            }
        }

        private enum DurchmesserAnsteigendOderAbfallend
        {
            Ansteigend,
            Abfallend,
        }

        /// <summary>
        /// Only the ordered pair is matched: a pair reversed relative to the list counts only if
        /// the reversed order is listed too.
        /// </summary>
        private bool IstMuffeAufMuffeOderNippelAufNippel(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2)
        {
            return AnschlussKompatibilitätsService.ZusätzlichErlaubteMuffenNippelAnschlussFormKombinationen
                .Any(ak => ak.Anschluss1 == anschluss1.AnschlussFormKennung &&
                           ak.Anschluss2 == anschluss2.AnschlussFormKennung);
        }

        /// <summary>
        /// Compares the type strings with ordinary string equality.
        /// </summary>
        private bool IstVerbindungsArtWechsel(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2)
        {
            return anschluss1.VerbindungsArt != anschluss2.VerbindungsArt;
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Anschluss1 is tried first, so it wins when both ends are compatible with the given
        /// connection.
        /// </summary>
        private IGeometrieAnschlussDaten TryGetPassendenAnschluss(IAdapter adapter, IGeometrieAnschlussDaten anschluss, bool erlaubeGleicheFormBeiMuffeNippel)
        {
            if (_anschlussKompatibilitätsService.IsCompatibleTo(anschluss, adapter.Anschluss1, erlaubeGleicheFormBeiMuffeNippel))
            {
                return adapter.Anschluss1;
            }

            if (_anschlussKompatibilitätsService.IsCompatibleTo(anschluss, adapter.Anschluss2, erlaubeGleicheFormBeiMuffeNippel))
            {
                return adapter.Anschluss2;
            }

            return null;
        }

        /// <summary>
        /// Matches by reference and returns null if the given connection is neither end of the
        /// adapter.
        /// </summary>
        private IGeometrieAnschlussDaten GetOtherAnschluss(IAdapter adapter, IGeometrieAnschlussDaten anschluss)
        {
            if (anschluss == adapter.Anschluss1)
            {
                return adapter.Anschluss2;
            }

            if (anschluss == adapter.Anschluss2)
            {
                return adapter.Anschluss1;
            }

            return null;
        }

        #endregion
    }
}
