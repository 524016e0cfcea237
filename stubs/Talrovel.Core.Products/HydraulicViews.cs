// Stand-in for the maker's product data Talrovel.Core.Products: the filtered product data of the open drawing that
// the hydraulic view models (040) read product sequences from.
namespace Talrovel.Core.Products
{
	using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;

	public partial interface IProductData
	{
		IProduktfolgenGruppenRepository ProduktfolgenGruppenRepository { get; }
	}

	public partial interface IProduktfolgenGruppenRepository
	{
		ProduktfolgenGruppe GetProduktfolgenGruppe(string symbolId);
	}
}
