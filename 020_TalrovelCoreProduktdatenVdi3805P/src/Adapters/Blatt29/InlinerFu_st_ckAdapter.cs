/*
 * Exposes a Blatt 29 inliner foot piece as IInlinerFußstück by wrapping four entries of the base
 * class's Anschlussdaten in GeometrieAnschlussDatenAdapter objects. Each property builds its
 * wrapper on first read and caches it in its field, so repeated reads return the same instance.
 * GetGeometrieAnschlussDaten lists the wrappers in interface order, which differs from their index
 * order in Anschlussdaten.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt29;
using Talrovel.VDI3805.Blatt29.Interfaces;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

internal class InlinerFußstückAdapter : AdapterBase, IInlinerFußstück
{
    private GeometrieAnschlussDatenAdapter? _eingangPwhc;
    private GeometrieAnschlussDatenAdapter? _ausgangPwhc;
    private GeometrieAnschlussDatenAdapter? _eingangPwh;
    private GeometrieAnschlussDatenAdapter? _ausgangPwh;


    public InlinerFußstückAdapter(DatanormLink datanormLink, Records.Produktelemetdaten ventilGrunddaten, string hersteller)
        : base(datanormLink, ventilGrunddaten, hersteller)
    { }

    /// <summary>
    /// The index mapping is EingangPwhc 3, AusgangPwhc 1, EingangPwh 0 and AusgangPwh 2. Each entry
    /// must exist when its property is first read.
    /// </summary>
    public GeometrieAnschlussDatenAdapter EingangPwhc => _eingangPwhc ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten[3]);
    public GeometrieAnschlussDatenAdapter AusgangPwhc => _ausgangPwhc ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten[1]);
    public GeometrieAnschlussDatenAdapter EingangPwh => _eingangPwh ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten[0]);
    public GeometrieAnschlussDatenAdapter AusgangPwh => _ausgangPwh ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten[2]);

    IGeometrieAnschlussDaten IInlinerFußstück.EingangPwhc => EingangPwhc;

    IGeometrieAnschlussDaten IInlinerFußstück.AusgangPwhc => AusgangPwhc;

    IGeometrieAnschlussDaten IInlinerFußstück.EingangPwh => EingangPwh;

    IGeometrieAnschlussDaten IInlinerFußstück.AusgangPwh => AusgangPwh;

    /// <summary>
    /// Reading this sequence creates all four wrappers. It yields the Anschlussdaten entries in
    /// index order 3, 1, 0, 2.
    /// </summary>
    protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
        => new[] { EingangPwhc, AusgangPwhc, EingangPwh, AusgangPwh };
}
