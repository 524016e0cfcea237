/*
 * Exposes the currently selected ProductInformationSource. The enum's three values carry
 * Description attributes, which supply German display texts for each choice.
 */
namespace Talrovel.Core.Datanorm.Contracts
{
    public interface IProductInformationSourceRepository
    {
        ProductInformationSource ProductInformationSource { get; }
    }

    public enum ProductInformationSource
    {
        [System.ComponentModel.Description("Automatisch")]
        Automatic,
        [System.ComponentModel.Description("Online")]
        Online,
        [System.ComponentModel.Description("Offline")]
        Offline,
    }
}
