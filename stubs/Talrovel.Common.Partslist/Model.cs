// Stand-in for the maker's Talrovel.Common.Partslist.Model (small working replacement): the parts-list item
// (Stück) with its named properties, the parts list (Stückliste) and the grouping contract of a list row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Common.Partslist.Model
{
	public partial class Stück
	{
		/// <summary>Rule and set condition fields that name the item's Datanorm link.</summary>
		public const string ArtikelNummerProperty = "datanorm";
		public const string HerstellerProperty = "manufacturer";

		public DatanormLink DatanormLink { get; set; }
		public double Menge { get; set; }
		public string MengenEinheit { get; set; }
		public string ArtikelBezeichnung { get; set; }
		public decimal Einzelpreis { get; set; }
		public TimeSpan MontageZeit { get; set; }
		public List<string> CadHandles { get; set; } = new List<string>();
		public string DocumentName { get; set; }
		public string DocumentDisplayName { get; set; }
		public string Gewerk { get; set; }
		public string Medium { get; set; }
		public string BauabschnittId { get; set; }
		public Dictionary<string, string> DynamicProperties { get; set; } = new Dictionary<string, string>();

		public IEnumerable<string> PropertiesToSave => DynamicProperties.Keys.ToArray();

		public string TryGetProperty(string name)
		{
			if (DynamicProperties.TryGetValue(name, out var value)) return value;
			if (name == ArtikelNummerProperty) return DatanormLink?.ArtikelId;
			if (name == HerstellerProperty) return DatanormLink?.HerstellerId;
			return null;
		}

		public string GetProperty(string name) => TryGetProperty(name);

		public void SetProperty(string name, string value) => DynamicProperties[name] = value;

		/// <summary>One item standing for the same part listed by several trades: quantity once, the trades joined by ';'.</summary>
		public static Stück ErzeugeKumuliertesBauteilStück(Stück[] stücke)
		{
			var first = stücke.First();
			var result = (Stück)first.MemberwiseClone();
			result.CadHandles = new List<string>(first.CadHandles);
			result.DynamicProperties = new Dictionary<string, string>(first.DynamicProperties);
			result.Gewerk = string.Join(";", stücke.Select(s => s.Gewerk).Distinct());
			return result;
		}
	}

	public partial class Stückliste : IEnumerable<Stück>
	{
		private readonly List<Stück> _stücke;

		public Stückliste()
			: this(Enumerable.Empty<Stück>())
		{
		}

		public Stückliste(IEnumerable<Stück> stücke)
		{
			_stücke = new List<Stück>(stücke);
		}

		public int Count => _stücke.Count;

		public void Add(Stück stück) => _stücke.Add(stück);

		public void Add(IEnumerable<Stück> stücke) => _stücke.AddRange(stücke.ToArray());

		public void Remove(IEnumerable<Stück> stücke)
		{
			foreach (var stück in stücke.ToArray()) _stücke.Remove(stück);
		}

		/// <summary>Puts the new item where the first of the replaced ones stood.</summary>
		public void Replace(IEnumerable<Stück> alte, Stück neu)
		{
			var alteStücke = alte.ToArray();
			var index = _stücke.IndexOf(alteStücke.First());
			Remove(alteStücke);
			_stücke.Insert(Math.Min(index, _stücke.Count), neu);
		}

		public IEnumerator<Stück> GetEnumerator() => _stücke.ToList().GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public partial class GliederungsEbene
	{
		public GliederungsEbene(string id)
		{
			Id = id;
		}

		public string Id { get; }

		public string DisplayName { get; set; }
	}

	public partial interface IGroupAble
	{
		Stück Stück { get; }
		GliederungsEbene[] GliederungsEbenen { get; set; }
		int HerstellerPriorität { get; }
		int HauptWarengruppenRowId { get; }
		string HauptWarengruppenBezeichnung { get; }
		int WarengruppenRowId { get; }
		string WarengruppenBezeichnung { get; }
		int DatanormRowId { get; }
		int SortId { get; }
	}
}
