/*
 * Adapts a Blatt 44 apartment station record into an IThermoStation by adding four things to the
 * base water-station adapter: a cold-water outlet, primary heating connections, pressure-loss
 * curves and heat-exchanger parameters. Each curve follows one chain. Operating-point sub-records
 * are filtered from the Grunddaten by type, CreateKennlinie sorts them into flow and pressure-loss
 * pairs, and a KennlinienDruckverlustBerechnungsService wraps that series. Most members compute
 * their value on first access and keep it in a private field. Plate count, maximum heating mass
 * flow and the pump link come from the extension entry whose article number matches the link's
 * ArtikelId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.Common.Physics.WärmetauscherBerechnung.Telviro;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.TrinkwasserErwärmer;
using Talrovel.VDI3805.Blatt44.Records;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.VDIErweiterungen.Model.Blatt44;
using Volumenstrom = Talrovel.Common.Domaintypes.Hydraulik.Volumenstrom;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt44
{
    public class ThermoStationProduktAdapter : WohnungsWasserStationAdapter,
                                               IThermoStation
    {
        /// <summary>
        /// Backing fields for the lazily built members below; a field that stays null makes its
        /// property compute again on the next access.
        /// </summary>
        private IEnumerable<BetriebspunktTrinkwasserDruckverlustKaltKalt> _betriebspunktTrinkwasserDruckverlustKaltKalts;
        private IEnumerable<BetriebspunktTrinkwasserDruckverlustKaltWarm> _betriebspunktTrinkwasserDruckverlustKaltWarms;
        private IEnumerable<BetriebspunktTrinkwasserDruckverlustZirkulationWarm> _betriebspunktTrinkwasserDruckverlustZirkulationWarms;
        private DatanormLink _datanormLinkPwhcPumpe;
        private INennweitenUnabhängigerKennlinienDruckverlust _druckverlustPwcEingangPwcAusgang;
        private INennweitenUnabhängigerKennlinienDruckverlust _druckverlustPwcEingangPwhAusgang;
        private INennweitenUnabhängigerKennlinienDruckverlust _druckverlustPwhcEingangPwhAusgang;
        private DatenReihe<Volumenstrom, DruckVerlust> _kennliniePwcEingangPwcAusgang;
        private DatenReihe<Volumenstrom, DruckVerlust> _kennliniePwcEingangPwhAusgang;
        private DatenReihe<Volumenstrom, DruckVerlust> _kennliniePwhcEingangPwhAusgang;
        private IGeometrieAnschlussDaten _pwcAusgang;
        private INennweitenUnabhängigerKennlinienDruckverlust _druckverlustHeizungPrimaer;
        private IEnumerable<BetriebspunktDruckverlustHeizungPrimaer> _betriebspunktDruckverlustHeizungPrimaer;
        private DatenReihe<Volumenstrom, DruckVerlust> _kennlinieHeizungPrimaer;
        private int? _anzahlPlatten;
        private Massenstrom? _maximalerHeizungsMassenstrom;
        private IGeometrieAnschlussDaten _heizungPrimaerVorlauf;
        private IGeometrieAnschlussDaten _heizungPrimaerRücklauf;

        /// <summary>
        /// Slot 1 is not read by the base class. Slots 4 and 5 equal the base's
        /// VorlaufAnschlussIndex and RücklaufAnschlussIndex, so the primary heating connections
        /// read the same slots as VorlaufAnschluss and RücklaufAnschluss.
        /// </summary>
        private int PwcAusgangsIndex => 1;

        private int HeizungPrimaerVorlaufIndex => 4;

        private int HeizungPrimaerRücklaufIndex => 5;

        /// <summary>
        /// Wrapped in an adapter on first access; the same instance is returned afterwards.
        /// </summary>
        public IGeometrieAnschlussDaten PwcAusgang =>
            _pwcAusgang ?? (_pwcAusgang = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                GetAnschlussDaten(PwcAusgangsIndex)));


        public IGeometrieAnschlussDaten HeizungPrimaerVorlauf =>
            _heizungPrimaerVorlauf ?? (_heizungPrimaerVorlauf = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                GetAnschlussDaten(HeizungPrimaerVorlaufIndex)));


        public IGeometrieAnschlussDaten HeizungPrimaerRücklauf =>
            _heizungPrimaerRücklauf ?? (_heizungPrimaerRücklauf = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                GetAnschlussDaten(HeizungPrimaerRücklaufIndex)));

        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        {
            // Appends three connections to the five from the base, giving eight entries in which
            // slots 4 and 5 each appear twice, as separate adapter objects.
            return base.GetGeometrieAnschlussDaten().Concat(new[] {PwcAusgang,HeizungPrimaerVorlauf,HeizungPrimaerRücklauf});
        }

        public ThermoStationProduktAdapter(DatanormLink datanormLink, WohnungsUebergabeStationGrunddaten bauteildaten, Blatt44ErweiterungsDaten blatt44ErweiterungsDaten, string hersteller) : base(datanormLink, bauteildaten, blatt44ErweiterungsDaten, hersteller)
        {
        }

        /// <summary>
        /// Builds an adapter with an empty link and no Grunddaten, extension data or manufacturer;
        /// members that read those need the other constructor.
        /// </summary>
        public ThermoStationProduktAdapter() : this(DatanormLink.Empty, null, null, null)
        {
        }

        /// <summary>
        /// OfType yields a deferred query, so the cached value is the filter itself and each
        /// enumeration scans SubRecords again.
        /// </summary>
        public IEnumerable<BetriebspunktTrinkwasserDruckverlustKaltKalt> BetriebspunktTrinkwasserDruckverlustKaltKalts =>
            _betriebspunktTrinkwasserDruckverlustKaltKalts ?? (_betriebspunktTrinkwasserDruckverlustKaltKalts = WohnungsstationGrunddaten.SubRecords.OfType<BetriebspunktTrinkwasserDruckverlustKaltKalt>());

        public IEnumerable<BetriebspunktTrinkwasserDruckverlustKaltWarm> BetriebspunktTrinkwasserDruckverlustKaltWarms =>
            _betriebspunktTrinkwasserDruckverlustKaltWarms ?? (_betriebspunktTrinkwasserDruckverlustKaltWarms = WohnungsstationGrunddaten.SubRecords.OfType<BetriebspunktTrinkwasserDruckverlustKaltWarm>());

        public IEnumerable<BetriebspunktTrinkwasserDruckverlustZirkulationWarm> BetriebspunktTrinkwasserDruckverlustZirkulationWarms =>
            _betriebspunktTrinkwasserDruckverlustZirkulationWarms ?? (_betriebspunktTrinkwasserDruckverlustZirkulationWarms = WohnungsstationGrunddaten.SubRecords.OfType<BetriebspunktTrinkwasserDruckverlustZirkulationWarm>());

        public IEnumerable<BetriebspunktDruckverlustHeizungPrimaer> BetriebspunktDruckverlustHeizungPrimaer =>
            _betriebspunktDruckverlustHeizungPrimaer ?? (_betriebspunktDruckverlustHeizungPrimaer = WohnungsstationGrunddaten.SubRecords.OfType<BetriebspunktDruckverlustHeizungPrimaer>());

        /// <summary>
        /// SingleOrDefault gives null when no extension entry matches and throws when several do; a
        /// null result is not cached, so the search repeats on every access.
        /// </summary>
        public DatanormLink DatanormLinkPwhcPumpe =>
            _datanormLinkPwhcPumpe ?? (_datanormLinkPwhcPumpe = Blatt44ErweiterungsDaten.WohnungsstationErweiterungen.SingleOrDefault(e => e.ArtikelNummer == DatanormLink.ArtikelId)?.DatanormLinkPwhcPumpe);

        /// <summary>
        /// The ?? cache only holds non-null values: if the extension entry is missing or has no
        /// plate count, each access calls GetErweiterungDaten again.
        /// </summary>
        public virtual int? AnzahlPlatten =>
            _anzahlPlatten ?? (_anzahlPlatten = GetErweiterungDaten()?.AnzahlPlatten);

        public virtual Massenstrom? MaximalerHeizungsMassenstrom =>
            _maximalerHeizungsMassenstrom ?? (_maximalerHeizungsMassenstrom = GetErweiterungDaten()?.MaximalerHeizungsMassenstrom);

        /// <summary>
        /// Built anew on every access, and the plate count passed in may be null. The coefficient
        /// function switches formula at psi 13000, where both sides nearly meet: 176 ×
        /// 13000^0.44475 ≈ 11885 and 428.66 × 13000^0.351 ≈ 11917.
        /// </summary>
        public WärmetauscherBerechnungNachTelviroParameter WärmetauscherBerechnungNachTelviroParameter =>
            new WärmetauscherBerechnungNachTelviroParameter(
                AnzahlPlatten,
                Fläche.FromM2(0.020564531),
                Wärmeleitfähigkeit.FromWattProMeterUndKelvin(22.5),
                Länge.FromMilliMeter(0.25),
                Fläche.FromM2(0.00388586572129409),
                psi => new Wärmeübertragungskoeffizient(psi < 13000 ? 176 * Math.Pow(psi, 0.44475) : 428.66 * Math.Pow(psi, 0.351)));

        /// <summary>
        /// Each pressure-loss service wraps the matching curve, which is itself built on demand, so
        /// the first access here triggers the sub-record filtering and CreateKennlinie.
        /// </summary>
        public INennweitenUnabhängigerKennlinienDruckverlust DruckverlustPwcEingangPwcAusgang =>
            _druckverlustPwcEingangPwcAusgang ?? (_druckverlustPwcEingangPwcAusgang = new KennlinienDruckverlustBerechnungsService(KennliniePwcEingangPwcAusgang));

        public INennweitenUnabhängigerKennlinienDruckverlust DruckverlustPwcEingangPwhAusgang =>
            _druckverlustPwcEingangPwhAusgang ?? (_druckverlustPwcEingangPwhAusgang = new KennlinienDruckverlustBerechnungsService(KennliniePwcEingangPwhAusgang));

        public INennweitenUnabhängigerKennlinienDruckverlust DruckverlustPwhcEingangPwhAusgang =>
            _druckverlustPwhcEingangPwhAusgang ?? (_druckverlustPwhcEingangPwhAusgang = new KennlinienDruckverlustBerechnungsService(KennliniePwhcEingangPwhAusgang));

        /// <summary>
        /// Uses the primary heating operating points, which CreateKennlinie accepts as
        /// BetriebspunktTrinkwasserDruckverlust.
        /// </summary>
        public INennweitenUnabhängigerKennlinienDruckverlust DruckverlustHeizungPrimaer =>
            _druckverlustHeizungPrimaer ?? (_druckverlustHeizungPrimaer = new KennlinienDruckverlustBerechnungsService(KennlinieHeizung));

        public DatenReihe<Volumenstrom, DruckVerlust> KennliniePwcEingangPwcAusgang => 
            _kennliniePwcEingangPwcAusgang ?? (_kennliniePwcEingangPwcAusgang = CreateKennlinie(BetriebspunktTrinkwasserDruckverlustKaltKalts));

        public DatenReihe<Volumenstrom, DruckVerlust> KennliniePwcEingangPwhAusgang =>
            _kennliniePwcEingangPwhAusgang ?? (_kennliniePwcEingangPwhAusgang = CreateKennlinie(BetriebspunktTrinkwasserDruckverlustKaltWarms));

        public DatenReihe<Volumenstrom, DruckVerlust> KennliniePwhcEingangPwhAusgang =>
            _kennliniePwhcEingangPwhAusgang ?? (_kennliniePwhcEingangPwhAusgang = CreateKennlinie(BetriebspunktTrinkwasserDruckverlustZirkulationWarms));

        public DatenReihe<Volumenstrom, DruckVerlust> KennlinieHeizung =>
            _kennlinieHeizungPrimaer ?? (_kennlinieHeizungPrimaer = CreateKennlinie(BetriebspunktDruckverlustHeizungPrimaer));

        /// <summary>
        /// Reads the Grunddaten value as litres per minute on each access; nothing is cached.
        /// </summary>
        public Volumenstrom MaximaleEntnahme => Volumenstrom.FromLtrProMin(WohnungsstationGrunddaten.MaximaleEntnahmeTrinkwarmwasser);

        private DatenReihe<Volumenstrom, DruckVerlust> CreateKennlinie(IEnumerable<BetriebspunktTrinkwasserDruckverlust> betriebspunkte)
        {
            // Sorting by Massenstrom fixes the curve's x order, so the order of the sub-records in
            // the record does not matter.
            var datenpunkte = betriebspunkte.OrderBy(x => x.Massenstrom).ToArray();

            // Compares each neighbouring pair and throws ArgumentException if a later Massenstrom
            // is smaller; with fewer than two points the loop does not run.
            for (var i = 0; i < datenpunkte.Length - 1; i++)
            {
                if (datenpunkte[i + 1].Massenstrom < datenpunkte[i].Massenstrom)
                {
                    throw new ArgumentException("Datenpunkte müssen aufsteigend sortiert sein.");
                }
            }

            // Massenstrom is read as litres per hour and Druckverlust as hectopascals, e.g. a
            // point with 600 and 50 becomes 600 l/h and 50 hPa; an empty input yields an empty
            // pair array.
            return new DatenReihe<Volumenstrom, DruckVerlust>(datenpunkte.Select(betriebspunkt =>
                new WertePaar<Volumenstrom, DruckVerlust>(
                    Volumenstrom.FromLtrProH(betriebspunkt.Massenstrom),
                    DruckVerlust.FromHPa(betriebspunkt.Druckverlust))).ToArray());
        }
    }
}
