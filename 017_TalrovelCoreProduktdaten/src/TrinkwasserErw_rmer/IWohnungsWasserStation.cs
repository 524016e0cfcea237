using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.TrinkwasserErwärmer
{
    /// <summary>
    /// Ein Produkt, welches eine Wohnungsstation repräsentiert.
    /// </summary>
    public interface IWohnungsWasserStation : IProduktMitAnschlüssen, IProdukt, IProduktMitMaximalerBetriebsTemperatur,
        IProduktMitMaximalemBetriebsDruck
    {
        /// <summary>
        ///     Gibt den Anschluss am primärseitigen Kaltwasservorlauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwcEingang { get; }

        /// <summary>
        ///     Gibt den Anschluss am Warmwasserausgang zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwhAusgang { get; }

        /// <summary>
        /// Gibt den Anschluss am primärseitigen Warm- Wasserkreislauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwhcEingang { get; }

        /// <summary>
        /// Gibt den Primärwärmeerzeuger-Vorlaufanschluss zurück.
        /// </summary>
        IGeometrieAnschlussDaten VorlaufAnschluss { get; }

        /// <summary>
        /// Gibt den Primärwärmeerzeuger-Rücklaufanschluss zurück.
        /// </summary>
        IGeometrieAnschlussDaten RücklaufAnschluss { get; }
    }
}
