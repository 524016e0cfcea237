/*
 * Base for fittings, with form part, pipe system and single-resistance code strings plus
 * temperature and pressure limits; IRohr declares similar strings but does not extend it.
 */
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IFormstück : IProdukt, IProduktMitMaximalerBetriebsTemperatur, IProduktMitMaximalemBetriebsDruck
    {
        string Formteil { get; }
        string Rohrsystem { get; }
        string EinzelwiderstandsKurzzeichenAsString { get; }
    }
}
