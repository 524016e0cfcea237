namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt29.Records;
using Talrovel.VDIErweiterungen.Model.Blatt29;

/// <summary>
/// An adapter between two connections of a pipe system.
/// </summary>
public class AdapterAdapter : AdapterBase, IAdapter
{
	public AdapterAdapter(DatanormLink datanormLink, Produktelemetdaten produktElementdaten, string hersteller)
		: base(datanormLink, produktElementdaten, hersteller)
	{
	}
}

/// <summary>
/// A cleaning opening, which VDI 3805-29 files as an adapter (type 19).
/// </summary>
public class ReinigungsÖffnungAdapter : AdapterBase, IAdapter
{
	public ReinigungsÖffnungAdapter(DatanormLink datanormLink, Produktelemetdaten produktElementdaten, string hersteller)
		: base(datanormLink, produktElementdaten, hersteller)
	{
	}
}

/// <summary>
/// A ventilation valve with its one connection; the range of nominal widths it serves is not in the
/// file data.
/// </summary>
public class BelüftungsVentilAdapter : FormstückAdapter, IBelüftungsVentil
{
	private readonly Blatt29ErweiterungsDaten _erweiterungsDaten;
	private IGeometrieAnschlussDaten? _anschluss;

	public BelüftungsVentilAdapter(DatanormLink datanormLink, Produktelemetdaten produktElementdaten, Blatt29ErweiterungsDaten erweiterungsDaten, string hersteller)
		: base(datanormLink, produktElementdaten, hersteller)
	{
		_erweiterungsDaten = erweiterungsDaten;
	}

	public IGeometrieAnschlussDaten Anschluss => _anschluss ??= new GeometrieAnschlussDatenAdapter(Anschlussdaten.First());

	public int? VonNennweite => null;

	public int? BisNennweite => null;

	protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten() => new[] { Anschluss };
}
