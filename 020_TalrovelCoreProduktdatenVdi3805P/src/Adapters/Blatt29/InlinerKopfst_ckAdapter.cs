/*
 * Exposes a Blatt 29 inliner head piece as IInlinerKopfstück by wrapping three Anschlussdaten
 * entries in GeometrieAnschlussDatenAdapter instances. Each wrapper is built lazily and cached in
 * a field. Unlike the foot piece, this type has no EingangPwhc, its entries sit at indices 3, 2
 * and 1, and index 0 is never read.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt29;
using Talrovel.VDI3805.Blatt29.Interfaces;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

internal class InlinerKopfstückAdapter : AdapterBase, IInlinerKopfstück
{
    private GeometrieAnschlussDatenAdapter? _ausgangPwhc;
    private GeometrieAnschlussDatenAdapter? _eingangPwh;
    private GeometrieAnschlussDatenAdapter? _ausgangPwh;


    public InlinerKopfstückAdapter(DatanormLink datanormLink, Records.Produktelemetdaten ventilGrunddaten, string hersteller)
        : base(datanormLink, ventilGrunddaten, hersteller)
    { }

    /// <summary>
    /// The wrapper is created on first read and reused afterwards. The entry at this index must
    /// exist at that moment.
    /// </summary>
    public GeometrieAnschlussDatenAdapter AusgangPwhc => _ausgangPwhc ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten[3]);
    public GeometrieAnschlussDatenAdapter EingangPwh => _eingangPwh ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten[2]);
    public GeometrieAnschlussDatenAdapter AusgangPwh => _ausgangPwh ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten[1]);

    IGeometrieAnschlussDaten IInlinerKopfstück.AusgangPwhc => AusgangPwhc;

    IGeometrieAnschlussDaten IInlinerKopfstück.EingangPwh => EingangPwh;

    IGeometrieAnschlussDaten IInlinerKopfstück.AusgangPwh => AusgangPwh;

    /// <summary>
    /// Yields the entries at indices 3, 2 and 1, in that order, and forces all three wrappers to be
    /// created.
    /// </summary>
    protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        => new[] { AusgangPwhc, EingangPwh, AusgangPwh };
}
