// Stand-in for the maker's Talrovel.Core.Products (product data services): the members of the unfiltered
// product data that the parts-list parts (015, 016, 042) read.
using Talrovel.Core.HerstellerLibrary.Contracts;
using Talrovel.Core.Produktdaten.Repositories;

namespace Talrovel.Core.Products
{
	public partial interface IUnfilteredProductData
	{
		ITechnischeDatenRepository TechnischeDatenRepository { get; }

		IHerstellerRepository HerstellerRepository { get; }
	}
}
