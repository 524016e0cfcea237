/*
 * Supplies a fixed product information source: the property always returns Automatic.
 */
using Talrovel.Core.Datanorm.Contracts;

namespace Talrovel.Core.Datanorm.Model;

public class DefaultProductInformationSourceRepository : IProductInformationSourceRepository
{

	public ProductInformationSource ProductInformationSource => ProductInformationSource.Automatic;
}
