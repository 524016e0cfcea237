namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Talrovel.Common.Collections;
    using Talrovel.Common.Domaintypes;
    using Talrovel.Core.Produktdaten.Anschlüsse;
    using Talrovel.Core.Produktdaten.Repositories;
    using Talrovel.Core.Produktdaten.RohreFormstücke;

    /// <summary>Service zum Ermitteln von Formstücken.</summary>
    /// <remarks>
    ///   <b>Vorgaben für die Rangliste der Produkte</b>
    ///   <br />
    ///   <br />
    ///   Zunächst wird für jedes zuberücksichtigende Produkt ein <b>Grundwert</b> ermittelt. In der zweiten Stufe werden diese Grundwerte um
    ///   bestimmte <b>Inkremente</b> erhöht.
    /// </remarks>
    public class FormstückErmittlungsService : IFormstückErmittlungsService, IDisposable
    {
        /// <summary>
        ///   <para>Schwellwert: Ab dieser Gesamtabweichung gilt eine Wandscheibe als ungültig und wird ausgeschlossen.</para>
        /// </summary>
        internal const long GrundwertWennWandscheibeUngültig = 100_000_000_000;

        /// <summary>
        ///   <para>Wird 1x angewendet, wenn auf der Ausgangsseite eine Abweichung ermittelt wurde.</para>
        /// </summary>
        internal const long GrundwertWennVerbraucherNichtPasst = 10_000_000_000;

        /// <summary>
        ///   <para>Wird 2x angewendet, indem die Abweichung auf der Eingangsseite und Ausgangsseite getrennt ermittelt und aufaddiert wird.</para>
        /// </summary>
        internal const long GrundwertWennAllgemeinNichtKompatibel = 1_000_000_000;

        /// <summary>
        ///   <para>Wird 2x angewendet, indem die Abweichung auf der Eingangsseite und Ausgangsseite getrennt ermittelt und aufaddiert wird.</para>
        /// </summary>
        internal const long GrundwertWennVerbindungsArtNichtPasst = 100_000_000;

        /// <summary>
        ///   <para>Wird 2x angewendet, indem die Abweichung auf der Eingangsseite und Ausgangsseite getrennt ermittelt und aufaddiert wird.</para>
        /// </summary>
        internal const long GrundwertWennAnschlussFormNichtPasst = 100_000_000;

        /// <summary>
        ///   <para>Wird je Durchmesserangabe angewendet, wenn der Durchmesser von Rohr oder Verbraucher größer als der der Wandscheibe ist.</para>
        /// </summary>
        internal const long GrundwertWennRohrOderVerbraucherGrößerAlsWandscheibe = 10_000_000;

        #region Standardspezifizierende Adapter

        /// <summary>Gibt einen standardspezifizierten Messing 1/2" Eckventilanschluss DN15 zurück</summary>
        public IGeometrieAnschlussDaten StandardEckventilAnschlussDn15 => _standardEckventilAnschlussDn15 ?? (_standardEckventilAnschlussDn15 = new Anschlüsse.StandardEckventilAnschlussDn15());

        #endregion

        /// <summary>
        /// Results are cached per string key, so the key must tell apart every input that can
        /// change the result.
        /// </summary>
        private readonly ITechnischeDatenRepository _technischeDatenRepository;
        private readonly IAnschlussKompatibilitätsService _anschlussKompatibilitätsService;
        private IGeometrieAnschlussDaten _standardEckventilAnschlussDn15;
        private readonly Cache<string, IFormstückMit2Anschlüssen> _formstückeMit2AnschlüssenCache = new Cache<string, IFormstückMit2Anschlüssen>();
        private readonly IDisposable _cachingBlock;

        #region Konstruktoren

        /// <summary>Initialisiert eine neue Instanz von <see cref="FormstückErmittlungsService" />.</summary>
        /// <param name="technischeDatenRepository">Das Repository das technische Daten liefert.</param>
        /// <param name="anschlussKompatibilitätsService">Der Service der eine Anschlusskompatibilität testet.</param>
        public FormstückErmittlungsService(ITechnischeDatenRepository technischeDatenRepository, IAnschlussKompatibilitätsService anschlussKompatibilitätsService)
        {
            _technischeDatenRepository = technischeDatenRepository;
            _anschlussKompatibilitätsService = anschlussKompatibilitätsService;
            // The caching block lives as long as this service and is released in Dispose.
            _cachingBlock = _formstückeMit2AnschlüssenCache.CreateCachingBlock();
        }

        #endregion

        /// <summary>Versucht ein Formstück mit dem übergebenen <see cref="EinzelwiderstandsKurzzeichen" /> zu ermitteln.</summary>
        /// <typeparam name="TFormstück">Gibt den erwarteten Typ an.</typeparam>
        /// <param name="anschlussAmEingang">Der Anschlusse der als Eingang beachtet wird.</param>
        /// <param name="anschlussAmAusgang">Der Anschlusse der als Ausgang beachtet wird.</param>
        /// <param name="kurzzeichen">Das gewünschte Einzelwiderstandkurzzeichen.</param>
        /// <param name="availableFormstücke">Die verfügbaren Formstücke, unter denen gesucht wird.</param>
        /// <param name="erlaubeGleicheFormBeiMuffeNippel">Erlaubt oder forciert Formgleiche Anschlüsse wobei z.B. die Compact Formen Anschlüsse generieren dürfen wo es erlaubt ist.</param>
        /// <returns>Das Formstück oder null falls kein passendes für das Kurzzeichen verfügbar ist</returns>
        public TFormstück TryGetFormstückMit2Anschlüssen<TFormstück>(IGeometrieAnschlussDaten anschlussAmEingang, IGeometrieAnschlussDaten anschlussAmAusgang, EinzelwiderstandsKurzzeichen kurzzeichen, IEnumerable<DatanormLink> availableFormstücke, bool erlaubeGleicheFormBeiMuffeNippel = false)
            where TFormstück : class, IFormstückMit2Anschlüssen
        {
            var formstücke = availableFormstücke as DatanormLink[] ?? availableFormstücke.ToArray();
            string cacheId = typeof(TFormstück).FullName + "|" + GetCacheId(kurzzeichen, anschlussAmEingang, anschlussAmAusgang, formstücke, erlaubeGleicheFormBeiMuffeNippel);

            // The cache holds the untyped fitting, so the key names the requested type as well.
            return _formstückeMit2AnschlüssenCache.GetValue(cacheId, () => TryGetFormstückMit2Anschlüssen<TFormstück>(anschlussAmEingang, anschlussAmAusgang, formstücke, kurzzeichen, erlaubeGleicheFormBeiMuffeNippel)) as TFormstück;
        }

        /// <summary>
        /// The key is built from the ToString output of the short code, both connections, every
        /// product link and the flag. Two inputs whose text matches share one cache entry.
        /// </summary>
        private string GetCacheId(EinzelwiderstandsKurzzeichen kurzzeichen, IGeometrieAnschlussDaten eingang, IGeometrieAnschlussDaten ausgang, IEnumerable<DatanormLink> availableFormstücke, bool erlaubeGleicheFormBeiMuffeNippel)
        {
            return string.Format("{0},{1},{2},{3},{4}", kurzzeichen, eingang, ausgang, string.Join(",", availableFormstücke), erlaubeGleicheFormBeiMuffeNippel);
        }

        /// <summary>Ermittelt das 2AnschlüssigeFormstück welches am besten passt.</summary>
        /// <typeparam name="TFormstück">Der gewünschte Typ eines Formstückes.</typeparam>
        /// <param name="anschlussAmEingang">Der Anschluss der am Eingang erwünscht ist.</param>
        /// <param name="anschlussAmAusgang">Der Anschluss der am Ausgang erwünscht ist.</param>
        /// <param name="availableFormstücke">Die Formstücke die potenziell bevorzugt werden.</param>
        /// <param name="einzelwiderstandsKurzzeichen">Das gewünschte Einzelwiderstandskurzzeichen.</param>
        /// <param name="erlaubeGleicheFormBeiMuffeNippel">Erlaubt oder forciert Formgleiche Anschlüsse wobei z.B. die Compact Formen Anschlüsse generieren dürfen wo es erlaubt ist.</param>
        /// <returns>Falls nichts gefunden wird null</returns>
        internal TFormstück TryGetFormstückMit2Anschlüssen<TFormstück>(IGeometrieAnschlussDaten anschlussAmEingang, IGeometrieAnschlussDaten anschlussAmAusgang, DatanormLink[] availableFormstücke, EinzelwiderstandsKurzzeichen einzelwiderstandsKurzzeichen, bool erlaubeGleicheFormBeiMuffeNippel)
            where TFormstück : class, IFormstückMit2Anschlüssen
        {
            // Only products of the requested type with the matching short code are candidates;
            // null entries from the repository are dropped.
            var candidates = _technischeDatenRepository.GetProdukte<TFormstück>(availableFormstücke)
                                                       .Where(f => f != null && f.EinzelwiderstandsKurzzeichen == einzelwiderstandsKurzzeichen).ToArray();
            // The first compatible candidate in repository order wins. With no inlet connection
            // given, the first candidate is taken without any check.
            var selectedFormstück = candidates.FirstOrDefault(f => anschlussAmEingang == null || IsCompatibleTo(f, anschlussAmEingang, anschlussAmAusgang, erlaubeGleicheFormBeiMuffeNippel));

            // Only wall plates fall back to the closest match by cost; every other short code
            // returns null when no exact match exists.
            if (selectedFormstück == null && einzelwiderstandsKurzzeichen == EinzelwiderstandsKurzzeichen.Wandscheibe)
            {
                // Suche "möglichst" ähnliche Wandscheibe. Dabei auch akzeptieren dass z.B. ein bestimmtes S225 in einer vom User gewünschten Breite gar nicht mehr verfügbar ist und stattdessen eine etwas breitere Wandscheibe ausgewählt werden muss.
                selectedFormstück = TryGetFormstückMitKostenFunktion<TFormstück>(anschlussAmEingang, anschlussAmAusgang, availableFormstücke, einzelwiderstandsKurzzeichen, (f, eingang, ausgang) => BerechneWandscheibenAbweichungsGrad(f, eingang, ausgang));
            }

            return selectedFormstück;
        }

        /// <summary>Ermittelt ein Formstück mit dem übergebenen Einzelwiderstandskurzzeichen. Gibt letzten Endes zurück wer am gerings
        ///   ten Kosten verursacht.</summary>
        /// <param name="eingang">Eingangsanschlussdaten.</param>
        /// <param name="ausgang">Ausgangsanschlussdaten.</param>
        /// <param name="availableFormstücke">Verfügbare Formstücke.</param>
        /// <param name="einzelwiderstandsKurzzeichen">Kurzzeichen des gewünschten Formstücks</param>
        /// <param name="kostenFunktion">Kann ein Formstück Kosten zuordnen die ein Gewichtsmaß für die Ausprägung der Übereinstimmung sind</param>
        /// <returns>Das gewünschte Formstück</returns>
        private TFormstück TryGetFormstückMitKostenFunktion<TFormstück>(IGeometrieAnschlussDaten eingang, IGeometrieAnschlussDaten ausgang, DatanormLink[] availableFormstücke, EinzelwiderstandsKurzzeichen einzelwiderstandsKurzzeichen, Func<TFormstück, IGeometrieAnschlussDaten, IGeometrieAnschlussDaten, long> kostenFunktion)
            where TFormstück : class, IFormstückMit2Anschlüssen
        {
            // A negative cost removes a product. The wall plate cost function returns -1 once its
            // total reaches the invalid threshold.
            var formstückGraduations = _technischeDatenRepository.GetProdukte<TFormstück>(availableFormstücke)
                                                                         .Where(f => f != null && f.EinzelwiderstandsKurzzeichen == einzelwiderstandsKurzzeichen).Select(f => new FormstückKosten(f, kostenFunktion(f, eingang, ausgang))).Where(fk => fk.Kosten >= 0).ToArray();
            for (int i = 0; i < formstückGraduations.Length; i++)
            {
                // So dass bei Gleichheit die grob sortierte Reihenfolge beibehalten wird.
                formstückGraduations[i].SortierIndex = i;
            }

            // Lowest cost wins. On equal cost the earlier product in repository order is chosen.
            // Returns null when nothing is left.
            var selectedFormstück = formstückGraduations.OrderBy(fk => fk.Kosten).ThenBy(fk => fk.SortierIndex).FirstOrDefault();
            return selectedFormstück?.Formstück as TFormstück;
        }

        /// <summary>
        /// The pipe or consumer side weighs more. Example: outlet 22 mm against plate 20 mm gives 2
        /// + 10,000,000 (pipe larger) + 1,000,000,000 (general), plus 10,000,000,000 for the outlet
        /// side, so 11,010,000,002. A deviation of the same size on the inlet side costs only
        /// 1,010,000,002.
        /// </summary>
        internal long BerechneWandscheibenAbweichungsGrad(IFormstückMit2Anschlüssen formstück, IGeometrieAnschlussDaten eingang, IGeometrieAnschlussDaten ausgang)
        {
            // The connection not marked as outlet faces the wall. When Anschluss1 is the outlet,
            // Anschluss2 takes that role, and the reverse.
            var wandscheibenAnschluss = (formstück.Anschluss1.AnschlussFunktion == AnschlussFunktion.Ausgang) ? formstück.Anschluss2 : formstück.Anschluss1;
            var rohrOderVerbraucherAnschluss = (formstück.Anschluss1.AnschlussFunktion == AnschlussFunktion.Ausgang) ? formstück.Anschluss1 : formstück.Anschluss2;
            var abweichungEingang = BerechneWandscheibenAnschlussAbweichungsGrad(eingang, wandscheibenAnschluss);
            var abweichungAusgang = BerechneWandscheibenAnschlussAbweichungsGrad(ausgang, rohrOderVerbraucherAnschluss);
            if (abweichungAusgang > 0)
            {
                abweichungAusgang += GrundwertWennVerbraucherNichtPasst;
            }

            var grad = abweichungEingang + abweichungAusgang;
            // At 100,000,000,000 or more the plate counts as unusable. -1 marks it for removal
            // from the ranking.
            if (grad < GrundwertWennWandscheibeUngültig)
            {
                return grad;
            }

            return -1;
        }

        /// <summary>Überprüft ob das gewünschte Formstück passt</summary>
        /// <param name="formStück">Das Formstück das überprüft werden soll.</param>
        /// <param name="anschlussAmEingang">Der gewünschte Eingangsanschluss in Fließrichtung.</param>
        /// <param name="anschlussAmAusgang">Der gewünschte Ausgangsanschluss in Fließrichtung.</param>
        /// <param name="erlaubeGleicheFormBeiMuffeNippel">Erlaubt oder forciert Formgleiche Anschlüsse wobei z.B. die Compact Formen Anschlüsse generieren dürfen wo es erlaubt ist.</param>
        public bool IsCompatibleTo(IFormstückMit2Anschlüssen formStück, IGeometrieAnschlussDaten anschlussAmEingang, IGeometrieAnschlussDaten anschlussAmAusgang, bool erlaubeGleicheFormBeiMuffeNippel = false)
        {
            // The fitting's inlet side must be marked inlet or allround and its outlet side outlet
            // or allround before compatibility is asked.
            bool IsCompatible(IGeometrieAnschlussDaten eingangFormstück, IGeometrieAnschlussDaten ausgangFormstück)
            {
                if (!AlsEingangOk(eingangFormstück)) return false;
                if (!AlsAusgangOk(ausgangFormstück)) return false;
                return _anschlussKompatibilitätsService.IsCompatibleTo(anschlussAmEingang, eingangFormstück, erlaubeGleicheFormBeiMuffeNippel, true) && _anschlussKompatibilitätsService.IsCompatibleTo(anschlussAmAusgang, ausgangFormstück, erlaubeGleicheFormBeiMuffeNippel, true);
            }

            // Both orientations are tried, so a fitting fits whichever way round its connections
            // are stored.
            if (IsCompatible(formStück.Anschluss1, formStück.Anschluss2)) return true;
            return IsCompatible(formStück.Anschluss2, formStück.Anschluss1);
        }

        private bool AlsEingangOk(IGeometrieAnschlussDaten eingang)
        {
            return eingang.AnschlussFunktion == AnschlussFunktion.Eingang || eingang.AnschlussFunktion == AnschlussFunktion.Allround;
        }

        private bool AlsAusgangOk(IGeometrieAnschlussDaten ausgang)
        {
            return ausgang.AnschlussFunktion == AnschlussFunktion.Ausgang || ausgang.AnschlussFunktion == AnschlussFunktion.Allround;
        }

        /// <summary>
        /// Returns 0 only on an exact match. Any deviation adds the general base value on top, so
        /// even 1 mm costs at least 1,000,000,001.
        /// </summary>
        private long BerechneWandscheibenAnschlussAbweichungsGrad(IGeometrieAnschlussDaten rohrOderVerbraucherAnschluss, IGeometrieAnschlussDaten wandscheibenAnschluss)
        {
            long abweichung = 0;
            // Durchmesser
            if (rohrOderVerbraucherAnschluss.VerbindungsDurchmesserAngabe != VerbindungsDurchmesserAngabe.DurchmesserInMillimeter || wandscheibenAnschluss.VerbindungsDurchmesserAngabe != VerbindungsDurchmesserAngabe.DurchmesserInMillimeter) throw new NotSupportedException();
            // The millimetre difference counts in both directions. The extra base value applies
            // only when the pipe or consumer is larger, so a wider plate ranks ahead of a narrower
            // one.
            abweichung += (long)Math.Abs(rohrOderVerbraucherAnschluss.MinimalerVerbindungsdurchmesserInMillimeter - wandscheibenAnschluss.MinimalerVerbindungsdurchmesserInMillimeter);
            if (rohrOderVerbraucherAnschluss.MinimalerVerbindungsdurchmesserInMillimeter > wandscheibenAnschluss.MinimalerVerbindungsdurchmesserInMillimeter)
            {
                abweichung += GrundwertWennRohrOderVerbraucherGrößerAlsWandscheibe;
            }

            // Maximum diameters are compared only when both sides give one; a missing value adds
            // nothing.
            if (rohrOderVerbraucherAnschluss.MaximalerVerbindungsdurchmesserInMillimeter != null && wandscheibenAnschluss.MaximalerVerbindungsdurchmesserInMillimeter != null)
            {
                abweichung += (long)Math.Abs(rohrOderVerbraucherAnschluss.MaximalerVerbindungsdurchmesserInMillimeter.Value - wandscheibenAnschluss.MaximalerVerbindungsdurchmesserInMillimeter.Value);
                if (rohrOderVerbraucherAnschluss.MaximalerVerbindungsdurchmesserInMillimeter.Value > wandscheibenAnschluss.MaximalerVerbindungsdurchmesserInMillimeter.Value)
                {
                    abweichung += GrundwertWennRohrOderVerbraucherGrößerAlsWandscheibe;
                }
            }

            // AnschlussForm
            if (!_anschlussKompatibilitätsService.SindAnschlussFormenKompatibel(rohrOderVerbraucherAnschluss.AnschlussFormKennung, wandscheibenAnschluss.AnschlussFormKennung, false))
            {
                abweichung += GrundwertWennAnschlussFormNichtPasst;
            }

            // VerbindungsArt
            if (rohrOderVerbraucherAnschluss.VerbindungsArt != wandscheibenAnschluss.VerbindungsArt) abweichung += GrundwertWennVerbindungsArtNichtPasst;

            if (abweichung > 0) abweichung += GrundwertWennAllgemeinNichtKompatibel;

            return abweichung;
        }

        /// <summary>
        /// Releases the caching block created in the constructor.
        /// </summary>
        public void Dispose()
        {
            _cachingBlock?.Dispose();
        }

        private class FormstückKosten
        {
            public IFormstückMit2Anschlüssen Formstück { get; }

            /// <summary>Ein GewichtsWert der unterschiedliche Formstücke vergleicht.</summary>
            /// <remarks>Kleiner ist besser. Negativ bedeutet Ausschluss.</remarks>
            public long Kosten { get; }

            public int SortierIndex { get; set; }

            /// <summary>
            /// SortierIndex is set after construction, once the final order of the list is known.
            /// </summary>
            public FormstückKosten(IFormstückMit2Anschlüssen formstück, long kosten)
            {
                Formstück = formstück;
                Kosten = kosten;
            }
        }
    }
}
