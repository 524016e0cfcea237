/*
 * Adapts a Blatt 29 T-fitting record to ITformStück. It classifies the fitting as a branch
 * component from the single-resistance codes of its dimension-related connection data, then
 * locates its run and branch connections. InitializeAsNeeded does this work once, on the first
 * read of a dependent property, and caches the codes, the VerzweigungsBauteilTyp and three
 * connection adapters in fields. The zeta methods query the connection data directly: one returns
 * null and the other throws ZetawertNotFoundException when no single matching entry carries a
 * value. TryGetAbstand measures between connections around a centre derived from the three cached
 * connections.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt29;
using Talrovel.VDI3805.Blatt29.Interfaces;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

[DebuggerDisplay("{Beschreibung} - {Einsatzbereich}")]
public class TformStückAdapter : FormstückAdapter, ITformStück
{
    private EinzelwiderstandsKurzzeichen[]? _einzelwiderstandsKurzzeichen;
    /// <summary>
    /// Guards InitializeAsNeeded. It becomes true only after all cached fields are assigned, or at
    /// the early exit for type Unknown.
    /// </summary>
    private bool _initialized;
    private VerzweigungsBauteilTyp _verzweigungsBauteilTyp;
    private IGeometrieAnschlussDaten? _verzweigungAnschlussAbzweig;
    private IGeometrieAnschlussDaten? _verzweigungAnschlussTdVon;
    private IGeometrieAnschlussDaten? _verzweigungAnschlussTdNach;

    public TformStückAdapter(DatanormLink datanormLink, Records.Produktelemetdaten ventilGrunddaten, string hersteller)
        : base(datanormLink, ventilGrunddaten, hersteller)
    { }

    /// <summary>
    /// Reading any connection property, the codes or the type triggers the one-time initialisation.
    /// </summary>
    public IGeometrieAnschlussDaten VerzweigungAnschlussAbzweig
    {
        get
        {
            InitializeAsNeeded();
            // This stays null when the branch type is Unknown, because initialisation stops before
            // the connections are set.
            return _verzweigungAnschlussAbzweig!;
        }
    }

    public IGeometrieAnschlussDaten VerzweigungAnschlussTdVon
    {
        get
        {
            InitializeAsNeeded();
            return _verzweigungAnschlussTdVon!;
        }
    }

    public IGeometrieAnschlussDaten VerzweigungAnschlussTdNach
    {
        get
        {
            InitializeAsNeeded();
            return _verzweigungAnschlussTdNach!;
        }
    }

    /// <summary>
    /// Run-from, run-to, then branch. With type Unknown this yields three null entries.
    /// </summary>
    protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        => new[] { VerzweigungAnschlussTdVon, VerzweigungAnschlussTdNach, VerzweigungAnschlussAbzweig };

    /// <summary>
    /// Holds one code per entry of AbmessungsbezogeneFormstückAnschlussdaten, in the same order.
    /// </summary>
    public EinzelwiderstandsKurzzeichen[] EinzelwiderstandsKurzzeichen
    {
        get
        {
            InitializeAsNeeded();
            return _einzelwiderstandsKurzzeichen!;
        }
    }

    public VerzweigungsBauteilTyp VerzweigungsBauteilTyp
    {
        get
        {
            InitializeAsNeeded();
            return _verzweigungsBauteilTyp;
        }
    }

    public bool HatAbzweigInnenradius
    {
        get
        {
            InitializeAsNeeded();
            // Treats the optional FormstückMitInnenradius value as a flag. The result is true only
            // when the value is present and within 0.01 of 1; for example, 0.995 gives true, while
            // 0 or a missing value gives false.
            return AbmessungsbezogeneFormstückdaten.FormstückMitInnenradius.HasValue
                   && Math.Abs(AbmessungsbezogeneFormstückdaten.FormstückMitInnenradius.Value - 1) < 0.01;
        }
    }
    public Winkel AbzweigWinkel
    {
        get
        {
            InitializeAsNeeded();
            // A missing angle defaults to a right angle, and a present value is read as degrees,
            // so 45 becomes Winkel.FromGrad(45).
            return AbmessungsbezogeneFormstückdaten.Winkel.HasValue
                       ? Winkel.FromGrad(AbmessungsbezogeneFormstückdaten.Winkel.Value)
                       : Winkel.RechterWinkel;
        }
    }

    /// <summary>
    /// If a Single call below throws, _initialized stays false. The next property read then repeats
    /// the whole computation.
    /// </summary>
    private void InitializeAsNeeded()
    {
        if (_initialized)
        {
            return;
        }

        // The codes are computed for every entry before classification, so they are cached even
        // when the type ends up Unknown.
        _einzelwiderstandsKurzzeichen = AbmessungsbezogeneFormstückAnschlussdaten
            .Select(a => a.GetEinzelwiderstandsKurzzeichen()).ToArray();

        // Unknown means no known branch type could be derived. In that case the connection fields
        // stay null, but the object is still marked initialised.
        _verzweigungsBauteilTyp = VerzweigungsBauteilEinzelwiderstandsKurzzeichenMapping
            .GetVerzweigungsBauteilTyp(AbmessungsbezogeneFormstückAnschlussdaten);

        if (_verzweigungsBauteilTyp == VerzweigungsBauteilTyp.Unknown)
        {
            _initialized = true;
            return;
        }

        // Element 0 of this type's direction combination is the branch code, and element 1 is the
        // run code.
        var kurzZeichenAbzweig = VerzweigungsBauteilEinzelwiderstandsKurzzeichenMapping
            .VerzweigungsBauteilRichtungsKombinationen[_verzweigungsBauteilTyp][0];

        // Exactly one entry must carry the branch code. With zero or two matches, Single throws
        // InvalidOperationException out of every property that triggers initialisation.
        var abmessungsbezogeneFormstückAnschlussdatenAbzweig = AbmessungsbezogeneFormstückAnschlussdaten
            .Where(ad => ad.GetEinzelwiderstandsKurzzeichen() == kurzZeichenAbzweig)
            .ToArray()
            .Single();

        // With code AbzweigSchenkelHandeGenommen, the branch connection is the entry's
        // IndexAnschlussVon side; with any other code, it is the IndexAnschlussNach side.
        var anschlussAbzweig = kurzZeichenAbzweig == RohreFormstücke.EinzelwiderstandsKurzzeichen.AbzweigSchenkelHandeGenommen
            ? abmessungsbezogeneFormstückAnschlussdatenAbzweig.IndexAnschlussVon
            : abmessungsbezogeneFormstückAnschlussdatenAbzweig.IndexAnschlussNach;

        // The as-cast yields null when the linked record is not Anschlussdaten, and that null
        // reaches the adapter as it is.
        _verzweigungAnschlussAbzweig = new GeometrieAnschlussDatenAdapter(anschlussAbzweig.LinkedRecord as Anschlussdaten);

        var kurzZeichenDurchgang = VerzweigungsBauteilEinzelwiderstandsKurzzeichenMapping
            .VerzweigungsBauteilRichtungsKombinationen[_verzweigungsBauteilTyp][1];

#nullable disable
        // The single run entry supplies both run connections: its Von side becomes TdVon and its
        // Nach side becomes TdNach.
        var abmessungsbezogeneFormstückAnschlussdatenDurchgang = AbmessungsbezogeneFormstückAnschlussdaten
            .Where(ad => ad.GetEinzelwiderstandsKurzzeichen() == kurzZeichenDurchgang)
            .ToArray()
            .Single();
#nullable restore

        _verzweigungAnschlussTdVon =
            new GeometrieAnschlussDatenAdapter(abmessungsbezogeneFormstückAnschlussdatenDurchgang.IndexAnschlussVon.LinkedRecord as Anschlussdaten);

        _verzweigungAnschlussTdNach =
            new GeometrieAnschlussDatenAdapter(abmessungsbezogeneFormstückAnschlussdatenDurchgang.IndexAnschlussNach.LinkedRecord as Anschlussdaten);

        // Set last, so the early return only skips this method once all three connections exist.
        _initialized = true;
    }

    /// <summary>
    /// Non-throwing counterpart of GetZetaWertFürVerzweigungsBauteile. It returns null when zero or
    /// several entries carry the requested code, or when the one matching entry has no ZetaWert.
    /// </summary>
    public ZetaWert? TryGetZetaWertFürVerzweigungsBauteile(
        EinzelwiderstandsKurzzeichen anschlussSituation)
    {
        // Does not call InitializeAsNeeded. Codes are recomputed from the connection data on every
        // call.
        var matches = AbmessungsbezogeneFormstückAnschlussdaten.Where(ad => ad.GetEinzelwiderstandsKurzzeichen() == anschlussSituation).ToArray();

        if (matches.Length != 1)
        {
            return null!;
        }

        var abmessungsbezogeneFormstückAnschlussdaten = matches.Single();

        if (abmessungsbezogeneFormstückAnschlussdaten.ZetaWert == null)
        {
            return null!;
        }

        return new ZetaWert(abmessungsbezogeneFormstückAnschlussdaten.ZetaWert.Value);
    }

    /// <summary>
    /// Single raises InvalidOperationException for zero or several matches, and the catch turns
    /// that into ZetawertNotFoundException naming the requested code. A single match without a
    /// value gets the general no-zeta message instead.
    /// </summary>
    public ZetaWert GetZetaWertFürVerzweigungsBauteile(
        EinzelwiderstandsKurzzeichen anschlussSituation)
    {
        try
        {
            var abmessungsbezogeneFormstückAnschlussdaten = AbmessungsbezogeneFormstückAnschlussdaten
                .Single(ad => ad.GetEinzelwiderstandsKurzzeichen() == anschlussSituation);

            if (!abmessungsbezogeneFormstückAnschlussdaten.ZetaWert.HasValue)
            {
                throw new ZetawertNotFoundException(Common.Exceptions.DitaText.KeinZetaWertFuerFormstueckAngegeben());
            }


            return new ZetaWert(abmessungsbezogeneFormstückAnschlussdaten.ZetaWert.Value);
        }
        catch (InvalidOperationException)
        {
            throw new ZetawertNotFoundException(Common.Exceptions.DitaText.KeinZetaWertFuerFormstueckMitAnschlussSituation(anschlussSituation.ToString()));
        }
    }

    public Länge? TryGetAbstand(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2)
    {
        // The centre is computed from all three T-piece connections. This forces initialisation,
        // so with type Unknown the service receives null connections.
        var zentrum = AbstandsBerechnungsService.TryGetZentrum(VerzweigungAnschlussTdVon, VerzweigungAnschlussTdNach, VerzweigungAnschlussAbzweig);
        // The distance between the two given connections is measured against that centre, and the
        // service's nullable result is returned directly.
        return AbstandsBerechnungsService.TryGetAbstand(anschluss1, anschluss2, zentrum);
    }
}
