/*
 * Contract for a ring-line valve: operating limits, nominal width, two connections and
 * nominal-width-dependent pressure loss, plus a pressure-loss curve and four connection
 * geometries.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Armaturen
{
    public interface IRingleitungsArmatur : IArmaturBetriebsGrenzen, IArmaturMitNennweitenAbhängigenDruckverlust, IBauteilMitZweiAnschlüssen, IArmaturMitNennweite
    {
        /// <summary>
        /// Data series mapping volume flow to the resulting pressure loss.
        /// </summary>
        DatenReihe<Volumenstrom, Talrovel.Common.Domaintypes.Thermodynamik.DruckVerlust> Kennlinie { get;  }
        /// <summary>
        /// Through-passage inlet and outlet come first, then the ring's outgoing and incoming
        /// connections.
        /// </summary>
        IGeometrieAnschlussDaten EingangDurchgang { get; }
        IGeometrieAnschlussDaten AusgangDurchgang { get; }
        IGeometrieAnschlussDaten AbgangRing { get; }
        IGeometrieAnschlussDaten ZugangRing { get; }

        /// <summary>
        /// gibt aus, ob aufgrund der dimension die Armatur als Inliner Kompatibel angesehen wird
        /// </summary>
        bool IsInlinerCompatibel { get; }
    }
}
