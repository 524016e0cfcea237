/*
 * Describes a pipe product by its diameters, wall data, nominal width, lengths, roughness,
 * capacity, heat loss, optional insulation data, bending flags, and inlet and outlet connections
 * next to the two it inherits.
 */
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    public interface IRohr : IBauteilMitZweiAnschlüssen, IProduktMitMaximalerBetriebsTemperatur, IProduktMitMaximalemBetriebsDruck
    {
        Durchmesser Aussendurchmesser { get; }
        /// <summary>
        /// Given in liters per meter of pipe; for example, 12 m at 0.2 l/m holds 2.4 l.
        /// </summary>
        double InhaltInLiterProMeter { get; }
        Durchmesser Innendurchmesser { get; }
        int Nennweite { get; }
        string Formteil { get; }
        string Rohrsystem { get; }
        Länge RohrLänge { get; }
        Länge NutzbareRohrLänge { get; }
        Länge Rohrrauhigkeit { get; }
        /// <summary>
        /// Heat loss per meter and kelvin, in W/(m·K).
        /// </summary>
        double SpezifischerWärmeverlustInWProMK { get; }
        Länge Wandstärke { get; }
        Wärmeleitfähigkeit MittlereWärmeleitfähigkeitRohr { get; }
        Länge WanddickeRohr { get; }
        /// <summary>
        /// Insulation conductivity and thickness are nullable, so a pipe may carry no insulation
        /// data.
        /// </summary>
        Wärmeleitfähigkeit? MittlereWärmeleitfähigkeitDämmung { get; }
        Länge? WanddickeDämmung { get; }
        bool IsVorgedämmt { get; }
        string DaMals { get; }
        bool IsBiegbar { get; }
        bool WirdGebogenVerlegtDefaultWert { get; }
        IGeometrieAnschlussDaten Eingang { get; }
        IGeometrieAnschlussDaten Ausgang { get; }

        string EinzelwiderstandsKurzzeichenAsString { get; }
        Temperatur? MaximaleBetriebsTemperatur { get; }
        Druck? MaximalerBetriebsDruck { get; }
    }
}
