#region Using Directives

using System;
using System.Linq;
using Talrovel.Common.Collections;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.Repositories;
using Talrovel.Core.Produktdaten.RohreFormstücke;

#endregion

namespace Talrovel.Core.Produktdaten.Repository.Services.FormstückErmittlung;

/// <summary>
/// Dieser Dienst ermittelt zu zwei gegebenen Rohren und zwei gegebenen Abzweisprodukten und einer
/// gegebenen Liste von verfügbaren Bauteilen das am aller besten passende Bauteil.
/// </summary>
public class VerzweigungsBauteilBauteilProduktErmittlungsService : IVerzweigungsBauteilProduktErmittlungsService, IDisposable
{
    /// <summary>
    /// Wenn ein Verzweigungsstück ungültig ist, so gibt es vier mögliche Bewertungen, diese beachten
    /// evtl. Durchmesser-Unterschiede etc. Da das Verzweigungsstück jedoch ungültig ist, muss die Bewertung
    /// so gemacht werden, dass auf jeden Fall das ungültige Verzweigungsstück nicht ausgewählt wird.
    /// </summary>
    public const long GrundwertWennVerzweigungsStückUngültig = 1000000000;

    /// <summary>
    /// Wenn der Durchmesser der Rohre (DN) größer ist als der Durchmesser des Verzweigungsstücks (DN).
    /// </summary>
    public const long GrundwertWennRohrGrößerAlsTstückBzwKreuzstück = 1000000000;

    /// <summary>
    /// Wenn der Durchmesser der Rohre (DN) größer ist als der Durchmesser des Verzweigungsstücks (DN).
    /// </summary>
    public const long GrundwertWennRohrGrößerAlsDose = 10000000;

    /// <summary>
    /// Wenn der Anschluss allgemein nicht zu der Verzweigung passt.
    /// </summary>
    public const long GrundwertWennAllgemeinNichtKompatibel = 100000000;

    /// <summary>
    /// Wenn die Verbindungsart nicht zu der Verzweigung passt.
    /// </summary>
    public const long GrundwertWennVerbindungsArtNichtPasst = 10000000;

    /// <summary>
    /// Wenn die Verbindungsarten nicht zu der Verzweigung passen.
    /// </summary>
    public const long GrundwertWennVerbindungsArtenNichtPassen = 10000000;

    /// <summary>
    /// Wenn die Anschlussform nicht zu der Verzweigung passt.
    /// </summary>
    public const long GrundwertWennAnschlussFormNichtPasst = 1000000;

    /// <summary>
    /// Wenn der Innenradius der Verzweigung wichtiger ist als der passende Abzweig.
    /// </summary>
    public const long GrundwertWennInnenradiusWichtigerAlsMatchenderAbzweig = 101000000;

    /// <summary>
    /// Faktoren für die Möglichkeiten die große von der kleinen Nennweite zu unterscheiden.
    /// </summary>
    public const long FaktorFürRohrGröße = 1000L;

    /// <summary>
    /// Wenn der passende Abzweig wichtiger ist als Innenradius.
    /// </summary>
    public const long GrundwertWennInnenradiusUnwichtigerAlsMatchenderAbzweig = 1;

    private readonly ITechnischeDatenRepository _technischeDatenRepository;
    private readonly IAnschlussKompatibilitätsService _anschlussKompatibilitätsService;
    private readonly Cache<string, IVerzweigungsProdukt> _verzweigungsProdukteCache = new Cache<string, IVerzweigungsProdukt>();
    private readonly IDisposable? _cachingBlock = null;

    /// <summary>
    /// Initialisiert eine Instanz der <see cref="VerzweigungsBauteilBauteilProduktErmittlungsService"/> Klasse.
    /// </summary>
    public VerzweigungsBauteilBauteilProduktErmittlungsService()
    {
        // The caching block is opened for the lifetime of the service and is closed in Dispose.
        // The parameterless constructor leaves the repository and compatibility service unset.
        _cachingBlock = _verzweigungsProdukteCache.CreateCachingBlock();
    }

    /// <summary>
    /// Initialisiert eine Instanz der <see cref="VerzweigungsBauteilBauteilProduktErmittlungsService"/> Klasse.
    /// </summary>
    /// <param name="technischeDatenRepository">Ein TechnischeDatenRepository</param>
    /// <param name="anschlussKompatibilitätsService">Service, um zu prüfen, ab zwei Anschluss-Formkennungen kompatibel sind.</param>
    public VerzweigungsBauteilBauteilProduktErmittlungsService(ITechnischeDatenRepository technischeDatenRepository, IAnschlussKompatibilitätsService anschlussKompatibilitätsService) : this()
    {
        _technischeDatenRepository = technischeDatenRepository;
        _anschlussKompatibilitätsService = anschlussKompatibilitätsService;
    }

