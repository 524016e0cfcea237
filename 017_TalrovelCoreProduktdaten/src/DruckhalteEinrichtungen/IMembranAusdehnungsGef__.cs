/*
 * Describes a membrane expansion vessel by nominal capacity and factory pre-pressure; through
 * IEndständigesHeizungsBauteil it exposes one AnschlussDaten connection.
 */
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.HeizungsArmaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.DruckhalteEinrichtungen
{
    public interface IMembranAusdehnungsGefäß : IProduktMitAnschlüssen, IProduktMitMaximalerBetriebsTemperatur, IProduktMitMaximalemBetriebsDruck, IEndständigesHeizungsBauteil, IArmaturMitNennweite
    {
        /// <summary>
        /// Separate from the inherited maximum operating pressure; nothing here ties the two values
        /// together.
        /// </summary>
        Druck MaximalzulässigerBetriebsdruck { get; }
        Volumen NennInhalt { get; }
        Druck WerksseitigerVorDruck { get; }
    }
}
