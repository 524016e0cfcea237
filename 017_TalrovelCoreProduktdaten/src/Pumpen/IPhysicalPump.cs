/*
 * Describes a physical pump with application area, design type, nominal width, nominal pressure
 * text and one connection; design type and operating modes also come as strings.
 */
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Pumpen
{
    public interface IPhysicalPump : IPumpBase
    {
        string AvailablePumpOperatingModesAsString { get; }
        PumpenAnwendungsBereich HauptAnwendungsBereich { get; }
        PumpenBauart Bauart { get; }
        string BauartAsString { get; }
        int Nennweite { get; }
        string NominalerDruck { get; }
        IGeometrieAnschlussDaten Anschluss { get; }
    }
}
