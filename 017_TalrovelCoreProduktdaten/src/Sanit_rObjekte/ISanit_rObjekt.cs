/*
 * Describes a sanitary fixture by type text, a Du volume flow and a wastewater connection.
 */
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.SanitärObjekte
{
    public interface ISanitärObjekt : IProduktMitAnschlüssen
    {
        string SanitärObjektTyp { get; }
        Volumenstrom Du { get; }
        IGeometrieAnschlussDaten AbwasserAnschluss { get; }
    }
}
