/*
 * Maps a Blatt 44 apartment station record onto IWohnungsWasserStation and serves as the abstract
 * base for the station adapters. It keeps the Grunddaten and extension data passed to the
 * constructor and exposes five connections read from fixed slots of the connection data, each
 * wrapped once and then cached. It answers maximum pressure and temperature per medium from the
 * Grunddaten, returning null where the value or the medium case is absent. Derived adapters extend
 * the connection list through GetGeometrieAnschlussDaten and look up their extension entry with
 * GetErweiterungDaten.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.TrinkwasserErwärmer;
using Talrovel.VDI3805.Blatt44.Records;
using Talrovel.VDIErweiterungen.Model.Blatt44;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt44
{
    public abstract class WohnungsWasserStationAdapter : ProduktAdapter<WohnungsUebergabeStationGrunddaten>,
                                                         IWohnungsWasserStation
    {
        protected readonly WohnungsUebergabeStationGrunddaten WohnungsstationGrunddaten;
        protected readonly Blatt44ErweiterungsDaten Blatt44ErweiterungsDaten;

        private IGeometrieAnschlussDaten _pwcEingang;
        private IGeometrieAnschlussDaten _pwhAusgang;
        private IGeometrieAnschlussDaten _pwhcEingang;
        private IGeometrieAnschlussDaten _vorlaufAnschluss;
        private IGeometrieAnschlussDaten _rücklaufAnschluss;

        public override string Produktname => Bauteildaten.Produktname;

        /// <summary>
        /// The description repeats the product name.
        /// </summary>
        public override string Beschreibung => Bauteildaten.Produktname;

        public override int Blattnummer => 44;

        /// <summary>
        /// Drinking-water media, including cold water and the presence marker, read the
        /// drinking-water side limit; heating media read the heating side limit. Both are given in
        /// bar, e.g. a stored 10 becomes Druck.FromBar(10), and any other medium or a missing value
        /// gives null.
        /// </summary>
        public Druck? TryGetMaximalerBetriebsDruck(Medium medium)
        {
            switch (medium)
            {
                case Medium.Trinkwasser:
                case Medium.Kaltwasser:
                case Medium.Warmwasser8060:
                case Medium.nurfürVorhandenseinUnterscheidung:
                    return Bauteildaten.MaximalerBetriebsüberdruckTrinkwasserseitig == null
                               ? (Druck?) null
                               : Druck.FromBar(Bauteildaten.MaximalerBetriebsüberdruckTrinkwasserseitig.Value);
                case Medium.HeizungswasserVorlauf:
                case Medium.HeizungswasserRücklauf:
                    return Bauteildaten.MaximalerBetriebsüberdruckHeizungsseitig == null
                               ? (Druck?)null
                               : Druck.FromBar(Bauteildaten.MaximalerBetriebsüberdruckHeizungsseitig.Value);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Unlike the pressure lookup, Kaltwasser and nurfürVorhandenseinUnterscheidung fall to
        /// default and give null; Trinkwasser and Warmwasser8060 use the maximum settable hot
        /// drinking-water temperature in °C.
        /// </summary>
        public Temperatur? TryGetMaximaleBetriebsTemperatur(Medium medium)
        {
            switch (medium)
            {
                case Medium.Trinkwasser:
                case Medium.Warmwasser8060:
                    return Bauteildaten.MaximalEinstellbareTrinkwarmwassertemperatur == null
                        ? (Temperatur?) null
                        : Temperatur.FromGradC(Bauteildaten.MaximalEinstellbareTrinkwarmwassertemperatur.Value);
                case Medium.HeizungswasserVorlauf:
                case Medium.HeizungswasserRücklauf:
                    return Bauteildaten.MaximaleBetriebstemperaturHeizungsseitig == null
                        ? (Temperatur?)null
                        : Temperatur.FromGradC(Bauteildaten.MaximaleBetriebstemperaturHeizungsseitig.Value);
                default:
                    return null;
            }
        }

        protected WohnungsWasserStationAdapter(DatanormLink datanormLink,
                                               WohnungsUebergabeStationGrunddaten bauteildaten,
                                               Blatt44ErweiterungsDaten blatt44ErweiterungsDaten,
                                               string hersteller) : base(datanormLink, bauteildaten, hersteller)
        {
            // Kept here under these names as well as passed to the base, so derived adapters can
            // read the Grunddaten and extension data directly.
            WohnungsstationGrunddaten = bauteildaten;
            Blatt44ErweiterungsDaten = blatt44ErweiterungsDaten;
        }

        /// <summary>
        /// Slot 1 is skipped here; ThermoStationProduktAdapter reads it as PwcAusgang.
        /// </summary>
        protected int PwcEingangsIndex => 0;

        protected int PwhAusgangsIndex => 2;

        protected int PwhcEingangsIndex => 3;

        protected int VorlaufAnschlussIndex => 4;

        protected int RücklaufAnschlussIndex => 5;

        /// <summary>
        /// Each connection is wrapped in an adapter on first access, and the same instance is
        /// returned afterwards.
        /// </summary>
        public IGeometrieAnschlussDaten PwcEingang =>
                    _pwcEingang ?? (_pwcEingang = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                        GetAnschlussDaten(PwcEingangsIndex)));

        public IGeometrieAnschlussDaten PwhAusgang =>
            _pwhAusgang ?? (_pwhAusgang = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                GetAnschlussDaten(PwhAusgangsIndex)));

        public IGeometrieAnschlussDaten PwhcEingang =>
            _pwhcEingang ?? (_pwhcEingang = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                GetAnschlussDaten(PwhcEingangsIndex)));

        public IGeometrieAnschlussDaten VorlaufAnschluss =>
            _vorlaufAnschluss ?? (_vorlaufAnschluss = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                GetAnschlussDaten(VorlaufAnschlussIndex)));

        public IGeometrieAnschlussDaten RücklaufAnschluss =>
            _rücklaufAnschluss ?? (_rücklaufAnschluss = new TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(
                                GetAnschlussDaten(RücklaufAnschlussIndex)));

        /// <summary>
        /// Returns the five connections in slot order 0, 2, 3, 4, 5; overriding classes can append
        /// to this list.
        /// </summary>
        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        {
            return new[]
            {
                PwcEingang,
                PwhAusgang,
                PwhcEingang,
                VorlaufAnschluss,
                RücklaufAnschluss,
            };
        }

        /// <summary>
        /// Matches the extension entry by ArtikelNummer against the link's ArtikelId; returns null
        /// when none matches and throws InvalidOperationException when several do.
        /// </summary>
        protected WohnungsstationErweiterung GetErweiterungDaten()
        {
            return Blatt44ErweiterungsDaten.WohnungsstationErweiterungen.SingleOrDefault(e => e.ArtikelNummer == DatanormLink.ArtikelId);
        }
    }
}
