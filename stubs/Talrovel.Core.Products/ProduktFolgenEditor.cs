// Stand-in for the maker's product data Talrovel.Core.Products: what the product-sequence editor (052) calls: the
// product sequences (items, names, groups) of all trades, loading and saving them, the technical data and the
// connection/adapter services.
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Products
{
	public partial interface IGewerksProduktfolgenGruppenRepository
	{
		/// <summary>All product-sequence groups of a trade.</summary>
		IEnumerable<ProduktfolgenGruppe> GetProduktfolgenGruppen(string gewerkId);

		void SaveProduktfolgenGruppe(ProduktfolgenGruppe produktfolgenGruppe, string gewerkId);
	}

	public partial interface IProductServices
	{
		IAnschlussKompatibilitätsService AnschlussKompatibilitätsService { get; }

		IAdapterErmittlungsService AdapterErmittlungsService { get; }
	}

	public partial class ProductServices
	{
		public IAnschlussKompatibilitätsService AnschlussKompatibilitätsService { get; set; }

		public IAdapterErmittlungsService AdapterErmittlungsService { get; set; }
	}
}

namespace Talrovel.Core.BauteilLibrary.Model.Produktfolgen
{
	public partial interface IProduktfolge
	{
		string Id { get; }

		string Name { get; }

		IEnumerable<IProduktfolgeItem> Produkte { get; }
	}

	public partial interface IProduktfolgeItem
	{
		DatanormLink DatanormLink { get; }
	}

	/// <summary>The product sequences of one component symbol (its id).</summary>
	public partial class ProduktfolgenGruppe
	{
		public string Id { get; set; }
	}

	/// <summary>A named sequence of articles.</summary>
	public partial class Produktfolge : IProduktfolge
	{
		public string Name { get; set; }

		public List<ProduktfolgeItem> Produkte { get; set; } = new List<ProduktfolgeItem>();

		IEnumerable<IProduktfolgeItem> IProduktfolge.Produkte => Produkte;

		public bool Remove(ProduktfolgeItem produktfolgeItem) => Produkte.Remove(produktfolgeItem);
	}

	/// <summary>An article of a sequence; only active items are used.</summary>
	public partial class ProduktfolgeItem : IProduktfolgeItem
	{
		public DatanormLink DatanormLink { get; set; }

		public bool IsEnabled { get; set; }
	}
}
