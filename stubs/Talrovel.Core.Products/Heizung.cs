// Stand-in for the product data Talrovel.Core.Products: the VDI catalogue lookups of the product data, as the
// heating library's heat-load take-over (028) calls them (the product data sets it to the VDI repository of 019 over the VDI catalogue of the program data).
using Talrovel.Core.Produktdaten.Repositories;

namespace Talrovel.Core.Products
{
	public partial interface IProductData
	{
		IVdiRepository VdiRepository { get; }
	}

	public partial interface IUnfilteredProductData
	{
		IVdiRepository VdiRepository { get; }
	}

	public partial class UnfilteredProductData
	{
		public IVdiRepository VdiRepository { get; set; }
	}
}

namespace Talrovel.Core.Products.Filter
{
	public partial class FilteredProductData
	{
		public IVdiRepository VdiRepository => _unfilteredProductData.VdiRepository;
	}
}
