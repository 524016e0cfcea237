/*
 * Contract for a readable and writable restricted-labelling flag.
 */
namespace Talrovel.Beschriftung.Shared.Services.Contracts
{
    public interface IBeschriftungsRefreshController
    {
        bool IstEingeschränkteBeschriftungAktiv { get; set; }
    }
}
