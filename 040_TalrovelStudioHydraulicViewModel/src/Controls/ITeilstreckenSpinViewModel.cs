/*
 * Spin control contract: a selected Teilstrecke number plus its lower and upper bounds.
 */
namespace Talrovel.Studio.Hydraulic.ViewModels.Controls
{
    public interface ITeilstreckenSpinViewModel
    {
        int? TeilstreckenNummer { get; set; }
        int? MaxTeilstreckenNummer { get; }
        int? MinTeilstreckenNummer { get; }
    }
}