    /// <summary>
    /// Ermittelt zu zwei gegebenen Rohren und zwei gegebenen Abzweisprodukten und einer
    /// gegebenen Liste von verfügbaren Bauteilen das am aller besten passende Bauteil.
    /// </summary>
    /// <param name="verzweigungsBauteilTyp">Art der Verzweigung.</param>
    /// <param name="rohr1">Das erste Rohr, an dem die Verzweigung angeschlossen werden soll.</param>
    /// <param name="rohr2">Das zweite Rohr, an dem die Verzweigung angeschlossen werden soll.</param>
    /// <param name="rohrAbzweig1">Das erste Rohr, an dem der Abzweig angeschlossen werden soll.</param>
    /// <param name="rohrAbzweig2">Das zweite Rohr, an dem der Abzweig angeschlossen werden soll (nur bei Kreuzstück verwendet)</param>
    /// <param name="availableFormstücke">Die Datanormlinks der Formstücke, aus denen ausgewählt werden soll.</param>
    /// <param name="abzweigsWinkel">Der zwischen den Abzweigen aufgespannte Winkel</param>
    /// <param name="mitInnenRadiusWichtigerAlsMatchenderAbzweig">Abzweig ist immer durchgehend (nur bei Kreuzstück verwendet)</param>
    /// <param name="durchgangMussGenauMatchen">Flag, ob die Durchgänge der Rohre genau zu der Verzeigung passen müssen.</param>
    /// <param name="minimalerAbzweigDurchmesserInMillimeter">Der gewünschte minimale Durchmesser des Abbzweigs.</param>
    /// <returns>Das am besten passende Verzweigungsprodukt.</returns>
    public TVerzweigungsProdukt GetProdukt<TVerzweigungsProdukt>(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IGeometrieAnschlussDaten rohr1, IGeometrieAnschlussDaten rohr2, IGeometrieAnschlussDaten rohrAbzweig1, IGeometrieAnschlussDaten rohrAbzweig2, System.Collections.Generic.IEnumerable<DatanormLink> availableFormstücke, Winkel? abzweigsWinkel = null, bool? mitInnenRadiusWichtigerAlsMatchenderAbzweig = null, bool? durchgangMussGenauMatchen = null, double? minimalerAbzweigDurchmesserInMillimeter = null) where TVerzweigungsProdukt : IVerzweigungsProdukt
    {
        // The sequence is read once into an array so the cache key and the cached computation both
        // see the same list of candidates, even if the caller passes a lazily evaluated sequence.
        DatanormLink[] availableFormstückeArray = availableFormstücke.ToArray();
        string key = CreateVerzweigungKey(verzweigungsBauteilTyp, rohr1, rohr2, rohrAbzweig1, rohrAbzweig2, availableFormstückeArray, abzweigsWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, durchgangMussGenauMatchen, minimalerAbzweigDurchmesserInMillimeter);

        // The cache holds IVerzweigungsProdukt values, so a hit is cast to the requested type. Two
        // calls with the same key but a different TVerzweigungsProdukt share one cached entry.
        return (TVerzweigungsProdukt)_verzweigungsProdukteCache.GetValue(key, () => BestimmeVerzweigungsProdukt(verzweigungsBauteilTyp, rohr1, rohr2, rohrAbzweig1, rohrAbzweig2, availableFormstückeArray, abzweigsWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, durchgangMussGenauMatchen, minimalerAbzweigDurchmesserInMillimeter));
    }

