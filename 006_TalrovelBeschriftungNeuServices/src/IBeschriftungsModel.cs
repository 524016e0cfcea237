/*
 * Labeling model holding the component to be labeled as a settable object.
 */
namespace Talrovel.Beschriftung.Neu.Services
{
    public interface IBeschriftungsModel
    {
        object ZuBeschriftendesBauteil { get; set; }
    }
}
