/*
 * Computes pressure loss from design flow and valve setting; the kv-settable valve and
 * differential-pressure regulator interfaces extend it.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Core.Produktdaten.HeizungsArmaturen
{
    public interface IEinstellungsAbhängigerDruckverlust
    {
        DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom, VentilEinstellung einstellung);
    }
}
