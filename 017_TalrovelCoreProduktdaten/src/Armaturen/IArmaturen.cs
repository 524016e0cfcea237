using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Armaturen
{
    /// <summary>
    /// Valve sized by a nominal width.
    /// </summary>
    public interface IArmaturMitNennweite
    {
        int? Nennweite { get; }
    }

    /// <summary>
    /// Highest flow the valve is rated for.
    /// </summary>
    public interface IArmaturBetriebsGrenzen
    {
        Volumenstrom MaximalerVolumenstrom { get; }
    }

    /// <summary>
    /// Pressure loss that depends only on the flow.
    /// </summary>
    public interface INennweitenUnabhängigerDruckverlust
    {
        DruckVerlust BerechneDruckverlust(Volumenstrom auslegungsVolumenstrom);
    }

    /// <summary>
    /// Pressure loss read off a measured curve.
    /// </summary>
    public interface INennweitenUnabhängigerKennlinienDruckverlust : INennweitenUnabhängigerDruckverlust
    {
        DatenReihe<Volumenstrom, DruckVerlust> Kennlinie { get; }
        void GetKennlinienBetriebsGrenzen(out Volumenstrom minimum, out Volumenstrom maximum);
    }

    /// <summary>
    /// Valve of the drinking-water network whose pressure loss follows from the flow.
    /// </summary>
    public interface IArmaturMitNennweitenAbhängigenDruckverlust : IArmatur, INennweitenUnabhängigerDruckverlust
    {
    }

    /// <summary>
    /// Tap: the flows it draws and the flow pressure it needs.
    /// </summary>
    public interface IEntnahmeArmatur : IArmatur
    {
        Volumenstrom PwcVolumenstrom { get; }
        Volumenstrom PwhVolumenstrom { get; }
        Druck MindestFliessdruck { get; }
        IGeometrieAnschlussDaten Eingang { get; }
        IGeometrieAnschlussDaten Ausgang { get; }
        IEnumerable<string> AvailableReglungsIds { get; }
    }

    /// <summary>
    /// Meter or measuring device, rated by nominal flow and pressure loss.
    /// </summary>
    public interface IMessZähleinrichtung : IArmaturMitNennweitenAbhängigenDruckverlust
    {
        Volumenstrom? NennVolumenstrom { get; }
        DruckVerlust? NennDruckverlust { get; }
    }

    /// <summary>
    /// Apparatus built into a line.
    /// </summary>
    public interface IApparat : IArmaturMitNennweitenAbhängigenDruckverlust
    {
    }

    /// <summary>
    /// Throttle valve with a Kv range.
    /// </summary>
    public interface IDrosselArmatur : IArmaturMitNennweitenAbhängigenDruckverlust, IArmaturMitNennweite
    {
        DatenReihe Kennlinie { get; }
        KvWert GetMaxKvWert();
        KvWert GetMinKvWert();
    }

    /// <summary>
    /// Throttle valve set by hand.
    /// </summary>
    public interface IDrosselArmaturManuell : IDrosselArmatur
    {
        string TryBerechneEinstellwert(KvWert kvWert);
        KvWert? TryBerechneKvwert(double einstellung);
    }

    /// <summary>
    /// Thermostatic throttle valve whose curve follows its adjustment.
    /// </summary>
    public interface IDrosselArmaturAutomatisch : IDrosselArmatur
    {
        DatenReihe GetSimulationsKennlinie(double adjustment);
    }

    /// <summary>
    /// Pressure reducer.
    /// </summary>
    public interface IDruckminderer : IArmaturMitNennweitenAbhängigenDruckverlust
    {
        IKennlinieFürEinstellbaresVentil<Druck> AusgangsseitigerDruck { get; }
        Massenstrom Massenstrom { get; }
    }
}