    private string CreateVerzweigungKey(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IGeometrieAnschlussDaten rohr1, IGeometrieAnschlussDaten rohr2, IGeometrieAnschlussDaten rohrAbzweig1, IGeometrieAnschlussDaten rohrAbzweig2, System.Collections.Generic.IEnumerable<DatanormLink> availableFormstücke, Winkel? abzweigsWinkel, bool? mitInnenRadiusWichtigerAlsMatchenderAbzweig, bool? durchgangMussGenauMatchen, double? minimalerAbzweigDurchmesserInMillimeter)
    {
        // The key contains every input that affects the result. Two requests that produce the same
        // string are treated as the same request and get the same cached product.
        string result = $"{verzweigungsBauteilTyp},{CreateKey(rohr1)},{CreateKey(rohr2)},{CreateKey(rohrAbzweig1)},";
        // The second branch is only added when present, so a tee request with no second branch
        // gets a key without that segment.
        if (rohrAbzweig2 != null)
        {
            result += $"{CreateKey(rohrAbzweig2)},";
        }
        // The angle and the minimum branch diameter are formatted with one decimal place, so
        // values that differ by less than the rounding share a key. The product links are joined
        // in the order given, so the same set in a different order gives a different key.
        result += $"{abzweigsWinkel?.InGrad:F1},{mitInnenRadiusWichtigerAlsMatchenderAbzweig},{durchgangMussGenauMatchen},{string.Join(",", availableFormstücke)},{minimalerAbzweigDurchmesserInMillimeter:F1}";

        return result;
    }

    private string CreateKey(IGeometrieAnschlussDaten daten)
    {
        // Diameters are formatted with two decimal places. Pipes whose diameters differ only below
        // that precision produce the same key.
        return $"{daten.DnString};{daten.AnschlussFormKennung};{daten.AnschlussFunktion};{daten.VerbindungsArt};" +
        $"{daten.VerbindungsDurchmesserAngabe};{daten.MinimalerVerbindungsdurchmesserInMillimeter:F2};" +
        $"{daten.MaximalerVerbindungsdurchmesserInMillimeter:F2};{daten.IsArmaturenAnschluss}";
    }

    private IVerzweigungsProdukt BestimmeVerzweigungsProdukt(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IGeometrieAnschlussDaten rohr1, IGeometrieAnschlussDaten rohr2, IGeometrieAnschlussDaten rohrAbzweig1, IGeometrieAnschlussDaten rohrAbzweig2, System.Collections.Generic.IEnumerable<DatanormLink> availableFormstücke, Winkel? abzweigsWinkel, bool? mitInnenRadiusWichtigerAlsMatchenderAbzweig, bool? durchgangMussGenauMatchen, double? minimalerAbzweigDurchmesserInMillimeter)
    {
        // Only products that implement IVerzweigungsStück are kept. Any other product data
        // returned for the links is ignored.
        IVerzweigungsStück[] technischeDatenFormstücke = _technischeDatenRepository.GetFormstücke(availableFormstücke).OfType<IVerzweigungsStück>().ToArray();
        return GetAmBestenPassendesVerzweigungsstück(verzweigungsBauteilTyp, technischeDatenFormstücke, rohr1, rohr2, rohrAbzweig1, rohrAbzweig2, abzweigsWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, durchgangMussGenauMatchen, minimalerAbzweigDurchmesserInMillimeter);
    }

