/*
 * Base class that maps a sheet 2 valve record to the valve interfaces. Name, description and
 * nominal width come from the record. The two connections are built lazily from the record's
 * connection entries 0 and 1. Derived classes supply the Kvs value and the pressure drop and may
 * supply a maximum curve flow and a medium check.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt02.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt02
{
    /// <summary>
    /// Base of the heating valves of VDI 3805 sheet 2: a valve with two through connections.
    /// </summary>
    public abstract class HeizungsArmaturAdapterBase : ProduktAdapter<ArmaturenGrunddaten>, IArmatur, IProduktMitMaximalerBetriebsTemperatur, IProduktMitMaximalemBetriebsDruck, IArmaturMitNennweite
    {
        /// <summary>
        /// Cached connection adapters, created on first access.
        /// </summary>
        private IGeometrieAnschlussDaten _anschluss1;
        private IGeometrieAnschlussDaten _anschluss2;

        protected HeizungsArmaturAdapterBase(DatanormLink datanormLink, ArmaturenGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }

        public override string Produktname => Bauteildaten.Produktname;
        public override string Beschreibung => Bauteildaten.Produktname;
        /// <summary>
        /// Fixed at 2 for every derived valve.
        /// </summary>
        public override int Blattnummer => 2;
        /// <summary>
        /// Null when the record gives no nominal width.
        /// </summary>
        public int? Nennweite => Bauteildaten.Nennweite;

        public abstract KvWert? KvsWert { get; }

        public abstract DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom);

        /// <summary>
        /// The largest flow of the valve's curve; a valve without one has no known limit.
        /// </summary>
        public virtual Volumenstrom MaximalerVolumenstrom =>
            GetMaximalenKennlinienVolumenstrom() ?? throw new MissingDataException(Beschreibung, nameof(MaximalerVolumenstrom));

        /// <summary>
        /// The default null makes MaximalerVolumenstrom throw a MissingDataException unless a
        /// derived class overrides it.
        /// </summary>
        protected virtual Volumenstrom? GetMaximalenKennlinienVolumenstrom() => null;

        /// <summary>
        /// Every medium is accepted unless a derived class narrows this.
        /// </summary>
        public virtual bool IsMediumAllowed(Medium medium) => true;

        /// <summary>
        /// Index 0 is the record's first connection. The adapter is built once and reused on later
        /// reads.
        /// </summary>
        public IGeometrieAnschlussDaten Anschluss1 => _anschluss1 ?? (_anschluss1 = new ArmaturenGeometrieAnschlussDatenAdapter(GetAnschlussDaten(0)));

        public IGeometrieAnschlussDaten Anschluss2 => _anschluss2 ?? (_anschluss2 = new ArmaturenGeometrieAnschlussDatenAdapter(GetAnschlussDaten(1)));

        /// <summary>
        /// The order is always Anschluss1, then Anschluss2, and both are created here if not yet
        /// built.
        /// </summary>
        protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten() => new[] { Anschluss1, Anschluss2 };

        // Sheet 2 gives no limits by medium here.
        public Temperatur? TryGetMaximaleBetriebsTemperatur(Medium medium) => null;

        /// <summary>
        /// Returns null for every medium, like the temperature limit above.
        /// </summary>
        public Druck? TryGetMaximalerBetriebsDruck(Medium medium) => null;
    }
}
