/*
 * Builds the labeling categories from two sources: component classes registered with the factory,
 * and each Gewerk's valid pairs of medium and section type. The category array is built on the
 * first read of BeschriftungsKategorien and reused after that. The registration infos and the
 * section-pair query are also cached on first access. Component categories come first, sorted by
 * BeschriftungId, then the section categories, also sorted by BeschriftungId.
 * IstBeschriftungsTypIdGültigInGewerk searches this cached list.
 */
namespace Talrovel.Beschriftung.Neu.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Talrovel.Beschriftung.Neu.Model.Types;
    using Talrovel.Common.Domaintypes.Hydraulik;
    using Talrovel.Common.Utilities;
    using Talrovel.Core.BauteilLibrary.Attributes;
    using Talrovel.Core.BauteilLibrary.Repositories;
    using Talrovel.Core.Hydraulic.Services;
    using Talrovel.Core.Hydraulic.Services.GewerkModel;
    using Talrovel.Core.Hydraulic.Teilstrecken;

    public class BeschriftungsKategorienProvider : IBeschriftungsKategorienProvider
    {
        /// <summary>
        /// Gewerk ids matched by GewerkExtensions.GetTeilstreckenEnumTyp. The Trinkwasser id is
        /// also the fallback Gewerk for component categories whose attribute names no Gewerk.
        /// </summary>
        public const string TrinkwasserGewerkId = "Trinkwasser";

        public const string HeizungsGewerkId = "Heizung";

        public const string AbwasserGewerkId = "Abwasser";

        /// <summary>
        /// HauptKategorie shared by every section category.
        /// </summary>
        public const string TeilstreckenKategorie = "Teilstrecken";

        private readonly IBauteilFactory _bauteilFactory;

        private BauteilKlassenInfo[] _bauteilRegistrationInfos;

        /// <summary>
        /// Holds the deferred LINQ query, not its results, so each enumeration runs the query
        /// again.
        /// </summary>
        private IEnumerable<Tuple<Medium, TeilstreckenTyp>> _beschriftungsTeilstreckenTypen;

        private BeschriftungsKategorie[] _beschriftungsKategorien;

        /// <summary>
        /// The first read calls the virtual ErmittleBeschriftungsKategorien and stores its array;
        /// later reads return that same array.
        /// </summary>
        public IEnumerable<BeschriftungsKategorie> BeschriftungsKategorien => _beschriftungsKategorien
            ?? (_beschriftungsKategorien = ErmittleBeschriftungsKategorien().ToArray());

        public BeschriftungsKategorienProvider(IBauteilFactory bauteilFactory)
        {
            this._bauteilFactory = bauteilFactory;
        }

        public bool IstBeschriftungsTypIdGültigInGewerk(string beschriftungsTypId, string gewerkId)
        {
            // True only when one category matches both ids. The first call triggers building the
            // categories.
            return BeschriftungsKategorien.Any(k => k.BeschriftungId == beschriftungsTypId && k.GewerkId == gewerkId);
        }

        public IEnumerable<BauteilKlassenInfo> BauteilRegistrationInfos
        {
            get
            {
                if (_bauteilRegistrationInfos == null)
                {
                    _bauteilRegistrationInfos = _bauteilFactory.GetRegisteredBauteilKlassen().ToArray();
                }

                return _bauteilRegistrationInfos;
            }
        }

        private IEnumerable<Tuple<Medium, TeilstreckenTyp>> BeschriftungsTeilstreckenTypen
        {
            get
            {
                if (_beschriftungsTeilstreckenTypen == null)
                {
                    // For each Gewerk, pairs its media with the values of its section enum.
                    // GetTeilstreckenEnumTyp throws for any Gewerk id other than the three
                    // constants.
                    _beschriftungsTeilstreckenTypen = Gewerk.Gewerke
                        .SelectMany(g => ErzeugeBeschriftungsTeilstreckenTypen(
                            g.Medien, Enum.GetValues(g.GetTeilstreckenEnumTyp())));
                }

                return _beschriftungsTeilstreckenTypen;
            }
        }

        /// <summary>
        /// Forms the cross product of media and enum values and converts each value with
        /// TeilstreckenTyp.FromEnumValue. It keeps only the pairs the validator accepts. For
        /// example, 2 media and 3 enum values give at most 6 tuples.
        /// </summary>
        private IEnumerable<Tuple<Medium, TeilstreckenTyp>> ErzeugeBeschriftungsTeilstreckenTypen(
            IEnumerable<Medium> supportedMedia,
            Array teilstreckenTypen)
        {
            return
                from medium in supportedMedia.Cast<Medium>()
                from enumValue in teilstreckenTypen.Cast<object>()
                select new
                {
                    medium,
                    enumValue
                }
                into a
                select
                    new
                    {
                        a.medium,
                        teilstreckenTyp = TeilstreckenTyp.FromEnumValue((Enum)a.enumValue)
                    }
                    into a
                    where TeilstreckenTypMediumValidator.IsValidTeilstreckenTyp(a.teilstreckenTyp, a.medium)
                    select Tuple.Create(a.medium, a.teilstreckenTyp);
        }

        public virtual IEnumerable<BeschriftungsKategorie> ErmittleBeschriftungsKategorien()
        {
            var beschriftungsKategorien = new List<BeschriftungsKategorie>();

            // Duplicates are skipped inside TryAdd, so registration order decides which type
            // supplies a category for a shared id.
            foreach (var registrationInfo in BauteilRegistrationInfos)
            {
                TryAddVerbraucherOderArmaturBeschriftungsKategorie(registrationInfo, beschriftungsKategorien);
            }

            var teilstreckenKategorien = new List<BeschriftungsKategorie>();
            // ToArray runs the deferred pair query once for this loop.
            foreach (var tuple in BeschriftungsTeilstreckenTypen.ToArray())
            {
                AddTeilstreckenBeschriftungsKategorie(tuple.Item1, tuple.Item2, teilstreckenKategorien);
            }

            return beschriftungsKategorien
                .OrderBy(bk => bk.BeschriftungId)
                .Concat(teilstreckenKategorien.OrderBy(bk => bk.BeschriftungId))
                .ToArray();
        }

        private void TryAddVerbraucherOderArmaturBeschriftungsKategorie(
            BauteilKlassenInfo registrationInfo, List<BeschriftungsKategorie> beschriftungsKategorien)
        {
            var beschriftungsId = BauteilRegistrationAttribute.GetBeschriftungsTyp(registrationInfo.BauteilType);

            // An id already present is skipped; the first registration wins.
            if (beschriftungsKategorien.Any(c => c.BeschriftungId == beschriftungsId))
            {
                return;
            }

            // First throws InvalidOperationException if the type carries no
            // BauteilRegistrationAttribute.
            var attr = registrationInfo
                .BauteilType
                .GetCustomAttributes()
                .OfType<BauteilRegistrationAttribute>()
                .First();

            // BeschriftungsId is a list of tokens separated by semicolons. Null yields an empty
            // array, which matches neither branch below, so no category is added.
            var categories = attr.BeschriftungsId?.Split(';') ?? new string[0];

            // Picks the first Gewerk, in Gewerk.Gewerke order, whose Id is one of the tokens.
            // Otherwise it uses Trinkwasser. For example, "Verbraucher;A;Heizung" gives GewerkId
            // "Heizung" if such a Gewerk exists.
            var gewerkId = Gewerk.Gewerke.FirstOrDefault(g => categories.Contains(g.Id))?.Id
                          ?? TrinkwasserGewerkId;

            // Verbraucher is checked before Armatur, and types with neither token get no category.
            // SubKategorie is the first other token, which could be a Gewerk id if that id comes
            // first. A lone "Verbraucher" token makes First throw.
            if (categories.Contains("Verbraucher"))
            {
                beschriftungsKategorien.Add(new BeschriftungsKategorie
                {
                    HauptKategorie = "Verbraucher",
                    SubKategorie = categories.First(c => c != "Verbraucher"),
                    BeschriftungId = beschriftungsId,
                    BeschriftungsObjektTyp = registrationInfo.BauteilType,
                    GewerkId = gewerkId
                });
            }
            else if (categories.Contains("Armatur"))
            {
                // The stored HauptKategorie is "Armaturen", although the token checked is
                // "Armatur".
                beschriftungsKategorien.Add(new BeschriftungsKategorie
                {
                    HauptKategorie = "Armaturen",
                    SubKategorie = categories.First(c => c != "Armatur"),
                    BeschriftungId = beschriftungsId,
                    BeschriftungsObjektTyp = registrationInfo.BauteilType,
                    GewerkId = gewerkId
                });
            }
        }

        private void AddTeilstreckenBeschriftungsKategorie(
            Medium medium,
            TeilstreckenTyp teilstreckenTyp,
            List<BeschriftungsKategorie> beschriftungsKategorien)
        {
            var beschriftungsId = Teilstrecke.GetBeschriftungsTyp(medium, teilstreckenTyp);

            // Single throws unless exactly one Gewerk lists the medium, so every medium must
            // belong to one Gewerk only.
            var gewerk = Gewerk.Gewerke.Single(g => g.Medien.Contains(medium));
            // SubKategorie is the medium's description and SubSubKategorie the section type's
            // string form. The object type is always Teilstrecke.
            beschriftungsKategorien.Add(new BeschriftungsKategorie
                                            {
                                                BeschriftungId = beschriftungsId,
                                                HauptKategorie = TeilstreckenKategorie,
                                                SubKategorie = medium.GetDescription(),
                                                SubSubKategorie = teilstreckenTyp.ToString(),
                                                BeschriftungsObjektTyp = typeof(Teilstrecke),
                                                GewerkId = gewerk.Id
                                            });
        }
    }
}