    /// <summary>
    /// Ermittelt das am besten passende Verzweigungsstück zu den gegebenen Rohren und verfügbaren Verzweigungsstücken.
    /// </summary>
    /// <param name="rohr1">Das erste Rohr, an dem die Verzweigung angeschlossen werden soll.</param>
    /// <param name="rohr2">Das zweite Rohr, an dem die Verzweigung angeschlossen werden soll.</param>
    /// <param name="rohrAbzweig1">Das erste Rohr, an dem der Abzweig angeschlossen werden soll.</param>
    /// <param name="verfügbareVerzweigungsstücke">Die verfügbaren Verzweigungsstücke, aus denen das am besten passende TStück/Kreuzstück ausgewählt werden soll.</param>
    /// <param name="rohrAbzweig2">Das zweite Rohr, an dem der Abzweig angeschlossen werden soll (nur bei Kreuzstück verwendet)</param>
    /// <param name="durchgangMussGenauMatchen">Flag, ob die Durchgänge der Rohre genau zu der Verzeigung passen müssen</param>
    /// <param name="minimalerAbzweigDurchmesserInMillimeter">Der gewünschte minimale Durchmesser des Abbzweigs.</param>
    /// <returns>Das am besten passende Verzweigungsstück.</returns>
    public VerzweigungsProdukt GetAmBestenPassendesVerzweigungsstück(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IVerzweigungsStück[] verfügbareVerzweigungsstücke, IGeometrieAnschlussDaten rohr1, IGeometrieAnschlussDaten rohr2, IGeometrieAnschlussDaten rohrAbzweig1, IGeometrieAnschlussDaten? rohrAbzweig2 = null, Winkel? abzweigsWinkel = null, bool? mitInnenRadiusWichtigerAlsMatchenderAbzweig = null, bool? durchgangMussGenauMatchen = false, double? minimalerAbzweigDurchmesserInMillimeter = null)
    {
        VerzweigungsProdukt? besteTreffergenauigkeit = null;
        long besteTreffergenauigkeitsZahl = 0;
        // Candidates of the wrong type, or with a branch smaller than the requested minimum, are
        // filtered out before scoring. If nothing is left, the method falls through to the error
        // result.
        foreach (IVerzweigungsStück formstückdaten in verfügbareVerzweigungsstücke.Where(formstückdaten => IsValid(verzweigungsBauteilTyp, formstückdaten, minimalerAbzweigDurchmesserInMillimeter)).ToArray())
        {
            VerzweigungsProdukt ergebnis = ErzeugeFormstückErmittlungsErgebnisMitAbweichungsgrad(verzweigungsBauteilTyp, formstückdaten, rohr1, rohr2, rohrAbzweig1, rohrAbzweig2, abzweigsWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, durchgangMussGenauMatchen, out long abweichungsGrad);

            // Wenn der Durchmesser an den Rohren der gleiche war, muss man nicht mehr weitersuchen, da
            // es nicht besser werden kann.
            if (abweichungsGrad == 0)
            {
                // A score of 0 means every connection matches exactly. The first such candidate is
                // returned, so the list order decides between several perfect fits.
                return ergebnis;
            }

            // A strict less-than keeps the earlier candidate when scores are equal.
            if (besteTreffergenauigkeit == null || abweichungsGrad < besteTreffergenauigkeitsZahl)
            {
                besteTreffergenauigkeit = ergebnis;
                besteTreffergenauigkeitsZahl = abweichungsGrad;
            }
        }

        // Any score at or above GrundwertWennVerzweigungsStückUngültig contains at least one
        // invalid penalty. Such a best candidate is rejected rather than returned.
        if (besteTreffergenauigkeit != null && besteTreffergenauigkeitsZahl < GrundwertWennVerzweigungsStückUngültig)
        {
            return besteTreffergenauigkeit;
        }

        VerzweigungsProdukt ungültigeVerbindung;
        // When no fitting part is found, an empty product of the requested shape is returned with
        // the exception set on it. No exception is thrown.
        ungültigeVerbindung = CreateVerzweigungsProdukt(verzweigungsBauteilTyp);
        ungültigeVerbindung.Exception = new InvalidProductDataException(DitaText.KeinPassendesFormstueckGefunden());
        return ungültigeVerbindung;
    }

    /// <summary>
    /// Testet, ob das Verzweigungsstück ungültig ist.
    /// </summary>
    /// <param name="formstückdaten">Das zu überprüfende Formstück.</param>
    /// <returns><c>true</c>, wenn das Formstück gültig ist, andernfalls <c>false</c>.</returns>
    public virtual bool IsValid(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IVerzweigungsStück formstückdaten, double? minimalerAbzweigDurchmesserInMillimeter)
    {
        // The requested type must match the part type. The one exception is that a branch-only
        // request also accepts a tee.
        bool isValid = verzweigungsBauteilTyp == formstückdaten.VerzweigungsBauteilTyp
            // Ein Tstück kann auch nur als Abzweig geschnitten werden.
            || (verzweigungsBauteilTyp == VerzweigungsBauteilTyp.NurAbzweig
                && formstückdaten.VerzweigungsBauteilTyp == VerzweigungsBauteilTyp.Tstück);

        // A part whose branch minimum diameter is below the requested minimum is excluded entirely
        // instead of being scored.
        if (isValid && minimalerAbzweigDurchmesserInMillimeter.HasValue && formstückdaten.VerzweigungAnschlussAbzweig.MinimalerVerbindungsdurchmesserInMillimeter < minimalerAbzweigDurchmesserInMillimeter)
        {
            return false;
        }

        return isValid;
    }

