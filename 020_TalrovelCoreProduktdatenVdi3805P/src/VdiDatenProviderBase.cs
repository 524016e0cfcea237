/*
 * Base for VDI 3805 data providers: turns parsed sheet records (Bauteildaten) into IProdukt
 * adapters and decides which article numbers count as valid. A static table keyed by each record's
 * exact runtime type picks the adapter factory. CreateAdapters passes each factory the Datanorm
 * link, the record, the manufacturer name and optional extension data (Vorlaufdaten) for one
 * manufacturer and sheet. Derived classes fetch that data through GetErweiterungsVorlaufdaten. The
 * extension data is read from the repository once into a dictionary keyed by ErweiterungsKey.
 * IsValidArtikel requires a Datanorm number and applies a per-sheet filter where one exists, which
 * here is only sheet 29.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt02;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt1000;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt20;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt32;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt38;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt40;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt43;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt44;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt45;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt02.Records;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.VDI3805.Blatt20.Records;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.VDI3805.Blatt32.Records;
using Talrovel.VDI3805.Blatt38.Records;
using Talrovel.VDI3805.Blatt40;
using Talrovel.VDI3805.Blatt43;
using Talrovel.VDI3805.Blatt44.Records;
using Talrovel.VDI3805.Blatt45.Records;
using Talrovel.VDI3805.Blatt1000.Records;
using Talrovel.VDI3805.Records;
using Talrovel.VDIErweiterungen.Model;
using Talrovel.VDIErweiterungen.Model.Blatt17;
using Talrovel.VDIErweiterungen.Model.Blatt20;
using Talrovel.VDIErweiterungen.Model.Blatt29;
using Talrovel.VDIErweiterungen.Model.Blatt44;
using Talrovel.VDIErweiterungen.Repositories;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider
{
    public class VdiDatenProviderBase
    {
        private readonly IVdiDatenProviderErweiterungsRepository _vdiDatenProviderErweiterungsRepository;
        private readonly IHerstellerRepository _herstellerRepository;
        /// <summary>
        /// Null until AlleErweiterungsDaten is first read; the repository is queried once and the
        /// result is cached.
        /// </summary>
        private Dictionary<ErweiterungsKey, BlattErweiterungsDaten> _erweiterungsDaten;

        public VdiDatenProviderBase(IVdiDatenProviderErweiterungsRepository vdiDatenProviderErweiterungsRepository,
            IHerstellerRepository herstellerRepository)
        {
            _vdiDatenProviderErweiterungsRepository = vdiDatenProviderErweiterungsRepository;
            _herstellerRepository = herstellerRepository;
        }

        protected Dictionary<ErweiterungsKey, BlattErweiterungsDaten> AlleErweiterungsDaten =>
            _erweiterungsDaten ?? (_erweiterungsDaten = CreateAlleErweiterungsdaten());

        /// <summary>
        /// ToDictionary throws ArgumentException if two Vorlaufdaten entries share the same
        /// manufacturer ID and sheet number.
        /// </summary>
        private Dictionary<ErweiterungsKey, BlattErweiterungsDaten> CreateAlleErweiterungsdaten() =>
            _vdiDatenProviderErweiterungsRepository.ErweiterungsVorlaufdaten.ToDictionary(
                vorlaufdaten => new ErweiterungsKey(vorlaufdaten.HerstellerId, vorlaufdaten.BlattNummer),
                vorlaufdaten => vorlaufdaten.Daten);
        
        /// <summary>
        /// Returns null when no extension data exists for that manufacturer and sheet, because
        /// TryGetValue leaves the out value at its default.
        /// </summary>
        protected BlattErweiterungsDaten GetErweiterungsVorlaufdaten(string herstellerId, int blattNummer)
        {
            AlleErweiterungsDaten.TryGetValue(new ErweiterungsKey(herstellerId, blattNummer),
                out BlattErweiterungsDaten daten);
            return daten;
        }

        /// <summary>
        /// The keys are exact runtime types, so a subclass of a registered record type finds no
        /// factory. Several keys are named Produktelementdaten but come from different sheet
        /// namespaces. The Blatt17, 20, 29 and 44 factories receive the extension data via an
        /// as-cast, which yields null if it is of another type. The Dämmung factory receives it
        /// uncast. The Blatt40 and Blatt43 factories get null, and the rest ignore it.
        /// </summary>
        private static readonly Dictionary<Type, Func<DatanormLink, Bauteildaten, BlattErweiterungsDaten, string, IProdukt>>
            AdapterFactoryConstructors =
                new Dictionary<Type,
                    Func<DatanormLink, Bauteildaten, BlattErweiterungsDaten, string, IProdukt>>
                {
                    {
                        typeof(ArmaturenGrunddaten), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new HeizungsArmaturenAdapterFactory().TryCreateAdapter(datanormLink,
                                (ArmaturenGrunddaten) bauteildaten, hersteller)
                    },
                    {
                        typeof(VentilGrunddaten), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new ArmaturenAdapterFactory().CreateAdapter(datanormLink,
                                (VentilGrunddaten) bauteildaten,
                                vorlaufdaten as Blatt17ErweiterungsDaten,
                                hersteller)
                    },
                    {
                        typeof(Kenngrößen), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new TrinkwasserErwärmerAdapterFactory().CreateAdapter(datanormLink,
                                (Kenngrößen) bauteildaten,
                                vorlaufdaten as Blatt20ErweiterungsDaten,
                                hersteller)
                    },
                    {
                        typeof(Produktelemetdaten), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                        {
                            var produktelementDaten = (Produktelemetdaten) bauteildaten;
                            // Produktkennung picks the adapter: 1 gives a pipe and 2 a fitting.
                            // Any other value returns null, which CreateAdapters skips without
                            // error.
                            switch (produktelementDaten.Produktkennung.Value)
                            {
                                case 1:
                                    return RohrAdapterFactory.CreateAdapter(datanormLink,
                                        produktelementDaten, hersteller);
                                case 2:
                                    return FormstückAdapterFactory.CreateAdapter(datanormLink,
                                        produktelementDaten, vorlaufdaten as Blatt29ErweiterungsDaten,
                                        hersteller);
                                default:
                                    return null;
                            }
                        }
                    },
                    {
                        typeof(VerteilerGrunddaten), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new VerteilerAdapterFactory().CreateAdapter(datanormLink, (VerteilerGrunddaten) bauteildaten,
                                hersteller)
                    },
                    {
                        typeof(Produktelementdaten), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new DachAblaufAdapterFactory().CreateAdapter(datanormLink,
                                (Produktelementdaten) bauteildaten, hersteller)
                    },
                    {
                        typeof(DaemmungsGrunddaten), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new DämmungsAdapterFactory().CreateAdapter(datanormLink, (DaemmungsGrunddaten) bauteildaten,
                                vorlaufdaten, hersteller)
                    },
                    {
                        typeof(WohnungsUebergabeStationGrunddaten), (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new WohnungsUebergabestationAdapterFactory().CreateAdapter(datanormLink,
                                (WohnungsUebergabeStationGrunddaten) bauteildaten,
                                vorlaufdaten as Blatt44ErweiterungsDaten,
                                hersteller)
                    },
                    {
                        typeof(VDI3805.Blatt43.Records.Produktelementdaten),
                        (datanormLink, bauteildaten, vorlaufdaten, hersteller) =>
                            new DruckhalteEinrichtungAdapterFactory().CreateAdapter(datanormLink,
                                (VDI3805.Blatt43.Records.Produktelementdaten) bauteildaten,
                                null,
                                hersteller)
                    },
                    {
                        typeof(SanitärobjekteGrunddaten), (datanormLink, bauteildaten , vorlaufdaten, hersteller) =>
                            new SanitärobjekteAdapterFactory().CreateAdapter(datanormLink,
                                (SanitärobjekteGrunddaten) bauteildaten, hersteller)
                    },
                    {
                        typeof(VDI3805.Blatt40.Records.Produktelementdaten),
                        (datanormLink, bauteildaten, vorlaufdaten, hersteller) => 
                                 new AbscheiderAnalgenAdapterFactory().CreateAdapter(datanormLink,
                                        (VDI3805.Blatt40.Records.Produktelementdaten) bauteildaten,
                                        null,
                                        hersteller)
                    }
                };

        /// <summary>
        /// Einsatzbereich indices from sheet 29 that the provider supports. The sheet-29 article
        /// filter below reads them.
        /// </summary>
        public static int[] IndizesUnterstützterEinsatzBereicheBlatt29 { get; } =
           new []
           {1, 2, 3, 4, 5, 6, 7};

        /// <summary>
        /// Keyed by sheet number, and sheets without an entry accept every article that has a
        /// Datanorm number. The sheet-29 filter casts the parent record's Produktelementdaten to
        /// Vdi3805Record and passes if any Einsatzbereiche sub-record has an index in 1–7. Example:
        /// indices 3 and 9 pass, only 8 and 9 fail, and no Einsatzbereiche at all fails.
        /// </summary>
        private static readonly Dictionary<int, Predicate<Artikelnummern>> ArtikelFilters =
            new Dictionary<int, Predicate<Artikelnummern>>
            {
                {
                    29,
                    artikelnummern => ((Vdi3805Record) artikelnummern.ParentRecord.Produktelementdaten)
                        .SubRecords
                        .OfType<Einsatzbereiche>().Any(einsatzBereich =>
                            IndizesUnterstützterEinsatzBereicheBlatt29
                                .Any(index => einsatzBereich.IndexEinsatzbereich.Value == index))
                }
            };

        /// <summary>
        /// All records share the same extension data. Results keep input order, and records whose
        /// factory returns null are dropped. The manufacturer is looked up for every record, and an
        /// unknown ID gives a null name rather than an error.
        /// </summary>
        protected IEnumerable<IProdukt> CreateAdapters(DatanormLink datanormLink, IEnumerable<Bauteildaten> bauteildatens, BlattErweiterungsDaten vorlaufdaten)
        {
            var result = new List<IProdukt>();
            foreach (var bauteildaten in bauteildatens)
            {
                try
                {
                    // An unregistered record type makes the indexer throw KeyNotFoundException,
                    // which is turned into an InvalidOperationException naming the record. A
                    // KeyNotFoundException raised inside a factory ends up with the same message.
                    var produkt = AdapterFactoryConstructors[bauteildaten.GetType()]
                        .Invoke(datanormLink, bauteildaten, vorlaufdaten, _herstellerRepository.TryGetHersteller(datanormLink.HerstellerId)?.Name);
                    if (produkt != null)
                    {
                        result.Add(produkt);
                    }
                }
                catch (KeyNotFoundException)
                {
                    throw new
                        InvalidOperationException(
                            $"Interner Fehler im VDI-Daten-Provider. AdapterFactory zu den Bauteildaten {bauteildaten} konnte nicht betimmt werden.");
                }
            }

            return result;
        }
        
        /// <summary>
        /// Null or empty Datanorm numbers are rejected. The sheet number is taken from the
        /// article's parent record through ProduktHauptgruppeI.
        /// </summary>
        public bool IsValidArtikel(Talrovel.VDI3805.Blatt01.Artikelnummern artikelnummern)
        {
            if (string.IsNullOrEmpty(artikelnummern.DatanormNummer)) return false;
            var blattNummer = artikelnummern.ParentRecord.ProduktHauptgruppeI.ParentRecord.BlattNummer;
            if (!ArtikelFilters.ContainsKey(blattNummer)) return true;
            return ArtikelFilters[blattNummer](artikelnummern);
        }

        /// <summary>
        /// Value key for the extension data: two instances match when manufacturer ID (ordinal,
        /// case-sensitive string comparison) and sheet number are equal. This lets the key built
        /// fresh in GetErweiterungsVorlaufdaten find entries created in
        /// CreateAlleErweiterungsdaten.
        /// </summary>
        protected class ErweiterungsKey
        {
            public ErweiterungsKey(string herstellerId, int blattNummer)
            {
                HerstellerId = herstellerId;
                BlattNummer = blattNummer;
            }

            private string HerstellerId { get; }
            private int BlattNummer { get; }

            #region Equals + GetHashCode

            private bool Equals(ErweiterungsKey other)
            {
                return string.Equals(HerstellerId, other.HerstellerId) && BlattNummer == other.BlattNummer;
            }

            public override bool Equals(object obj)
            {
                if (obj is null) return false;
                if (ReferenceEquals(this, obj)) return true;
                // Comparing GetType keeps an instance of a derived key class from ever equalling a
                // base key.
                return obj.GetType() == GetType() && Equals((ErweiterungsKey) obj);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // unchecked lets the multiplication wrap instead of throwing, and a null ID
                    // hashes as 0. Example: ID hash 1 and sheet 29 give 397 ^ 29 = 400.
                    return ((HerstellerId != null ? HerstellerId.GetHashCode() : 0) * 397) ^ BlattNummer;
                }
            }

            public static bool operator ==(ErweiterungsKey left, ErweiterungsKey right)
            {
                // The static object.Equals handles nulls: two null keys are equal, and one null
                // key is unequal to any instance.
                return Equals(left, right);
            }

            public static bool operator !=(ErweiterungsKey left, ErweiterungsKey right)
            {
                return !Equals(left, right);
            }

            #endregion
        }
    }
}
