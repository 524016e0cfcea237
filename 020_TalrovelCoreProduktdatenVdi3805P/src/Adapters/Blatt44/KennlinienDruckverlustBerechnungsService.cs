/*
 * Computes a pressure loss for a design flow from a stored curve of flow against pressure loss.
 * Within the curve, the curve's generating function gives the value. Above XMax, a Kv value is
 * derived from the curve's last point and used to extrapolate the loss. The curve and its flow
 * limits are exposed read-only.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.Core.Produktdaten.Armaturen;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt44
{
    public class KennlinienDruckverlustBerechnungsService : INennweitenUnabhängigerKennlinienDruckverlust
    {
        private readonly DatenReihe<Volumenstrom, DruckVerlust> _kennlinie;

        public KennlinienDruckverlustBerechnungsService(DatenReihe<Volumenstrom, DruckVerlust> kennlinie)
        {
            _kennlinie = kennlinie;
        }

        public DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom)
        {
            DruckVerlust druckVerlust;
            // Only flows above XMax extrapolate: the Kv value at the end point (XMax, f(XMax)) is
            // passed to HydraulicCalculator with the larger flow. Flows below XMin are not caught
            // here and still go to the generating function.
            if (auslegungsVolumenstrom > _kennlinie.XMax)
            {
                // Extrapolation des Volumenstroms
                druckVerlust = HydraulicCalculator.BerechneDruckverlust(HydraulicCalculator.BerechneKvWert(_kennlinie.ErzeugendeFunktion(_kennlinie.XMax), _kennlinie.XMax), auslegungsVolumenstrom);
            }
            else
            {
                druckVerlust = _kennlinie.ErzeugendeFunktion(auslegungsVolumenstrom);
            }

            return druckVerlust;
        }

        /// <summary>
        /// Reports the curve's own XMin and XMax; BerechneDruckverlust does not clamp to these
        /// limits.
        /// </summary>
        public void GetKennlinienBetriebsGrenzen(out Volumenstrom minimum, out Volumenstrom maximum)
        {
            minimum = _kennlinie.XMin;
            maximum = _kennlinie.XMax;
        }

        public DatenReihe<Volumenstrom, DruckVerlust> Kennlinie => _kennlinie;
    }
}
