/*
 * Checks product sequences against technical product data, article master data and the registered
 * hydraulic component classes, and gathers each problem as a readable message instead of throwing.
 * Each public Validate method takes or loads sequences, walks their items, resolves every
 * DatanormLink through the technical data repository or the material repository, and returns its
 * own new array of messages. A ProduktNotFoundException is caught per item, so one missing article
 * is reported and the run goes on. The tee and cross checks share TryAddVerzweigungsStück. The
 * pressure-loss check builds components through the factory, flattens them with GetEinbauteile and
 * hands each part to the first matching rule in _druckverlustBerechnungsArten.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.BauteilLibrary.Repositories;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile;
using Talrovel.Core.Hydraulic.Extensions;
using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoBox;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Reihenbauteile.DruckRegulierung;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Reihenbauteile.Spülventil;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts;
using Talrovel.Core.Material;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Material.Extensions;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Products;
using Talrovel.Core.Produktdaten.Repository.Services.Validation;
using Talrovel.Material.Articles.Contract;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Dämmstoffe;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.SanitärObjekte;
using Talrovel.Core.Produktdaten.Armaturen;
using static Talrovel.Common.Physics.Fluids.Wasser;

namespace Talrovel.Studio.ProduktFolgenEditor.Services
{
    /// <summary>
    /// All fields are readonly and no method writes shared state, so the Validate methods can be
    /// called in any order and repeatedly; each call starts with an empty message list.
    /// </summary>
    public class ProduktfolgenValidierungsService
    {
        #region Fields

        /// <summary>
        /// Sequence IDs exempt from ValidateTstücke once pipes were found; because the exemption
        /// uses continue, both the largest-DN check and the per-pipe symmetric tee check are
        /// skipped. Matching is exact and case-sensitive, since the set uses the default string
        /// comparer.
        /// </summary>
        private static readonly HashSet<string> RohrFolgenToIgnore = new HashSet<string>
                                                                     {
                                                                         "TW-INLINER_Geberit - Mepla Innen",
                                                                     };

        /// <summary>
        /// Manufacturer IDs compared against DatanormLink.HerstellerId in IsDatanormLinkToIgnore;
        /// links from these manufacturers are not reported by ValidateDatanorm when their article
        /// is missing. The match is ordinal and case-sensitive.
        /// </summary>
        private static readonly HashSet<string> HerstellerIdsToIgnore = new HashSet<string>
                                                                        {
                                                                            "oventrop-intern",
                                                                            "fh-muenster",
                                                                        };

        /// <summary>
        /// Dependencies set once in the constructor and never null-checked; a null service only
        /// shows up as a NullReferenceException in the Validate method that uses it.
        /// </summary>
        private readonly IComponentRepository _bauteilRepository;
        private readonly IUnfilteredProductData _productData;
        private readonly IProductServices _productServices;
        private readonly IMaterialRepository _materialRepository;
        private readonly IProgressIndicator _progressIndicator;
        private readonly IBauteilFactory _bauteilFactory;

        /// <summary>
        /// Rule table for ValidateDruckverlustBerechnung: each key tests a built-in part, and the
        /// value gets that part, the outer component, the message list, the sequence and the
        /// sequence item. The caller takes the first entry whose predicate matches while
        /// enumerating, so narrower tests must come before broader ones. Because the last predicate
        /// returns true for everything, First always finds an entry.
        /// </summary>
        private readonly Dictionary
            <Predicate<RohrnetzBauteil>, Action<RohrnetzBauteil, RohrnetzBauteil, IList<string>, IProduktfolge, IProduktfolgeItem>> _druckverlustBerechnungsArten =
            new Dictionary
                <Predicate<RohrnetzBauteil>, Action<RohrnetzBauteil, RohrnetzBauteil, IList<string>, IProduktfolge,
                    IProduktfolgeItem>>
                {
                    {
                        einbauteil => einbauteil is IEinzelVerbraucher,
                        (einbauteil, bauteil, messages, produktfolge, artikel) =>
                            {
                                // Branches on the outer component, not on the part. Each explicit
                                // cast of einbauteil.Produkt below is the actual check: a product
                                // of another type throws InvalidCastException, which the caller
                                // reports with the sequence and link. A null product passes an
                                // explicit cast without throwing.
                                if (bauteil is DruckMinderer)
                                {
                                    // A pressure reducer's product must implement IDruckminderer.
                                    var armatur = (IDruckminderer)einbauteil.Produkt;
                                    return;
                                }

                                // A pressure booster is accepted without any product cast.
                                if (bauteil is DruckErhöhungsAnlage)
                                {
                                    return;
                                }

                                // A flush valve's product must have a nominal-diameter-dependent
                                // pressure loss.
                                if (bauteil is EntnahmeSpülventil)
                                {
                                    var armatur = (IArmaturMitNennweitenAbhängigenDruckverlust)einbauteil.Produkt;
                                    return;
                                }

                                // Termination components are accepted without any product cast.
                                if (bauteil is TerminierungsBauteil)
                                {
                                    return;
                                }

                                // Every other single consumer must carry an IEntnahmeArmatur
                                // product.
                                var armatur2 = (IEntnahmeArmatur)einbauteil.Produkt;
                                return;
                            }
                    },
                    {
                        einbauteil => einbauteil is IApparateDruckverlust,
                        (einbauteil, bauteil, messages, produktfolge, artikel) =>
                            {
                                // Apparatus pressure-loss parts stop here, so the later
                                // IEinzelWiderstand and nominal-diameter entries never see them.
                                return;
                            }
                    },
                    {
                        einbauteil => einbauteil is VerzweigungsSegment,
                        (einbauteil, bauteil, messages, produktfolge, artikel) =>
                            {
                                ((VerzweigungsSegment)einbauteil).BerechneDruckverlust(Fluid,
                                    Volumenstrom.FromLtrProMin(1), Temperatur.FromGradC(20),
                                    Durchmesser.FromMilliMeter(20),
                                    EinzelwiderstandsKurzzeichen.TD);
                                // The call above computes the branch segment's pressure loss once
                                // with fixed sample inputs: water from the static import, 1 l/min,
                                // 20 °C, 20 mm and the TD code. The result is discarded; only an
                                // exception matters, and the caller reports it.
                                return;
                            }
                    },
                    {
                        einbauteil => einbauteil is RegulierVentil,
                        (einbauteil, bauteil, messages, produktfolge, artikel) =>
                            {
                                // Sits above the IEinzelWiderstand entry, so a regulating valve
                                // ends here whatever other interfaces it implements.
                                return;
                            }
                    },
                    {
                        einbauteil => einbauteil is IEinzelWiderstand,
                        (einbauteil, bauteil, messages, produktfolge, artikel) =>
                            {
                                ((IEinzelWiderstand)einbauteil).BerechneDruckverlust(Fluid,
                                    Volumenstrom.FromLtrProMin(1), Temperatur.FromGradC(20),
                                    Durchmesser.FromMilliMeter(15), Fließrichtung.InVorwärtsRichtung);
                                // The call above runs the single-resistance calculation with 1
                                // l/min, 20 °C, 15 mm and forward flow; the caller reports an
                                // exception if one is thrown, and the value is ignored.
                                return;
                            }
                    },
                    {
                        einbauteil => einbauteil is IBauteilMitNennweitenAbhängigerDruckverlustBerechnung,
                        (einbauteil, bauteil, messages, produktfolge, artikel) =>
                            {
                                // Reached only by parts that matched none of the entries above. It
                                // always records a message, because a part of this kind is
                                // expected to be broken down into built-in parts that carry the
                                // calculation.
                                messages.Add(
                                    $"Produktfolge '{produktfolge.Id}-{produktfolge.Name}': Druckverlustberechnung des Bauteils {bauteil.DisplayName}, Datanormlink '{artikel.DatanormLink}' fehlerhaft. Bauteil implementiert IBauteilMitNennweitenAbhängigerDruckverlustBerechnung. Einbauteile mit Druckverlustberechnung fehlen");
                                return;
                            }
                    },
                    {
                        einbauteil => true,
                        (einbauteil, bauteil, file, produktfolge, artikel) =>
                            {
                                // Catch-all: a part that matched nothing above is accepted without
                                // a message.
                                return;
                            }
                    },
                };

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Only stores the services; lookups happen later, inside the Validate methods.
        /// </summary>
        public ProduktfolgenValidierungsService(IComponentRepository bauteilRepository,
                                                IUnfilteredProductData productData,
                                                IProductServices productServices,
                                                IMaterialRepository materialRepository,
                                                IProgressIndicator progressIndicator, IBauteilFactory bauteilFactory)
        {
            this._bauteilRepository = bauteilRepository;
            this._productData = productData;
            this._productServices = productServices;
            this._materialRepository = materialRepository;
            this._progressIndicator = progressIndicator;
            this._bauteilFactory = bauteilFactory;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// For every ordered pair of sequences, including a sequence paired with itself and both
        /// A–B and B–A, each pipe of the first is paired with each pipe of the second that has a
        /// similar nominal diameter. The adapter service then looks for a connection from the first
        /// pipe's outlet to the second's inlet. Cost grows with the square of both the sequence
        /// count and the item count.
        /// </summary>
        public string[] ValidateAdapterCreation(IEnumerable<IProduktfolge> rohrfolgen)
        {
            var messages = new List<string>();

            // Materialises the input once, because the nested loop below enumerates it again for
            // every outer sequence.
            rohrfolgen = rohrfolgen.ToArray();

            foreach (var rohrFolge in rohrfolgen)
            {
                // IndexOf > 0 only skips IDs where "inliner" appears after the first character;
                // "TW-INLINER" gives 3 and is skipped, while an ID starting with "inliner" gives 0
                // and is checked.
                if (rohrFolge.Id.IndexOf("inliner", StringComparison.InvariantCultureIgnoreCase) > 0)
                {
                    // Überspringe Inliner-Folgen
                    continue;
                }

                foreach (var andereRohrFolge in rohrfolgen)
                {
                    if (andereRohrFolge.Id.IndexOf("inliner", StringComparison.InvariantCultureIgnoreCase) > 0)
                    {
                        // Überspringe Inliner-Folgen
                        continue;
                    }

                    // Distinct links of both sequences; this limits the adapter search to articles
                    // that appear in either sequence.
                    var allDatanormLinks = rohrFolge.Produkte.Select(p => p.DatanormLink)
                                                    .Concat(andereRohrFolge.Produkte.Select(p => p.DatanormLink))
                                                    .Distinct()
                                                    .ToArray();

                    foreach (var produktFolgeItem in rohrFolge.Produkte)
                    {
                        try
                        {
                            // Products that are not pipes become null through the as-cast and are
                            // skipped. A missing article throws and ends this item's inner loop
                            // through the outer catch.
                            var rohr1 = this._productData.TechnischeDatenRepository.GetProdukt<IProdukt>(
                                produktFolgeItem.DatanormLink) as IRohr;

                            if (rohr1 == null)
                            {
                                continue;
                            }

                            // The inner try handles a missing article on the second side, so the
                            // loop moves on to the next item of the other sequence.
                            foreach (var andereProduktFolgeItem in andereRohrFolge.Produkte.ToArray())
                            {
                                try
                                {
                                    var rohr2 =
                                        this._productData.TechnischeDatenRepository.GetProdukt<IProdukt>(
                                            andereProduktFolgeItem.DatanormLink) as IRohr;

                                    if (rohr2 == null)
                                    {
                                        continue;
                                    }

                                    // Pairs are checked only when the DN ratio lies between 5/7
                                    // and 7/5 (about 0.714 to 1.4). For example, DN 20 against DN
                                    // 25 gives 0.8 and is checked, while DN 15 against DN 25 gives
                                    // 0.6 and is skipped. The cast makes the division floating
                                    // point, so DN 0 on the second side gives infinity and is
                                    // skipped.
                                    var diff = (double)rohr1.Nennweite / rohr2.Nennweite;
                                    if (diff < 5.0 / 7 || diff > 7.0 / 5)
                                    {
                                        continue;
                                    }

                                    // The progress message is visible only while the adapter
                                    // search runs; disposing the using result closes it.
                                    using (
                                        this._progressIndicator.Show(
                                            $"Adapterkombination für '{rohr1.Ausgang}' auf '{rohr2.Eingang}' bilden."))
                                    {
                                        var adapters =
                                            this._productServices.AdapterErmittlungsService.GetAdapters(
                                                rohr1.Ausgang, rohr2.Eingang, allDatanormLinks, true, true);

                                        // Failure is reported through the result's Exception
                                        // instead of a throw. Only that is checked here; the
                                        // adapters found are not inspected.
                                        if (adapters.Exception != null)
                                        {
                                            messages.Add(
                                                $"Rohrfolgen '{rohrFolge.Id}-{rohrFolge.Name} -- {andereRohrFolge.Id}-{andereRohrFolge.Name}': Fehler bei Adapterermittlung für '{rohr1.Ausgang}' auf '{rohr2.Eingang}'");
                                        }
                                    }
                                }
                                catch (ProduktNotFoundException)
                                {
                                    messages.Add(
                                        $"Rohrfolgen '{rohrFolge.Id}-{rohrFolge.Name} -- {andereRohrFolge.Id}-{andereRohrFolge.Name}': Artikel '{andereProduktFolgeItem.DatanormLink}' nicht gefunden");
                                }
                            }
                        }
                        catch (ProduktNotFoundException)
                        {
                            // Reached when the first pipe's article is missing; the message names
                            // both sequences, because the lookup is repeated for every partner
                            // sequence.
                            messages.Add(
                                $"Rohrfolgen '{rohrFolge.Id}-{rohrFolge.Name} -- {andereRohrFolge.Id}-{andereRohrFolge.Name}': Artikel '{produktFolgeItem.DatanormLink}' nicht gefunden");
                        }
                    }
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// For each sequence, items are split into pipes and tee fittings. Two checks follow: at
        /// least one tee must have all three connections at least as large as the largest pipe DN,
        /// and every pipe needs a symmetric tee with matching diameters and compatible connections.
        /// </summary>
        public string[] ValidateTstücke(IEnumerable<IProduktfolge> rohrfolgen)
        {
            var messages = new List<string>();

            foreach (var rohrFolge in rohrfolgen)
            {
                var rohre = new List<IRohr>();
                var formstücke = new List<ITformStück>();

                foreach (var produktFolgeItem in rohrFolge.Produkte)
                {
                    var vorhanden = false;
                    // vorhanden is set only after the item resolves as a pipe, so an item is tried
                    // as a tee only when it could not be read as a pipe.
                    try
                    {
                        var rohr1 = this._productData.TechnischeDatenRepository.GetProdukt<IRohr>(
                            produktFolgeItem.DatanormLink);

                        rohre.Add(rohr1);
                        vorhanden = true;
                    }
                    catch (ProduktNotFoundException)
                    {
                        // Ignorieren, in nächster Überprüfung gibt es dann eine Fehlermeldung, falls das Produkt nicht existiert.
                    }

                    if (!vorhanden)
                    {
                        // Versuche erst: Gibt es in der Folge T-Stück-Verzweigungsstücke?
                        this.TryAddVerzweigungsStück(rohrFolge, produktFolgeItem, formstücke, messages, typ =>
                            typ == VerzweigungsBauteilTyp.Tstück);
                    }
                }

                // A sequence with no resolvable pipes gets the "without pipes" message even if its
                // ID is on the ignore list, because the ignore check only runs inside this branch.
                if (rohre.Any())
                {
                    if (RohrFolgenToIgnore.Contains(rohrFolge.Id))
                    {
                        continue;
                    }

                    // Example: pipes of DN 16, 20 and 32 give 32, so a tee is needed whose branch,
                    // inlet and outlet minimal diameters are all at least 32.
                    var größteRohrDn = rohre.Max(rohr => rohr.Nennweite);

                    if (!formstücke.Any(t =>
                        t.VerzweigungAnschlussAbzweig.MinimalerVerbindungsdurchmesserInMillimeter >= größteRohrDn &&
                        t.VerzweigungAnschlussTdVon.MinimalerVerbindungsdurchmesserInMillimeter >= größteRohrDn &&
                        t.VerzweigungAnschlussTdNach.MinimalerVerbindungsdurchmesserInMillimeter >= größteRohrDn))
                    {
                        messages.Add(
                            $"Rohrfolge '{rohrFolge.Id}-{rohrFolge.Name}': Fehler bei T-Stück-Prüfung. Größte gefundene Rohr-DN ist '{größteRohrDn}'. Es gibt kein T-Stück, bei dem alle Anschlüsse mindestens diese Nennweite haben.");
                    }
                }
                else
                {
                    messages.Add($"Rohrfolge '{rohrFolge.Id}-{rohrFolge.Name}': Rohrfolge ohne Rohre gefunden.");
                }

                // Prüfe jetzt, ob zu jedem Rohr ein passendes T-Stück vorhanden ist
                foreach (var rohr in rohre)
                {
                    var rohrDn = rohr.Nennweite;
                    var rohrVerbindungsart = rohr.Anschluss1.VerbindungsArt;

                    // The double.Epsilon comparison means exact equality in practice. A DN 20 pipe
                    // needs a tee with exactly 20 mm on all three connections, and each connection
                    // must be compatible with the pipe's Anschluss1; the pipe's other connection
                    // is not checked.
                    if (!formstücke.Any(tformStück =>
                        Math.Abs(tformStück.VerzweigungAnschlussAbzweig.MinimalerVerbindungsdurchmesserInMillimeter -
                                 rohrDn) < double.Epsilon &&
                        Math.Abs(tformStück.VerzweigungAnschlussTdVon.MinimalerVerbindungsdurchmesserInMillimeter -
                                 rohrDn) < double.Epsilon &&
                        Math.Abs(tformStück.VerzweigungAnschlussTdNach.MinimalerVerbindungsdurchmesserInMillimeter -
                                 rohrDn) < double.Epsilon &&
                        this._productServices.AnschlussKompatibilitätsService.IsCompatibleTo(rohr.Anschluss1,
                            tformStück.VerzweigungAnschlussAbzweig, true, true) &&
                        this._productServices.AnschlussKompatibilitätsService.IsCompatibleTo(rohr.Anschluss1,
                            tformStück.VerzweigungAnschlussTdVon, true, true) &&
                        this._productServices.AnschlussKompatibilitätsService.IsCompatibleTo(rohr.Anschluss1,
                            tformStück.VerzweigungAnschlussTdNach, true, true)))
                    {
                        messages.Add($"Rohrfolge '{rohrFolge.Id}-{rohrFolge.Name}': Fehler bei T-Stück-Prüfung. Symmetrisches T-Stück " +
                                 $"zum Rohr '{rohr.Beschreibung}' mit dem Anschluss '{rohr.Anschluss1}' fehlt.");
                    }
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Collects cross pieces per sequence through the shared helper. All messages come from
        /// that helper: missing Datanorm articles and disagreement about the inner radius.
        /// </summary>
        public string[] ValidateKreuzstücke(IEnumerable<IProduktfolge> rohrfolgen)
        {
            var messages = new List<string>();

            foreach (var rohrFolge in rohrfolgen)
            {
                var kreuzstücke = new List<IKreuzFormStück>();

                foreach (var produktFolgeItem in rohrFolge.Produkte)
                {
                    this.TryAddVerzweigungsStück(rohrFolge, produktFolgeItem, kreuzstücke, messages, typ => typ == VerzweigungsBauteilTyp.Kreuzstück);
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Resolves the item as TFormstück; if the repository throws ProduktNotFoundException, the
        /// item is silently ignored. A matching branch type is added to the list and checked
        /// against the article texts. If the long text or either short text contains "mit
        /// innenradius" (compared after ToLower) while HatAbzweigInnenradius is false, a message is
        /// added. A null text counts as no match through ?? false.
        /// </summary>
        private void TryAddVerzweigungsStück<TFormstück>(IProduktfolge produktfolge, IProduktfolgeItem produktfolgeItem, List<TFormstück> formstücke, List<string> result, Func<VerzweigungsBauteilTyp, bool> isMatchingBauteilTyp) where TFormstück : IVerzweigungsStück
        {
            try
            {
                var tFStück = this._productData.TechnischeDatenRepository.GetProdukt<TFormstück>(produktfolgeItem.DatanormLink);
                // The type filter lets one helper serve both tees and crosses.
                if (isMatchingBauteilTyp(tFStück.VerzweigungsBauteilTyp))
                {
                    formstücke.Add(tFStück);

                    var article = this._materialRepository.TryGetArticle(produktfolgeItem.DatanormLink.ToArticleLink());
                    if (article != null)
                    {
                        if (((article.LongText?.ToLower().Contains("mit innenradius") ?? false)
                             || (article.ShortText1?.ToLower().Contains("mit innenradius") ?? false)
                             || (article.ShortText2?.ToLower().Contains("mit innenradius") ?? false))
                            && !tFStück.HatAbzweigInnenradius)
                        {
                            result.Add(
                                $"Rohrfolge '{produktfolge.Id}-{produktfolge.Name}', '{produktfolgeItem.DatanormLink}': " +
                                $"{article.ShortText1} {article.ShortText2}: " +
                                $"Fehler: Laut Datanorm-Beschreibung hat das Verzweigungsbauteil einen Innenradius, aber das zugehörige Flag in den VDI-Daten ist nicht gesetzt.");
                        }
                    }
                    else
                    {
                        // Added only for a matching branch piece whose technical data exists but
                        // whose Datanorm article is missing.
                        result.Add($"Rohrfolge '{produktfolge.Id}-{produktfolge.Name}', '{produktfolgeItem.DatanormLink}': Fehler bei Verzweigungsbauteil-Prüfung: Datanorm-Artikel nicht gefunden.");
                    }
                }
            }
            catch (ProduktNotFoundException)
            {
                // Ignorieren, in nächster Überprüfung gibt es dann eine Fehlermeldung, falls das Produkt nicht existiert.
            }
        }

        /// <summary>
        /// True when the article link is in the shared special-link list or the manufacturer is in
        /// HerstellerIdsToIgnore.
        /// </summary>
        public static bool IsDatanormLinkToIgnore(DatanormLink datanormLink)
        {
           return Talrovel.Core.Material.SpecialArticleLinks.ArticleLinksToIgnore.Contains(datanormLink.ToArticleLink()) || HerstellerIdsToIgnore.Contains(datanormLink.HerstellerId);
        }

        /// <summary>
        /// Every item must have an article in the material repository unless its link is ignored. A
        /// link used in several sequences is reported once per sequence.
        /// </summary>
        public string[] ValidateDatanorm(IEnumerable<IProduktfolge> produktfolgen)
        {
            var messages = new List<string>();

            foreach (var folge in produktfolgen)
            {
                foreach (var produktFolgeItem in folge.Produkte)
                {
                    var article = this._materialRepository.TryGetArticle(produktFolgeItem.DatanormLink.ToArticleLink());
                    // Thanks to short-circuit evaluation, the ignore lookup runs only for links
                    // whose article is missing.
                    if (article == null && !IsDatanormLinkToIgnore(produktFolgeItem.DatanormLink))
                    {
                        messages.Add(
                            $"Produktfolge '{folge.Id}-{folge.Name}': Artikel mit dem Datanormlink '{produktFolgeItem.DatanormLink}' existiert nicht");
                    }
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Only sequences whose ID is exactly "VENTILEINSATZ" (case-sensitive) are checked; each
        /// must contain exactly one item, so an empty one is reported as well.
        /// </summary>
        public string[] ValidateVentilEinsatzProduktfolgen(IEnumerable<IProduktfolge> produktfolgen)
        {
            var messages = new List<string>();

            foreach (var folge in produktfolgen.Where(pf => pf.Id == "VENTILEINSATZ"))
            {
                if (folge.Produkte.Count() != 1)
                {
                    messages.Add(
                        $"Produktfolge '{folge.Id}-{folge.Name}': Für Ventileinsatz-Produktfolgen muss genau ein Artikel angegeben werden. Angegeben sind: {folge.Produkte.Count()}");
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Loads every product behind each item's link and passes it to VdiValidationService with a
        /// context prefix of category, sequence and type name; the ignore dictionary is passed
        /// through unchanged. Any exception for an item becomes one message with its text, and the
        /// loop continues.
        /// </summary>
        public string[] ValidateVdi(IEnumerable<IProduktfolge> produktfolgen,
                                    IDictionary<string, string[]> articleLinksWithPropertiesToIgnore)
        {
            var messages = new List<string>();

            foreach (var folge in produktfolgen)
            {
                foreach (var produktFolgeItem in folge.Produkte)
                {
                    try
                    {
                        var produkte =
                            this._productData.TechnischeDatenRepository.GetProdukte<IProdukt>(new[] { produktFolgeItem
                                                                                                  .DatanormLink });
                        foreach (var produkt in produkte)
                        {
                            VdiValidationService.ValidateProperties($"Kategorie '{produkt.Blattnummer}', Produktfolge '{folge.Id}-{folge.Name}': {produkt.GetType().Name}", produkt.DatanormLink, produkt, messages, articleLinksWithPropertiesToIgnore);
                        }
                    }
                    catch (Exception e)
                    {
                        messages.Add(
                            $"Produktfolge '{folge.Id}-{folge.Name}', Artikel '{produktFolgeItem.DatanormLink}': {e.Message}");
                    }
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// Checks the drinking-water groups "TW-INLINER" and "TW-INLINER_HÜLLROHR". The first must
        /// hold exactly one sequence with exactly one pipe, and the second must hold at least one
        /// sequence, each containing a pipe. The early returns skip the remaining checks once a
        /// group count is wrong.
        /// </summary>
        public string[] ValidateInlinerRohrfolgen()
        {
            var messages = new List<string>();

            var gewerkId = TrinkwasserGewerk.Gewerk.Id;
            var rohrfolgen =
                this._productData.GewerksProduktfolgenGruppenRepository.GetProduktfolgenGruppe("TW-INLINER", gewerkId)
                    .Produktfolgen.ToArray();

            if (rohrfolgen.Length != 1)
            {
                messages.Add(
                    $"Es muss genau EINE Rohrfolge für das Inlinerinnenrohr definiert sein. Gefunden wurden {rohrfolgen.Length}");
                return messages.ToArray();
            }

            // Count calls TryGetProdukt for every item, so each missing article adds its own
            // message and counts as a non-pipe.
            if (
                rohrfolgen[0].Produkte.Count(
                    p =>
                        this.TryGetProdukt(rohrfolgen[0], p.DatanormLink, messages) is
                            IRohr) !=
                1)
            {
                // The number shown is the sequence's total item count, including items that are
                // not pipes.
                messages.Add(
                    $"Es muss genau EIN Inlinerinnenrohr definiert sein. Gefunden wurden {rohrfolgen[0].Produkte.Count}");
            }

            var hüllrohrFolgen =
                this._productData.GewerksProduktfolgenGruppenRepository
                    .GetProduktfolgenGruppe("TW-INLINER_HÜLLROHR", gewerkId).Produktfolgen.ToArray();

            if (!hüllrohrFolgen.Any())
            {
                messages.Add($"Es fehlen Rohrfolgen für das Inliner-Hüllrohr.");
                return messages.ToArray();
            }

            foreach (var rohrFolge in hüllrohrFolgen)
            {
                // Any stops at the first pipe, so items after it are not looked up, and missing
                // articles among them produce no message.
                if (
                    !rohrFolge.Produkte.Any(
                        p =>
                            this.TryGetProdukt(rohrFolge, p.DatanormLink, messages) is
                                IRohr))
                {
                    // The sequence appears through its ToString result, not through its ID and
                    // name as in the other messages.
                    messages.Add($"Die Rohrfolge {rohrFolge} enthält kein Rohr");
                }
            }

            return messages.ToArray();
        }

        /// <summary>
        /// For each symbol in the component repository and each registered component class of the
        /// same kind, the method loads the group named by symbol ID and trade. It reports duplicate
        /// IDs, then builds a component for every item, attaches the product, flattens the
        /// component into built-in parts and runs the matching rule for each part. Errors are
        /// caught per item, and separately per group.
        /// </summary>
        public string[] ValidateDruckverlustBerechnung()
        {
            // Runs before the factory is asked for its registered classes.
            this.LadeBauteilKlassenAssemblies();

            var messages = new List<string>();

            foreach (var symbol in this._bauteilRepository.Components)
            {
                // The registry is queried again for each symbol and filtered by ComponentKind; a
                // symbol with no matching class produces no message.
                var registrierteBauteilKlassenFürSymbol =
                    this._bauteilFactory.GetRegisteredBauteilKlassen(null).Where(b =>
                        b.ComponentKind == symbol.ComponentKind);

                foreach (var bauteilKlasse in registrierteBauteilKlassenFürSymbol)
                {
                    // The trade enum's name is the key used for the group lookup and in every
                    // message.
                    var gewerkName = bauteilKlasse.Trade.ToString();
                    try
                    {
                        var produktfolgengruppe =
                            this._productData.GewerksProduktfolgenGruppenRepository.GetProduktfolgenGruppe(
                                symbol.Id.ToString(), gewerkName);

                        var produktfolgen = produktfolgengruppe.Produktfolgen.ToArray();

                        // Prüfen auf doppelte IDs in der gleichen Folgengruppe
                        foreach (var duplicateGroup in produktfolgen.GroupBy(pf => pf.Id).Where(kv => kv.Count() > 1))
                        {
                            // Example: IDs A, B, A give one message for 'A'; both duplicates are
                            // still validated below.
                            messages.Add(
                                $"Doppelte Produktfolgen-ID '{duplicateGroup.Key}' in Bauteil '{symbol.Id}' von Gewerk {gewerkName}.");
                        }

                        foreach (var produktFolge in produktfolgen)
                        {
                            foreach (var artikel in produktFolge.Produkte)
                            {
                                // Declared outside the try so the catch can name it; if the
                                // factory throws, it is null and the message shows an empty name.
                                RohrnetzBauteil bauteil = null;
                                try
                                {
                                    // Bauteil nach Symbol und Gewerk ermitteln
                                    bauteil = this._bauteilFactory.CreateBauteil(symbol.Id.ToString(),
                                        symbol.Name, "dummy", null, gewerkName);

                                    var bm = bauteil as IBauteilMitProdukt;
                                    // Components that carry a product ask for their own product
                                    // type; all others resolve to plain IProdukt. Resolving with
                                    // the wrong type throws, and the catch below reports it.
                                    var procuktType = bm != null ? bm.GetProduktType() : typeof(IProdukt);
                                    var produkt = this._productData.TechnischeDatenRepository.GetProdukt(artikel.DatanormLink, procuktType);

                                    // Überspringe Artikel für Dämmungen (Einzelwiderstände), diese werden gar nicht im System verwendet.
                                    if (produkt is IRohrDämmung)
                                    {
                                        continue;
                                    }

                                    // Überspringe Artikel für Sanitärobjekte (Installationen), diese sind zu aufwändig, um diese in der Artikelliste auf die auf sie zutreffende Klasse aufzulisten.
                                    if (produkt is ISanitärObjekt)
                                    {
                                        continue;
                                    }

                                    // Falls ein Formstück verbaut ist, entspricht die gerichtete Strömung immer der gewählten Strömung
                                    if (produkt is IFormstück)
                                    {
                                        // A fitting replaces the factory component with a reducer
                                        // that has no neighbours, wrapping the product as IAdapter
                                        // in a directed adapter.
                                        bauteil = new Reduzierstück(new IRohrnetzBauteil[0],
                                            new GerichteterAdapter(produkt as IAdapter, false));
                                    }

                                    // Wird eine einfaches Rohrsegment ausgewertet, soll der nachfolgende Schritt übersprungen werden, um den Hydraulikfehler zu vermeiden, dass immer ein Druckverlust anliegt.
                                    if (bauteil is PipeSegment && produkt is IRohr)
                                    {
                                        continue;
                                    }

                                    if (bauteil is IBauteilMitProdukt bauteilMitProdukt)
                                    {
                                        // Sets the product from the repository by link, so the
                                        // built-in parts below see a real product when their rule
                                        // casts it.
                                        bauteilMitProdukt.SetProduktMitProduktErmittlungsAttribut(this._productData.TechnischeDatenRepository, artikel.DatanormLink);
                                    }

                                    if (bauteil is ThermoBox box)
                                    {
                                        // Both fixed device counts are set to 1 before the box is
                                        // flattened into its built-in parts.
                                        box.Merkmale.FestgelegteAnzahlGeräteSpitzenlast = 1;
                                        box.Merkmale.FestgelegteAnzahlGeräteZirkulation = 1;
                                    }

                                    // Einbauteile mit Variabilität finden, die zu testende Methode aufrufen und damit deren Existenz testen.
                                    var einzelbauteile = this.GetEinbauteile(bauteil);
                                    // An exception in any rule stops the remaining parts of this
                                    // item and is reported once by the catch below.
                                    foreach (var einbauteil in einzelbauteile)
                                    {
                                        var methodRegel =
                                            this._druckverlustBerechnungsArten
                                                .First(d => d.Key(einbauteil)).Value;
                                        methodRegel(einbauteil, bauteil, messages,
                                            produktFolge, artikel);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Uses the null-conditional operator because the component or
                                    // item may not exist when the failure happened.
                                    messages.Add(
                                        $"Produktfolge '{produktFolge.Id}-{produktFolge.Name}': Fehler bei der Druckverlustberechnung des Bauteils '{bauteil?.DisplayName} ({symbol.Id})', Datanormlink '{artikel?.DatanormLink}'. Exception: {ex.Message}");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches failures of the group lookup and of the grouping steps; failures
                        // inside item processing are already caught above. Every trade and kind
                        // combination without a group therefore adds a message here.
                        messages.Add(
                            $"Fehler beim Zugriff auf Produktfolgengruppe '{symbol.Id}' von Gewerk '{gewerkName}': {ex.Message}");
                        // Falsche/Keine Produktfolgengruppe gefunden -> Das ist anzunehmen, da wir alle Trades und ComponentKinds nacheinander einfach mit einer try-catch-Schleife aufrufen.
                    }
                }
            }

            return messages.ToArray();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The instances are created and dropped at once; only the type references matter.
        /// </summary>
        private void LadeBauteilKlassenAssemblies()
        {
            // Lade Assemblies, um sicherzustellen, dass alle Bauteilklassen-Assemblies geladen sind, damit
            // diese gefunden werden können (OutOfScope geladene Assemblies werden von .NET aus dem Speicher entladen)
            new AbsperrVentil();
            new Rückflussverhinderer();
            new HeizKörper();
            new AnbindungsKanal();
        }

        /// <summary>
        /// Returns the product or null. A missing article records a message naming the sequence;
        /// other exceptions pass to the caller.
        /// </summary>
        private IProdukt TryGetProdukt(IProduktfolge produktfolge, DatanormLink datanormLink, List<string> messages)
        {
            try
            {
                return this._productData.TechnischeDatenRepository.GetProdukt<IProdukt>(datanormLink);
            }
            catch (ProduktNotFoundException)
            {
                messages.Add(
                    $"Produktfolge '{produktfolge.Id}-{produktfolge.Name}': Artikel '{datanormLink}' nicht gefunden");
                return null;
            }
        }

        /// <summary>
        /// Recursively flattens built-in parts depth-first in their list order; for example, a
        /// complex component with [valve, series[a, b]] yields [valve, a, b]. A component without
        /// built-in parts yields an empty array, so nothing is dispatched for it. The complex check
        /// comes first if a type matches both.
        /// </summary>
        private RohrnetzBauteil[] GetEinbauteile(RohrnetzBauteil bauteil)
        {
            if (bauteil is KomplexesBauteil komplexesBauteil)
            {
                return komplexesBauteil.Einbauteile.SelectMany(this.GetEinbauteile).ToArray();
            }

            if (bauteil is ReihenBauteil reihenBauteil)
            {
                return reihenBauteil.Einbauteile.SelectMany(this.GetEinbauteile).ToArray();
            }

            return new[] { bauteil };
        }

        #endregion
    }
}
