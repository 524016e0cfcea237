/*
 * Turns the article-number records of a VDI 3805 library into products. Records are collected once
 * and grouped by sheet, resolved manufacturer id and Datanorm number. Each group is then handed,
 * newest revision first, to the base class's CreateAdapters together with the extension data for
 * that manufacturer and sheet. GetAlleProdukte returns adapters for every group, while
 * TryGetProdukte returns them only for groups that match a Datanorm link. Both read the same
 * lazily built, cached group array, so library records are read only on the first call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.VDI3805;
using Talrovel.VDI3805.Blatt01;
using Talrovel.VDIErweiterungen.Repositories;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider
{
	public class VdiDatenProvider : VdiDatenProviderBase, ITechnischeDatenProvider
	{
		private readonly IHerstellerRepository _herstellerRepository;
		private readonly Vdi3805Library _vdi3805Library;

		/// <summary>
		/// Cache fields filled on first access by the properties below; null means not yet built.
		/// </summary>
		private Artikelnummern[] _alleArtikelnummerns;
		private IGrouping<ArtikelGroup, Artikelnummern>[] _alleArtikelGruppiert;

		public VdiDatenProvider(
			IHerstellerRepository herstellerRepository,
			Vdi3805Library vdi3805Library,
			IVdiDatenProviderErweiterungsRepository vdiDatenProviderErweiterungsRepository) : base(vdiDatenProviderErweiterungsRepository, herstellerRepository)
		{
			_herstellerRepository = herstellerRepository;
			_vdi3805Library = vdi3805Library;

			_herstellerRepository = herstellerRepository;

			_vdi3805Library = vdi3805Library;
		}

		/// <summary>
		/// Reads the flattened library records once, keeping only the Artikelnummern that pass the
		/// base class's IsValidArtikel; later calls reuse the array.
		/// </summary>
		private Artikelnummern[] AlleArtikelnummerns => _alleArtikelnummerns ?? (_alleArtikelnummerns = _vdi3805Library.GetFlattenRecords().OfType<Artikelnummern>().Where(IsValidArtikel).ToArray());

		private IGrouping<ArtikelGroup, Artikelnummern>[] AlleArtikelGruppiert => _alleArtikelGruppiert ?? (_alleArtikelGruppiert = CreateArtikelNummernGroups());

		public IEnumerable<IProdukt> GetAlleProdukte()
		{
			// Each group is sorted by its main group's Revisionsdatum, newest first. The link uses
			// the newest record's DatanormNummer, which equals the group key's ArtikelId, and the
			// Produktelementdaten are passed in that same order. ToList runs the whole query at
			// once.
			return AlleArtikelGruppiert.Select(artikelGruppe => new { artikelGruppe, artikelNeusterDatensatz = artikelGruppe.OrderByDescending(a => a.ParentRecord.ProduktHauptgruppeI.ParentRecord.Revisionsdatum) }).
						Select(a => new
						{
							a,
							vorlaufdatensatz = a.artikelNeusterDatensatz.GroupBy(b => b.ParentRecord.ProduktHauptgruppeI.ParentRecord).First()
						}).Select(a => new
						{
							a,
							adapters = CreateAdapters(new DatanormLink(a.a.artikelGruppe.Key.HerstellerId, a.a.artikelNeusterDatensatz.First().DatanormNummer), a.a.artikelNeusterDatensatz.Select(b => b.ParentRecord.Produktelementdaten),
							GetErweiterungsVorlaufdaten(a.a.artikelGruppe.Key.HerstellerId, a.a.artikelGruppe.Key.Blatt))
						}).SelectMany(a => a.adapters).ToList();
		}

		/// <summary>
		/// Grouping key that overrides Equals and GetHashCode, so separately created keys with
		/// equal values land in one group.
		/// </summary>
		private class ArtikelGroup
		{
			private bool Equals(ArtikelGroup other)
			{
				return Blatt == other.Blatt && string.Equals(HerstellerId, other.HerstellerId) && string.Equals(ArtikelId, other.ArtikelId);
			}

			public override bool Equals(object obj)
			{
				if (obj == null) return false;
				if (ReferenceEquals(this, obj)) return true;
				// Exact type comparison, so an instance of a derived type never equals an
				// ArtikelGroup.
				if (obj.GetType() != this.GetType()) return false;
				return Equals((ArtikelGroup) obj);
			}

			public override int GetHashCode()
			{
				// unchecked lets the multiplication wrap on overflow instead of throwing. Example:
				// Blatt 1 with both strings null gives 1*397 = 397, then 397*397 = 157609.
				unchecked
				{
					var hashCode = Blatt;
					hashCode = (hashCode*397) ^ (HerstellerId != null ? HerstellerId.GetHashCode() : 0);
					hashCode = (hashCode*397) ^ (ArtikelId != null ? ArtikelId.GetHashCode() : 0);
					return hashCode;
				}
			}

			internal int Blatt { get; set; }
			internal string HerstellerId { get; set; }
			internal string ArtikelId { get; set; }

		}

		private IGrouping<ArtikelGroup, Artikelnummern>[] CreateArtikelNummernGroups()
		{
			// Records whose sheet number and manufacturer name the repository can't map to an id
			// are dropped here, so they never appear as products.
			return AlleArtikelnummerns.Select(artikelnummern => new
				{
					artikelnummern,
					vorlaufdatensatz = artikelnummern.ParentRecord.ProduktHauptgruppeI.ParentRecord
				})
				.Select(a => new
				{
					a,
					herstellerId = _herstellerRepository.TryGetHerstellerId(a.vorlaufdatensatz.BlattNummer, a.vorlaufdatensatz.Herstellername)
				}).Where(a => a.herstellerId != null)
				.GroupBy(a => new ArtikelGroup
				{
					Blatt = a.a.vorlaufdatensatz.BlattNummer,
					HerstellerId = a.herstellerId,
					ArtikelId = a.a.artikelnummern.DatanormNummer
				}, a => a.a.artikelnummern).Select(grouping => grouping).ToArray();
		}

		public IEnumerable<IProdukt> TryGetProdukte(DatanormLink datanormLink)
		{
			// Matches only the manufacturer id and article id, not Blatt, so the same article from
			// several sheets yields adapters from each group, and no match gives an empty
			// sequence. Unlike GetAlleProdukte, the result is deferred and built only when
			// enumerated.
			return AlleArtikelGruppiert.Where(grouping => grouping.Key.HerstellerId == datanormLink.HerstellerId && grouping.Key.ArtikelId == datanormLink.ArtikelId).Select(artikelGruppe => new { artikelGruppe, artikelNeusterDatensatz = artikelGruppe.OrderByDescending(a => a.ParentRecord.ProduktHauptgruppeI.ParentRecord.Revisionsdatum) }).
						Select(a => new
						{
							a,
							vorlaufdatensatz = a.artikelNeusterDatensatz.GroupBy(b => b.ParentRecord.ProduktHauptgruppeI.ParentRecord).First()
						}).Select(a => new
						{
							a,
							adapters = CreateAdapters(new DatanormLink(a.a.artikelGruppe.Key.HerstellerId, a.a.artikelNeusterDatensatz.First().DatanormNummer), a.a.artikelNeusterDatensatz.Select(b => b.ParentRecord.Produktelementdaten),
							GetErweiterungsVorlaufdaten(a.a.artikelGruppe.Key.HerstellerId, a.a.artikelGruppe.Key.Blatt))
						}).SelectMany(a => a.adapters);
		}
	}
}
