using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.RohreFormstücke;


namespace Talrovel.Core.Produktdaten.TrinkwasserErwärmer
{
    /// <summary>
    /// Ein Kaltwasser-Wellrohrkühler.
    /// </summary>
    public interface IKaltwasserKühler : IProduktMitAnschlüssen, IProdukt, IProduktMitMaximalemBetriebsDruck
    {
        /// <summary>
        /// Gibt den KvWert zurück.
        /// </summary>
        KvWert KvWert { get; }

        /// <summary>
        /// Gibt den Anschluss am Kaltwasserausgang zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwcAusgang { get; }

        /// <summary>
        ///     Gibt den Anschluss am sekundärwasserseitigen Kaltwasser-Vorlauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwccEingang { get; }

        /// <summary>
        /// Gibt den <see cref="DatanormLink">Link</see> für die Datanorm-Daten der Umwälzpumpe zurück.
        /// </summary>
        DatanormLink DatanormLinkPwccPumpe { get; }
    }
}