    private VerzweigungsProdukt ErzeugeFormstückErmittlungsErgebnisMitAbweichungsgrad(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IVerzweigungsStück zuGewichtendesVerzweigungsStück, IGeometrieAnschlussDaten rohr1, IGeometrieAnschlussDaten rohr2, IGeometrieAnschlussDaten rohrAbzweig1, IGeometrieAnschlussDaten rohrAbzweig2, Winkel? abzweigsWinkel, bool? mitInnenRadiusWichtigerAlsMatchenderAbzweig, bool? durchgangMussGenauMatchen, out long abweichungsGrad)
    {
        // Swapping socket and spigot forms is only permitted when the run must match exactly.
        bool erlaubeVertauscheMuffeNippeAnAbzweig = durchgangMussGenauMatchen == true;
        long abweichungsgradAbzweig1 = BerechneAbzweigAbweichungsgrad(rohrAbzweig1, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussAbzweig, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig, abzweigsWinkel, zuGewichtendesVerzweigungsStück.AbzweigWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, zuGewichtendesVerzweigungsStück.HatAbzweigInnenradius);

        bool vertauscheAbzweig1Abzweig2 = false;
        if (verzweigungsBauteilTyp == VerzweigungsBauteilTyp.Kreuzstück)
        {
            IKreuzFormStück kreuzstück = (IKreuzFormStück)zuGewichtendesVerzweigungsStück;

            // For a cross, both branches are scored, and their sum becomes the branch score.
            long abweichungsgradAbzweig2 = BerechneAbzweigAbweichungsgrad(rohrAbzweig2, kreuzstück.VerzweigungAnschlussAbzweig2, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig, abzweigsWinkel, kreuzstück.AbzweigWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, kreuzstück.HatAbzweigInnenradius);
            abweichungsgradAbzweig1 += abweichungsgradAbzweig2;

            // The crosswise assignment, pipe branch 1 to part branch 2 and vice versa, is also
            // scored. It is used only if it is strictly better, and that is recorded so the
            // product's connections are swapped to match.
            long abzweigAbweichungsgradSchräg1 = BerechneAbzweigAbweichungsgrad(rohrAbzweig1, kreuzstück.VerzweigungAnschlussAbzweig2, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig, abzweigsWinkel, kreuzstück.AbzweigWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, kreuzstück.HatAbzweigInnenradius);
            long abzweigAbweichungsgradSchräg2 = BerechneAbzweigAbweichungsgrad(rohrAbzweig2, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussAbzweig, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig, abzweigsWinkel, zuGewichtendesVerzweigungsStück.AbzweigWinkel, mitInnenRadiusWichtigerAlsMatchenderAbzweig, zuGewichtendesVerzweigungsStück.HatAbzweigInnenradius);
            if (abzweigAbweichungsgradSchräg1 + abzweigAbweichungsgradSchräg2 < abweichungsgradAbzweig1)
            {
                abweichungsgradAbzweig1 = abzweigAbweichungsgradSchräg1 + abzweigAbweichungsgradSchräg2;
                vertauscheAbzweig1Abzweig2 = true;
            }
        }

        // Roha ist immer der von oben kommende Stutzen
        long abweichungsgradRohr11 = BerechneAbweichungsgrad(rohr1, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdVon, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig);
        // Both orientations of the through run are scored. Pipe 1 on the inlet with pipe 2 on the
        // outlet is compared against the reversed pairing.
        long abweichungsgradRohr12 = BerechneAbweichungsgrad(rohr2, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdNach, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig);
        long abweichungsgradRohr21 = BerechneAbweichungsgrad(rohr2, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdVon, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig);
        long abweichungsgradRohr22 = BerechneAbweichungsgrad(rohr1, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdNach, verzweigungsBauteilTyp, erlaubeVertauscheMuffeNippeAnAbzweig);
        // This penalises a part whose own three connections use different joint types, whatever
        // pipes are attached.
        long abweichungsGradUnterschiedlicheVerbindungsart = BerechneAbweichungsgrad(zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdVon.VerbindungsArt, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdNach.VerbindungsArt, zuGewichtendesVerzweigungsStück.VerzweigungAnschlussAbzweig.VerbindungsArt);

        // Gucke ob vertauschen sinnvoller ist:
        bool vertauscheRohr1Rohr2 = false;
        // The reversed orientation is taken only when strictly cheaper. On a tie the original
        // orientation is kept.
        if (abweichungsgradRohr21 + abweichungsgradRohr22 < abweichungsgradRohr11 + abweichungsgradRohr12)
        {
            vertauscheRohr1Rohr2 = true;
            abweichungsGrad = abweichungsgradRohr21 + abweichungsgradRohr22 + abweichungsgradAbzweig1 + abweichungsGradUnterschiedlicheVerbindungsart;
            // For the reversed orientation, the inlet and outlet deviations are passed in swapped
            // order, so each deviation lines up with the pipe it was computed for.
            if (durchgangMussGenauMatchen == true && !PasstGrößterDurchgangsAnschluss(rohr1, rohr2, abweichungsgradRohr22, abweichungsgradRohr21))
            {
                abweichungsGrad += GrundwertWennVerzweigungsStückUngültig;
            }
        }
        else
        {
            abweichungsGrad = abweichungsgradRohr11 + abweichungsgradRohr12 + abweichungsgradAbzweig1 + abweichungsGradUnterschiedlicheVerbindungsart;
            if (durchgangMussGenauMatchen == true && !PasstGrößterDurchgangsAnschluss(rohr1, rohr2, abweichungsgradRohr11, abweichungsgradRohr12))
            {
                abweichungsGrad += GrundwertWennVerzweigungsStückUngültig;
            }
        }

        // The chosen swaps are applied here so that connection 1 and 2, and for a cross the
        // branches, correspond to the pipes they were scored against.
        VerzweigungsProdukt ergebnis = CreateAndSetVerzweigungsProdukt(verzweigungsBauteilTyp, zuGewichtendesVerzweigungsStück, vertauscheRohr1Rohr2, vertauscheAbzweig1Abzweig2);
        return ergebnis;
    }

