// Stand-in for the maker's Talrovel.Core.Products (product data services): the technical data of a trade's product
// data, as the drinking-water balancing labels (047) read the valves' products.
using Talrovel.Core.Produktdaten.Repositories;

namespace Talrovel.Core.Products
{
	public partial interface IProductData
	{
		ITechnischeDatenRepository TechnischeDatenRepository { get; }
	}
}

namespace Talrovel.Core.Products.Filter
{
	public partial class FilteredProductData
	{
		public ITechnischeDatenRepository TechnischeDatenRepository => _unfilteredProductData.TechnischeDatenRepository;
	}
}
