/*
 * Abstract base for fittings with two connections. It picks the smaller or the larger of the two
 * connections by comparing their minimal connection diameter in millimetres.
 */
using System.Xml.Serialization;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt29.Records;
namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

public abstract class AdapterBase : FormstückMit2AnschlüssenAdapter
{
	protected AdapterBase(Common.Domaintypes.DatanormLink datanormLink,
		Produktelemetdaten produktElementdaten, string hersteller) : base(datanormLink, produktElementdaten, hersteller)
	{
	}

	/// <summary>
	/// Anschluss1 is chosen only if its diameter is strictly smaller. With diameters 20 and 15,
	/// Anschluss2 (15) is returned. On a tie, Anschluss2 is returned.
	/// </summary>
	public IGeometrieAnschlussDaten KleinsterAnschluss => Anschluss1.MinimalerVerbindungsdurchmesserInMillimeter <
	                                                      Anschluss2.MinimalerVerbindungsdurchmesserInMillimeter
		? Anschluss1
		: Anschluss2;

	public IGeometrieAnschlussDaten GrößsterAnschluss
	{
		get
		{
			// With 20 and 15, 20 > 15 holds, so Anschluss1 (20) is returned. On a tie, Anschluss2
			// is returned, so this property and KleinsterAnschluss then give the same connection.
			return !(Anschluss1.MinimalerVerbindungsdurchmesserInMillimeter >
			         Anschluss2.MinimalerVerbindungsdurchmesserInMillimeter)
				? Anschluss2
				: Anschluss1;
		}
	}
}