    private static VerzweigungsProdukt CreateAndSetVerzweigungsProdukt(VerzweigungsBauteilTyp verzweigungsBauteilTyp, IVerzweigungsStück zuGewichtendesVerzweigungsStück, bool vertauscheRohr1Rohr2, bool vertauscheAbzweige)
    {
        VerzweigungsProdukt ergebnis = CreateVerzweigungsProdukt(verzweigungsBauteilTyp);
        ergebnis.Produkt = zuGewichtendesVerzweigungsStück;
        // When the run is reversed, the outlet becomes connection 1 and the inlet becomes
        // connection 2.
        ergebnis.VerzweigungsAnschluss1 = vertauscheRohr1Rohr2 ? zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdNach : zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdVon;
        ergebnis.VerzweigungsAnschluss2 = vertauscheRohr1Rohr2 ? zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdVon : zuGewichtendesVerzweigungsStück.VerzweigungAnschlussTdNach;

        if (verzweigungsBauteilTyp == VerzweigungsBauteilTyp.Kreuzstück)
        {
            IKreuzFormStück kreuzstück = (IKreuzFormStück)zuGewichtendesVerzweigungsStück;
            // The cast holds because CreateVerzweigungsProdukt returns the four-connection product
            // for a cross.
            VerzweigungMit4AnschlüssenProdukt kreuzstückProdukt = (VerzweigungMit4AnschlüssenProdukt)ergebnis;
            kreuzstückProdukt.VerzweigungsAnschlussAbzweig = vertauscheAbzweige ? kreuzstück.VerzweigungAnschlussAbzweig2 : kreuzstück.VerzweigungAnschlussAbzweig;
            kreuzstückProdukt.VerzweigungsAnschlussAbzweig2 = vertauscheAbzweige ? kreuzstück.VerzweigungAnschlussAbzweig : kreuzstück.VerzweigungAnschlussAbzweig2;
        }
        else
        {
            ergebnis.VerzweigungsAnschlussAbzweig = zuGewichtendesVerzweigungsStück.VerzweigungAnschlussAbzweig;
        }

        return ergebnis;
    }

    private static VerzweigungsProdukt CreateVerzweigungsProdukt(VerzweigungsBauteilTyp verzweigungsBauteilTyp)
    {
        // Every type except a cross, including a branch-only request, gets the three-connection
        // product.
        return verzweigungsBauteilTyp != VerzweigungsBauteilTyp.Kreuzstück ? new VerzweigungMit3AnschlüssenProdukt() : new VerzweigungMit4AnschlüssenProdukt();
    }

    /// <summary>
    /// Zunächst wird geprüft, ob die kleinen Rohre immer passen.
    /// <para>Falls nun verlangt wird, dass die großen Rohre genau passen müssen (d.h. ein Reduzieren nicht erlaubt ist),
    /// so muss geprüft werden, ob es einen Endanschluss gibt, welcher auch den Durchmesser des größten Rohres entspricht.
    /// Falls nicht, kann das Formstück nicht verwendet werden.</para>
    /// </summary>
    private bool PasstGrößterDurchgangsAnschluss(IGeometrieAnschlussDaten rohr1, IGeometrieAnschlussDaten rohr2, double abweichungRohr1, double abweichungRohr2)
    {
        // Only the larger of the two run pipes must fit exactly. The smaller side may reduce. If
        // both are equal, both must fit. The deviations are whole numbers, so "< 0.1" means
        // exactly zero.
        if (rohr1.MinimalerVerbindungsdurchmesserInMillimeter > rohr2.MinimalerVerbindungsdurchmesserInMillimeter)
        {
            return Math.Abs(abweichungRohr1) < 0.1;
        }

        return rohr1.MinimalerVerbindungsdurchmesserInMillimeter < rohr2.MinimalerVerbindungsdurchmesserInMillimeter ? Math.Abs(abweichungRohr2) < 0.1 : Math.Abs(abweichungRohr1) < 0.1 && Math.Abs(abweichungRohr2) < 0.1;
    }

