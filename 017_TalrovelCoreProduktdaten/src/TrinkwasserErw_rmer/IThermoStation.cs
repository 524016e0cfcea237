using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.Common.Physics.WärmetauscherBerechnung.Telviro;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.TrinkwasserErwärmer
{
    /// <summary>
    /// Eine Wohnungsstation mit primärseitigem Heizkreisanschluss.
    /// </summary>
    public interface IThermoStation : IWohnungsWasserStation
    {
        /// <summary>
        /// Gibt den Anschluss am primärseitigen Heizungsvorlauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten HeizungPrimaerVorlauf { get; }

        /// <summary>
        /// Gibt den Anschluss am primärseitigen Heizungsrücklauf zurück.
        /// </summary>
        IGeometrieAnschlussDaten HeizungPrimaerRücklauf { get; }

        /// <summary>
        /// Gibt den Druckverlust zwischen dem Kaltwassereingang und dem Kaltwasserausgang zurück.
        /// </summary>
        INennweitenUnabhängigerKennlinienDruckverlust DruckverlustPwcEingangPwcAusgang { get; }

        /// <summary>
        /// Gibt den Druckverlust zwischen dem Kaltwassereingang und dem Warmwasserausgang zurück.
        /// </summary>
        INennweitenUnabhängigerKennlinienDruckverlust DruckverlustPwcEingangPwhAusgang { get; }

        /// <summary>
        /// Gibt den Druckverlust zwischen dem Zirkulationseingang und dem Warmwasserausgang zurück.
        /// </summary>
        INennweitenUnabhängigerKennlinienDruckverlust DruckverlustPwhcEingangPwhAusgang { get; }

        /// <summary>
        /// Gibt den Druckverlust zwischen dem primärseitigen Heizungsvorlauf und dem Heizungsrücklauf zurück.
        /// </summary>
        INennweitenUnabhängigerKennlinienDruckverlust DruckverlustHeizungPrimaer { get; }

        /// <summary>
        /// Gibt den maximalen Entnahmevolumenstrom zurück.
        /// </summary>
        Volumenstrom MaximaleEntnahme { get; }

        /// <summary>
        ///     Gibt die Stutzendurchmesser, Anschlussart et cetera am Kaltwasserausgang zurück.
        /// </summary>
        IGeometrieAnschlussDaten PwcAusgang { get; }

        /// <summary>
        ///     Gibt den <see cref="DatanormLink">Link</see> für die Datanorm-Daten der Pumpe am Zirkulationseingang zurück.
        /// </summary>
        DatanormLink DatanormLinkPwhcPumpe { get; }

        /// <summary>
        ///     Gibt den maximalen Heizungsmassenstrom primär der Anlage zurück.
        /// </summary>
        Massenstrom? MaximalerHeizungsMassenstrom { get; }

        /// <summary>
        ///     Gibt die <see cref="WärmetauscherBerechnungNachTelviroParameter">Parameter</see> der
        ///     Wärmeübertragerberechnung nach Telviro zurück.
        /// </summary>
        /// <value>Die Parameter der Berechnung zur Wärmeübertragerberechnung nach Telviro.</value>
        WärmetauscherBerechnungNachTelviroParameter WärmetauscherBerechnungNachTelviroParameter { get; }

        /// <summary>
        ///     Gibt die Reihe der Druckverluste zurück, die bei den vom Hersteller angegebenen Volumenströmen zwischen dem
        ///     Heizwasser-Vorlauf und dem Heizwasser-Rücklauf angegeben sind.
        /// </summary>
        DatenReihe<Volumenstrom, DruckVerlust> KennlinieHeizung { get; }
   }
}
