using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.RohreFormstücke;


namespace Talrovel.Core.Produktdaten.TrinkwasserErwärmer
{
    /// <summary>
    /// Ein primärseitig angeschlossener Trinkwassererwärmer.
    /// </summary>
    public interface IPwErwärmer : IProduktMitAnschlüssen, IProdukt, IProduktMitMaximalerBetriebsTemperatur,
        IProduktMitMaximalemBetriebsDruck
    {
        /// <summary>
        /// Gibt den Zeta-Wert vom Kaltwassereingang zum Warm- oder Mischwasserausgang zurück.
        /// </summary>
        ZetaWert PwcZetaWert { get; }
        /// <summary>
        /// Gibt den Zeta-Wert vom Warmwassereingang zum Warm- oder Mischwasserausgang zurück.
        /// </summary>
        ZetaWert PwhZetaWert { get; }

        /// <summary>
        /// Gibt den Zeta-Wert vom Warmwasser-Zirkulationseingang zum Warm- oder Mischwasserausgang zurück. Kann Null sein, falls dieser Eingang fehlt.
        /// </summary>
        ZetaWert? PwhcZetaWert { get; }

        /// <summary>
        /// Gibt den Anschluss am primärseitigen Kaltwasservorlauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwcAnschluss { get; }

        /// <summary>
        ///     Gibt den Anschluss am Warmwasser zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwhAnschluss { get; }

        /// <summary>
        /// Gibt den Anschluss am primärseitigen Warm- Wasserkreislauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwhcAnschluss { get; }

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
