/*
 * Holds a settable flag telling whether restricted labelling is active.
 */
namespace Talrovel.Beschriftung.Shared.Services.Contracts
{
    public class BeschriftungsRefreshController : IBeschriftungsRefreshController
    {
        public bool IstEingeschränkteBeschriftungAktiv { get; set; }
    }
}
