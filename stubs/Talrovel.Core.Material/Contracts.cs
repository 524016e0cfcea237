// Stand-in for the maker's material catalogue Talrovel.Core.Material: where product information comes from.
namespace Talrovel.Core.Material.Contracts
{
	public enum ProductInformationSource
	{
		Standard,
		Datanorm
	}

	public partial interface IProductInformationSourceRepository
	{
		ProductInformationSource ProductInformationSource { get; }
	}
}
