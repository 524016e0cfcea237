/*
 * Describes a heating safety valve whose response pressure and maximum protectable heat-generator
 * power are each given as characteristics of the adjustable valve; as an end-of-line heating
 * component it has one connection.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.HeizungsArmaturen
{
    public interface IHeizungsSicherheitsVentil : IArmatur, IProduktMitMaximalerBetriebsTemperatur, IProdukt, IProduktMitMaximalemBetriebsDruck, IArmaturMitNennweite, IEndständigesHeizungsBauteil, IProduktMitAnschlüssen
    {
        IKennlinieFürEinstellbaresVentil<Druck> AnsprechdruckKennlinie { get; }
        IKennlinieFürEinstellbaresVentil<Leistung> MaximaleHeizleistungWärmeerzeugerKennlinie { get; }
    }
}