    private long BerechneAbweichungsgrad(string verbindungsArt1, string verbindungsArt2, string verbindungsArt3)
    {
        // The check compares inlet with outlet and outlet with branch. If all three are equal, the
        // penalty is 0. If one neighbouring pair matches, it is 10,000,000. Otherwise it is
        // 30,000,000, and that includes the case where only inlet and branch match.
        if (verbindungsArt1 == verbindungsArt2 && verbindungsArt2 == verbindungsArt3)
        {
            return 0;
        }

        return verbindungsArt1 == verbindungsArt2 || verbindungsArt2 == verbindungsArt3 ? GrundwertWennVerbindungsArtNichtPasst : 30000000;
    }

    private long BerechneAbzweigAbweichungsgrad(IGeometrieAnschlussDaten rohrAbzweig, IGeometrieAnschlussDaten verzweigungsSegment, VerzweigungsBauteilTyp verzweigungsBauteilTyp, bool erlaubeGleicheFormBeiMuffeNippel, Winkel? sollAbzweigWinkel, Winkel produktAbzweigWinkel, bool? mitInnenRadiusWichtigerAlsMatchenderAbzweig, bool produktHatAbzweigInnenradius)
    {
        long abweichung = BerechneAbweichungsgrad(rohrAbzweig, verzweigungsSegment, verzweigungsBauteilTyp, erlaubeGleicheFormBeiMuffeNippel);
        // Angle and inner-radius penalties are only added when the connection itself is not
        // already invalid, so an invalid branch is not penalised twice.
        if (abweichung < GrundwertWennVerzweigungsStückUngültig)
        {
            if (sollAbzweigWinkel.HasValue)
            {
                // A branch angle that is not approximately equal to the requested one makes the
                // part invalid.
                if (!produktAbzweigWinkel.IstUngefährGleich(sollAbzweigWinkel.Value))
                {
                    abweichung += GrundwertWennVerzweigungsStückUngültig;
                }
            }

            // Ist der Innenradius wichtiger
            if (mitInnenRadiusWichtigerAlsMatchenderAbzweig.HasValue)
            {
                if (mitInnenRadiusWichtigerAlsMatchenderAbzweig == true && !produktHatAbzweigInnenradius)
                {
                    // Requiring an inner radius that the part lacks adds 101,000,000. That is more
                    // than a general incompatibility (100,000,000), so such a part ranks behind
                    // most plain mismatches.
                    abweichung += GrundwertWennInnenradiusWichtigerAlsMatchenderAbzweig;
                }
                else if (mitInnenRadiusWichtigerAlsMatchenderAbzweig == false && !produktHatAbzweigInnenradius)
                {
                    // If the radius is not required, lacking it adds only 1. This merely breaks
                    // ties in favour of parts that have one.
                    abweichung += GrundwertWennInnenradiusUnwichtigerAlsMatchenderAbzweig;
                }
            }
        }

        return abweichung;
    }

