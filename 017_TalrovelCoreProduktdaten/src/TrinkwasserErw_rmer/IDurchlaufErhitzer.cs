using System.ComponentModel.DataAnnotations;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using JetBrains.Annotations;


namespace Talrovel.Core.Produktdaten.TrinkwasserErwärmer
{
    /// <summary>
    ///     Ein Trinkwassererwärmer, der Trinkwasser im Durchlauf erwärmt.
    /// </summary>
    public interface IDurchlaufErhitzer : IProduktMitAnschlüssen, IProdukt, IProduktMitMaximalerBetriebsTemperatur,
        IProduktMitMaximalemBetriebsDruck
    {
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
        ///     Gibt den Druckverlust des PW-Kaltwassereingang zum PW-Warmwasserausgang in Betrieb zurück.
        /// </summary>
        DruckVerlust DruckVerlust { get; }

        /// <summary>
        ///     Gibt die Schaltdruckdifferenz zurück.
        /// </summary>
        /// <value>Die Schaltdruckdifferenz.</value>
        INennweitenUnabhängigerDruckverlust Schaltdruckdifferenz { get; }
    }
}
