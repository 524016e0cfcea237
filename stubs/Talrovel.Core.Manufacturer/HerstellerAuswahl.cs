// Stand-in for the maker's manufacturer choice Talrovel.Core.Manufacturer: the manufacturers a drawing can be made
// for, each with the manufacturers whose products it may use, read from the manufacturer filter file of the program
// data (plain XML here: <HerstellerAuswahl><Hersteller Id=".." Name=".."><Erlaubt>id</Erlaubt>...</Hersteller>
// </HerstellerAuswahl>; a missing file gives none), the filter of the allowed manufacturers, the manager that
// applies a manufacturer's options and the event of a manufacturer change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Talrovel.Core.Manufacturer.HerstellerAuswahl
{
	public partial class HerstellerAuswahlDaten
	{
		public string HerstellerId { get; set; }

		public string Name { get; set; }

		public List<string> ErlaubteHersteller { get; set; } = new List<string>();
	}

	public partial interface IHerstellerAuswahlDatenCollection : IEnumerable<HerstellerAuswahlDaten>
	{
	}

	public partial class HerstellerAuswahlDatenCollection : IHerstellerAuswahlDatenCollection
	{
		private readonly List<HerstellerAuswahlDaten> _hersteller;

		public HerstellerAuswahlDatenCollection(string fileName)
		{
			_hersteller = !File.Exists(fileName)
				? new List<HerstellerAuswahlDaten>()
				: XElement.Load(fileName).Elements("Hersteller").Select(h => new HerstellerAuswahlDaten
				{
					HerstellerId = (string)h.Attribute("Id"),
					Name = (string)h.Attribute("Name"),
					ErlaubteHersteller = h.Elements("Erlaubt").Select(e => e.Value).ToList(),
				}).ToList();
		}

		public IEnumerator<HerstellerAuswahlDaten> GetEnumerator() => _hersteller.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	/// <summary>The manufacturers whose products may be used.</summary>
	public partial interface IHerstellerFilterRepository
	{
		bool IstErlaubt(string herstellerId);
	}

	public abstract partial class HerstellerFilterRepository : IHerstellerFilterRepository
	{
		private HashSet<string> _erlaubteHersteller;

		protected HerstellerFilterRepository(Func<IHerstellerAuswahlDatenCollection> herstellerAuswahlDatenCollectionFactory)
		{
			HerstellerAuswahlDatenCollectionFactory = herstellerAuswahlDatenCollectionFactory;
		}

		protected Func<IHerstellerAuswahlDatenCollection> HerstellerAuswahlDatenCollectionFactory { get; }

		protected abstract HashSet<string> CreateAllowedHersteller();

		public bool IstErlaubt(string herstellerId) => (_erlaubteHersteller ??= CreateAllowedHersteller()).Contains(herstellerId);
	}

	/// <summary>Applies a manufacturer's options to the trades of a document.</summary>
	public partial interface IHerstellerDatenManager
	{
		void Import(HerstellerAuswahlDaten hersteller);

		void ResetToCurrentHerstellerDefaults(string herstellerId);
	}
}
