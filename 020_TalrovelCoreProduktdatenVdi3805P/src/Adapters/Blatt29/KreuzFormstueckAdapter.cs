/*
 * Adapts a branch fitting with up to four connections. On first access it classifies the fitting
 * through the resistance-code mapping. The four connection fields are filled only for the type
 * Teilstrom2Räume, and only when exactly two records carry kleinsterAnschlussInGerade. Every
 * public getter calls InitializeAsNeeded first, so it does not matter which member is read first.
 * For any other type, the connection properties stay null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Talrovel.Common.Extensions;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt29.Records;
namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

[DebuggerDisplay("{Beschreibung}")]
public class KreuzFormStückAdapter : FormstückAdapter, IKreuzFormStück
{
	/// <summary>
	/// Set on every path that returns normally. If Single() throws during initialization, the flag
	/// stays false and the next access tries again.
	/// </summary>
	private bool _initialized;

	private VerzweigungsBauteilTyp _verzweigungsBauteilTyp;

	private IGeometrieAnschlussDaten _verzweigungAnschlussAbzweig1;

	private IGeometrieAnschlussDaten _verzweigungAnschlussAbzweig2;

	private IGeometrieAnschlussDaten _verzweigungAnschlussTdVon;

	private IGeometrieAnschlussDaten _verzweigungAnschlussTdNach;

	public KreuzFormStückAdapter(Common.Domaintypes.DatanormLink datanormLink, Produktelemetdaten ventilGrunddaten, string hersteller)
		: base(datanormLink, ventilGrunddaten, hersteller)
	{
	}

	public IGeometrieAnschlussDaten VerzweigungAnschlussAbzweig
	{
		get
		{
			InitializeAsNeeded();
			return _verzweigungAnschlussAbzweig1;
		}
	}

	public IGeometrieAnschlussDaten VerzweigungAnschlussAbzweig2
	{
		get
		{
			InitializeAsNeeded();
			return _verzweigungAnschlussAbzweig2;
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

	public IGeometrieAnschlussDaten VerzweigungAnschlussTdVon
	{
		get
		{
			InitializeAsNeeded();
			return _verzweigungAnschlussTdVon;
		}
	}

	public IGeometrieAnschlussDaten VerzweigungAnschlussTdNach
	{
		get
		{
			InitializeAsNeeded();
			return _verzweigungAnschlussTdNach;
		}
	}

	protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
	{
		// For fittings that are not Teilstrom2Räume, this array holds four nulls.
		return new IGeometrieAnschlussDaten[4] { VerzweigungAnschlussTdVon, VerzweigungAnschlussTdNach, VerzweigungAnschlussAbzweig, VerzweigungAnschlussAbzweig2 };
	}

	public bool HatAbzweigInnenradius
	{
		get
		{
			InitializeAsNeeded();
			if (AbmessungsbezogeneFormstückdaten.FormstückMitInnenradius.HasValue)
			{
				// The stored number counts as a flag within a tolerance of 0.01. A value of 0.995
				// gives true, and 0.98 gives false.
				return Math.Abs(AbmessungsbezogeneFormstückdaten.FormstückMitInnenradius.Value - 1.0) < 0.01;
			}
			return false;
		}
	}

	public Common.Domaintypes.Geometrie.Winkel AbzweigWinkel
	{
		get
		{
			InitializeAsNeeded();
			if (!AbmessungsbezogeneFormstückdaten.Winkel.HasValue)
			{
				// A missing angle defaults to a right angle.
				return Common.Domaintypes.Geometrie.Winkel.RechterWinkel;
			}
			return Common.Domaintypes.Geometrie.Winkel.FromGrad(AbmessungsbezogeneFormstückdaten.Winkel.Value);
		}
	}

	private void InitializeAsNeeded()
	{
		if (!_initialized)
		{
			_verzweigungsBauteilTyp =
				VerzweigungsBauteilEinzelwiderstandsKurzzeichenMapping.GetVerzweigungsBauteilTyp(AbmessungsbezogeneFormstückAnschlussdaten);
			// Any other type, including Unknown, leaves the type set and all four connections
			// null.
			if (_verzweigungsBauteilTyp != VerzweigungsBauteilTyp.Teilstrom2Räume)
			{
				_initialized = true;
				return;
			}

			var anschlussdatenInGerade = AbmessungsbezogeneFormstückAnschlussdaten
				.Where(ad =>
					ad.GetEinzelwiderstandsKurzzeichen() == EinzelwiderstandsKurzzeichen.kleinsterAnschlussInGerade)
				.ToArray();
			// The code needs exactly two straight-pass records. With one or three such records,
			// the connections stay null.
			if (anschlussdatenInGerade.Length != 2)
			{
				_initialized = true;
				return;
			}

			// Both "Abzweig" connections come from the "from" link of the two straight-pass
			// records, in their sequence order. Because the cast uses `as`, a linked record of
			// another type passes null to the adapter.
			_verzweigungAnschlussAbzweig1 =
				new GeometrieAnschlussDatenAdapter(anschlussdatenInGerade[0].IndexAnschlussVon.LinkedRecord as Anschlussdaten);
			_verzweigungAnschlussAbzweig2 =
				new GeometrieAnschlussDatenAdapter(anschlussdatenInGerade[1].IndexAnschlussVon.LinkedRecord as Anschlussdaten);
			// Single() throws InvalidOperationException when no record, or more than one record,
			// carries kleinsterAnschlussInAbzweig.
			var abmessungsbezogeneFormstückAnschlussdaten = AbmessungsbezogeneFormstückAnschlussdaten.Where(ad =>
				ad.GetEinzelwiderstandsKurzzeichen() == EinzelwiderstandsKurzzeichen.kleinsterAnschlussInAbzweig).ToArray()
				.Single();
			// TdVon and TdNach are the "from" and "to" links of that single branch record.
			_verzweigungAnschlussTdVon = new GeometrieAnschlussDatenAdapter(
				abmessungsbezogeneFormstückAnschlussdaten.IndexAnschlussVon.LinkedRecord as Anschlussdaten);
			_verzweigungAnschlussTdNach = new GeometrieAnschlussDatenAdapter(
				abmessungsbezogeneFormstückAnschlussdaten.IndexAnschlussNach.LinkedRecord as Anschlussdaten);
			_initialized = true;
		}
	}

	public Common.Domaintypes.Geometrie.Länge? TryGetAbstand(IGeometrieAnschlussDaten anschluss1,
		IGeometrieAnschlussDaten anschluss2)
	{
		// The centre is computed from TdVon, TdNach and the first branch connection, whatever the
		// arguments are. The arguments only choose the pair to measure between.
		var zentrumVom1 =
			AbstandsBerechnungsService.TryGetZentrum(VerzweigungAnschlussTdVon, VerzweigungAnschlussTdNach,
				VerzweigungAnschlussAbzweig);
		return AbstandsBerechnungsService.TryGetAbstand(anschluss1, anschluss2, zentrumVom1);
	}
}
