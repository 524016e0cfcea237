/*
 * Contract for a valve with two connections and a nominal width whose pressure loss follows a
 * characteristic curve.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Armaturen
{
    public interface IVentilMitKennlinie : IArmaturMitNennweitenAbhängigenDruckverlust, IBauteilMitZweiAnschlüssen, IArmaturMitNennweite
    {
        /// <summary>
        /// Data series mapping volume flow to pressure loss.
        /// </summary>
        DatenReihe<Volumenstrom, Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust> Kennlinie { get; }
    }
}
