using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using JetBrains.Annotations;

namespace Talrovel.Core.Produktdaten.TrinkwasserErwärmer
{
    /// <summary>
    /// Ein Trinkwassererwärmer.
    /// </summary>
    public interface IThermoBox : IProduktMitAnschlüssen, IProdukt, IProduktMitMaximalerBetriebsTemperatur,
        IProduktMitMaximalemBetriebsDruck
    {
        /// <summary>
        /// Gibt die zur Wahl stehenden Kv-Werte zurück.
        /// </summary>
        KvWert[] kvWerte { get; }

        /// <summary>
        /// Gibt die Anzahl der nebeneinander angeordneten Geräte zurück.
        /// </summary>
        int AnzahlGeräte { get; }

        /// <summary>
        /// Gibt den minimal erforderlichen Volumenstrom zurück.
        /// </summary>
        Volumenstrom MindestVolumenstrom { [UsedImplicitly] get; }

        /// <summary>
        /// Gibt die Leistung bei einer Temperatur von 75°C zurück.
        /// </summary>
        Leistung LeistungBei75Grad { [UsedImplicitly] get; }

        /// <summary>
        ///     Gibt den Anschluss am primärseitigen Kaltwasservorlauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwcEingang { get; }

        /// <summary>
        ///     Gibt den Anschluss am sekundärwasserseitigen Warmwasserausgang zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwhAusgang { get; }

        /// <summary>
        ///     Gibt den Anschluss am sekundärwasserseitigen Kaltwassereingang zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwhcEingang { get; }

        /// <summary>
        /// Gibt die Druckverlust über den Kaltwassereingang zum Warmwasserausgang zurück.
        /// </summary>
        /// <param name="kvWert">Der gewählte Kv-Wert.</param>
        /// <returns>Der Druckverlust.</returns>
        INennweitenUnabhängigerDruckverlust GetDruckverlustBerechnung(KvWert kvWert);
    }
}
