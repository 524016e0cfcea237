// Stand-in for the maker's product data Talrovel.Core.Products: the product data of all manufacturers (the product
// sequences of the components per trade).
using System.Collections.Generic;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;

namespace Talrovel.Core.Products
{
	public partial interface IUnfilteredProductData
	{
		IGewerksProduktfolgenGruppenRepository GewerksProduktfolgenGruppenRepository { get; }
	}

	public partial interface IGewerksProduktfolgenGruppenRepository
	{
		/// <summary>The product sequences of a component symbol for a trade.</summary>
		ProduktfolgenGruppe GetProduktfolgenGruppe(string symbolId, string gewerkId);
	}
}

namespace Talrovel.Core.BauteilLibrary.Model.Produktfolgen
{
	public partial class ProduktfolgenGruppe
	{
		public List<Produktfolge> Produktfolgen { get; set; } = new List<Produktfolge>();
	}

	public partial class Produktfolge
	{
		public string Id { get; set; }
	}
}