    /// <summary>
    /// Berechnet die Abweichung des Planungsdatums mit dem gefundenen <see cref="IVerzweigungsStück"/>.
    /// </summary>
    public long BerechneAbweichungsgrad(IGeometrieAnschlussDaten rohr, IGeometrieAnschlussDaten verzweigungsSegment, VerzweigungsBauteilTyp verzweigungsBauteilTyp, bool erlaubeGleicheFormBeiMuffeNippel = false)
    {
        long abweichungsGrad = 0;

        if (rohr.VerbindungsDurchmesserAngabe != VerbindungsDurchmesserAngabe.Außendurchmesser || verzweigungsSegment.VerbindungsDurchmesserAngabe != VerbindungsDurchmesserAngabe.Außendurchmesser)
        {
            // Only outside-diameter specifications are supported. Any other kind on either side
            // throws, and that aborts the whole selection.
            throw new NotImplementedException();
        }

        // A pipe larger than the connection is invalid for a tee or cross (1,000,000,000). For any
        // other type it costs only 10,000,000.
        if (rohr.MinimalerVerbindungsdurchmesserInMillimeter > verzweigungsSegment.MinimalerVerbindungsdurchmesserInMillimeter)
        {
            abweichungsGrad += IstTstückOderKreuzstückBauteilTyp(verzweigungsBauteilTyp) ? GrundwertWennRohrGrößerAlsTstückBzwKreuzstück : GrundwertWennRohrGrößerAlsDose;
        }

        double differenz = Math.Abs(rohr.MinimalerVerbindungsdurchmesserInMillimeter - verzweigungsSegment.MinimalerVerbindungsdurchmesserInMillimeter);
        if (differenz > 0.1)
        {
            // Any real mismatch adds 1000 times the pipe diameter, so larger pipes pay more for a
            // mismatch. The raw difference is added on top. Example: a 25 mm pipe on a 32 mm tee
            // connection costs 25,000 + 7 + the general 100,000,000, giving 100,025,007. A 32 mm
            // pipe on a 25 mm connection adds 1,000,000,000 more and becomes invalid.
            abweichungsGrad += (long)Math.Ceiling(FaktorFürRohrGröße * rohr.MinimalerVerbindungsdurchmesserInMillimeter);
        }

        abweichungsGrad += (long)Math.Ceiling(differenz);

        // Dieser Prüfung sollte immer passieren, weil Innendurchmesser an dem Abzweig nicht erlaubt ist und der maximale Durchmesser damit der minimale ist
        if (rohr.MaximalerVerbindungsdurchmesserInMillimeter.HasValue)
        {
            if (verzweigungsSegment.MaximalerVerbindungsdurchmesserInMillimeter.HasValue)
            {
                if (IstTstückOderKreuzstückBauteilTyp(verzweigungsBauteilTyp) && (rohr.MaximalerVerbindungsdurchmesserInMillimeter.Value > verzweigungsSegment.MaximalerVerbindungsdurchmesserInMillimeter.Value))
                {
                    // The branch condition is always true inside this block, so this always adds
                    // the tee or cross value.
                    abweichungsGrad += IstTstückOderKreuzstückBauteilTyp(verzweigungsBauteilTyp) ? GrundwertWennRohrGrößerAlsTstückBzwKreuzstück : GrundwertWennRohrGrößerAlsDose;
                }

                if (Math.Abs(rohr.MaximalerVerbindungsdurchmesserInMillimeter.Value - verzweigungsSegment.MaximalerVerbindungsdurchmesserInMillimeter.Value) > 0.1)
                {
                    abweichungsGrad += (long)Math.Ceiling(FaktorFürRohrGröße * rohr.MaximalerVerbindungsdurchmesserInMillimeter.Value);
                }

                abweichungsGrad += (long)Math.Ceiling(Math.Abs(verzweigungsSegment.MaximalerVerbindungsdurchmesserInMillimeter.Value - rohr.MaximalerVerbindungsdurchmesserInMillimeter.Value));
            }
        }

        if (!_anschlussKompatibilitätsService.SindAnschlussFormenKompatibel(rohr.AnschlussFormKennung, verzweigungsSegment.AnschlussFormKennung, erlaubeGleicheFormBeiMuffeNippel))
        {
            abweichungsGrad += GrundwertWennAnschlussFormNichtPasst;
        }

        if (rohr.VerbindungsArt != verzweigungsSegment.VerbindungsArt)
        {
            abweichungsGrad += GrundwertWennVerbindungsArtNichtPasst;
        }

        // Any nonzero deviation at all adds the general incompatibility base. This keeps every
        // imperfect connection at least 100,000,000 above an exact one.
        if (abweichungsGrad > 0)
        {
            abweichungsGrad += GrundwertWennAllgemeinNichtKompatibel;
        }

        return abweichungsGrad;
    }

    private bool IstTstückBauteilTyp(VerzweigungsBauteilTyp typ)
    {
        return typ is VerzweigungsBauteilTyp.Tstück or VerzweigungsBauteilTyp.NurAbzweig;
    }

    private bool IstKreuzstückBauteilTyp(VerzweigungsBauteilTyp typ)
    {
        return typ == VerzweigungsBauteilTyp.Kreuzstück;
    }

    private bool IstTstückOderKreuzstückBauteilTyp(VerzweigungsBauteilTyp typ)
    {
        return IstTstückBauteilTyp(typ) || IstKreuzstückBauteilTyp(typ);
    }

    /// <inheritdoc />
    public void Dispose()
    {
        _cachingBlock?.Dispose();
    }
}
