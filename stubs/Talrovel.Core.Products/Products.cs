// Stand-in for the maker's product data Talrovel.Core.Products: the product data of all manufacturers.
namespace Talrovel.Core.Products
{
	public partial interface IUnfilteredProductData
	{
	}
}
