/*
 * Adapts a fitting record with exactly two connections. Both connections, the zeta value and the
 * resistance code come from the first dimension-related connection record. Its "from" link gives
 * Anschluss1 and its "to" link gives Anschluss2. Each connection adapter is built on first access
 * and then cached, so later reads return the same instance. The throwing zeta getter turns an
 * empty record list into a ZetawertNotFoundException, while TryGetZetaWert returns null instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDI3805.Blatt29.Records;
namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

[DebuggerDisplay("{Anschluss1} <--> {Anschluss2}")]
public class FormstückMit2AnschlüssenAdapter : FormstückAdapter, IFormstückMit2Anschlüssen
{
	private GeometrieAnschlussDatenAdapter _anschluss1;

	private GeometrieAnschlussDatenAdapter _anschluss2;

	public FormstückMit2AnschlüssenAdapter(Common.Domaintypes.DatanormLink datanormLink,
		Produktelemetdaten ventilGrunddaten,
		string hersteller) : base(datanormLink, ventilGrunddaten, hersteller)
	{
	}

	/// <summary>
	/// First() throws InvalidOperationException when there are no records. The explicit cast throws
	/// if the linked record is not Anschlussdaten.
	/// </summary>
	internal GeometrieAnschlussDatenAdapter GetAnschluss(bool von)
	{
		var abmessungsbezogeneFormstückAnschlussdaten = AbmessungsbezogeneFormstückAnschlussdaten.First();
		return new GeometrieAnschlussDatenAdapter(
			(Anschlussdaten)(von
				? abmessungsbezogeneFormstückAnschlussdaten.IndexAnschlussVon.LinkedRecord
				: abmessungsbezogeneFormstückAnschlussdaten.IndexAnschlussNach.LinkedRecord));
	}

	public virtual IGeometrieAnschlussDaten Anschluss1
	{
		// The backing fields are never reset, so the first resolved adapter is kept for the
		// object's lifetime.
		get { return _anschluss1 ?? (_anschluss1 = GetAnschluss(von: true)); }
	}

	public virtual IGeometrieAnschlussDaten Anschluss2
	{
		get { return _anschluss2 ?? (_anschluss2 = GetAnschluss(von: false)); }
	}

	protected override IEnumerable<IGeometrieAnschlussDaten> GetGeometrieAnschlussDaten()
	{
		// The order matters here: Anschluss1 ("from") comes first, then Anschluss2 ("to").
		return new[] { Anschluss1, Anschluss2 };
	}

	public virtual ZetaWert ZetaWert
	{
		get { return GetZetaWertFürBauteileMit2Anschlüssen(); }
	}

	/// <summary>
	/// When there are no records, First() throws InvalidOperationException. That exception is
	/// caught and replaced by a ZetawertNotFoundException with the "no unique zeta value" text. A
	/// record without a zeta value gets the other message.
	/// </summary>
	public virtual ZetaWert GetZetaWertFürBauteileMit2Anschlüssen()
	{
		try
		{
			var abmessungsbezogeneFormstückAnschlussdaten = AbmessungsbezogeneFormstückAnschlussdaten.First();
			if (abmessungsbezogeneFormstückAnschlussdaten.ZetaWert == null)
			{
				throw new ZetawertNotFoundException(DitaText.KeinZetaWertFuerFormstueckAngegeben());
			}

			return new ZetaWert(abmessungsbezogeneFormstückAnschlussdaten.ZetaWert.Value);
		}
		catch (InvalidOperationException)
		{
			throw new ZetawertNotFoundException(DitaText.KeinEindeutigerZetaWertFuerFormstueck());
		}
	}
	
	public ZetaWert? TryGetZetaWert()
	{
		// This variant does not throw. It returns null when there are no records or when the first
		// record has no zeta value.
		double? zetaWertOfAnschluss1 = AbmessungsbezogeneFormstückAnschlussdaten.FirstOrDefault()?.ZetaWert;
		return zetaWertOfAnschluss1.HasValue ? new ZetaWert(zetaWertOfAnschluss1.Value) : null;
	}

	public virtual EinzelwiderstandsKurzzeichen EinzelwiderstandsKurzzeichen
	{
		// Throws InvalidOperationException when there are no records.
		get { return AbmessungsbezogeneFormstückAnschlussdaten.First().GetEinzelwiderstandsKurzzeichen(); }
	}

	/// <summary>
	/// The centre is always computed from this fitting's own two connections, not from the
	/// arguments. The arguments only choose which pair the distance is measured between, and the
	/// result may be null.
	/// </summary>
	public Länge? TryGetAbstand(IGeometrieAnschlussDaten anschluss1, IGeometrieAnschlussDaten anschluss2)
	{
		var zentrumVom1 = AbstandsBerechnungsService.TryGetZentrum(Anschluss1, Anschluss2);
		return AbstandsBerechnungsService.TryGetAbstand(anschluss1, anschluss2, zentrumVom1);
	}
}
