using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Core.Produktdaten.Verteiler
{
    /// <summary>
    /// Beschreibung eines Verteilers mit mehreren Abgänge.
    /// </summary>
    public interface IVerteiler: RohreFormstücke.IProduktMitAnschlüssen, IProduktMitMaximalerBetriebsTemperatur, IProduktMitMaximalemBetriebsDruck
    {
        /// <summary>
        /// Gibt den Aufbau des Verteiler und Sammlers zurück.
        /// </summary>
        VerteilerAufbau VerteilerAufbau { get; }
        /// <summary>
        /// Gibt die Geometrie (Anschlussart, Stutzendurchmesser etc.) des seitlichen Heiz(kreis)anschlusses zurück.
        /// </summary>
        RohreFormstücke.IGeometrieAnschlussDaten SeitlicherStutzenAnschluss { get; }
        /// <summary>
        /// Gibt die Geometrie (Anschlussart, Stutzendurchmesser etc.) des Abgangsanschlusses zurück.
        /// </summary>
        RohreFormstücke.IGeometrieAnschlussDaten AbgangsAnschluss { get;}
        /// <summary>
        /// Gibt die Anzahl der Abgänge zurück.
        /// </summary>
        int  AnzahlAbgänge { get; }
        /// <summary>
        /// Gibt den Kv Wert zurück vom der seitliche Rohranschluss zu jeden anderen Rohanschluss.
        /// </summary>
        KvWert KvWert { get; }
        /// <summary>
        /// Gibt die Länge zurück.
        /// </summary>
        Länge Länge { get; }
        /// <summary>
        /// Gibt den Inhalt zurück.
        /// </summary>
        Volumen Inhalt { get; }
        /// <summary>
        /// Gibt den Querschnitt zurück.
        /// </summary>
        Fläche Querschnitt { get; }
    }
}
