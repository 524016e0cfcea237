/*
 * Computes the pressure loss for any design flow from one fixed Kv value given at construction.
 * The relation between Kv, flow and loss is left to HydraulicCalculator, and unlike the
 * curve-based service there are no flow limits.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Core.Produktdaten.Armaturen;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt44
{
    public class KonstanterKvWertDruckverlustBerechnungsService : INennweitenUnabhängigerDruckverlust
    {
        private readonly KvWert _kvWert;

        public KonstanterKvWertDruckverlustBerechnungsService(KvWert kvWert)
        {
            _kvWert = kvWert;
        }

        public DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
        {
            return HydraulicCalculator.BerechneDruckverlust(_kvWert, auslegungsVolumenstrom);
        }
    }
}
