/*
 * A settable data holder implementing IRohr. Nothing links its properties to one another, so the
 * caller fills each one. The per-medium limits return the same stored value for every medium, and
 * ToString shows Beschreibung.
 */
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Core.Produktdaten.RohreFormstücke
{
    /// <summary>
    /// A pipe as plain data, copied from a pipe adapter so it no longer needs the catalogue records.
    /// </summary>
    public class Rohr : IRohr
    {
        public string Produktname { get; set; }
        public string Beschreibung { get; set; }
        public DatanormLink DatanormLink { get; set; }
        public int Blattnummer { get; set; }
        /// <summary>
        /// Anschlüsse is stored separately from Anschluss1, Anschluss2, Eingang and Ausgang, and
        /// assigning one does not update the others.
        /// </summary>
        public IEnumerable<IGeometrieAnschlussDaten> Anschlüsse { get; set; }
        public IGeometrieAnschlussDaten Anschluss1 { get; set; }
        public IGeometrieAnschlussDaten Anschluss2 { get; set; }
        public Durchmesser Aussendurchmesser { get; set; }
        public double InhaltInLiterProMeter { get; set; }
        public Durchmesser Innendurchmesser { get; set; }
        public int Nennweite { get; set; }
        public string Formteil { get; set; }
        public string Rohrsystem { get; set; }
        public Länge RohrLänge { get; set; }
        public Länge NutzbareRohrLänge { get; set; }
        public Länge Rohrrauhigkeit { get; set; }
        public double SpezifischerWärmeverlustInWProMK { get; set; }
        public Länge Wandstärke { get; set; }
        public Wärmeleitfähigkeit MittlereWärmeleitfähigkeitRohr { get; set; }
        public Länge WanddickeRohr { get; set; }
        /// <summary>
        /// Nullable, unlike the pipe's own conductivity and wall thickness, so a pipe may carry no
        /// insulation values.
        /// </summary>
        public Wärmeleitfähigkeit? MittlereWärmeleitfähigkeitDämmung { get; set; }
        public Länge? WanddickeDämmung { get; set; }
        public bool IsVorgedämmt { get; set; }
        public string DaMals { get; set; }
        public bool IsBiegbar { get; set; }
        public bool WirdGebogenVerlegtDefaultWert { get; set; }
        public IGeometrieAnschlussDaten Eingang { get; set; }
        public IGeometrieAnschlussDaten Ausgang { get; set; }
        public string EinzelwiderstandsKurzzeichenAsString { get; set; }
        public Temperatur? MaximaleBetriebsTemperatur { get; set; }
        public Druck? MaximalerBetriebsDruck { get; set; }

        /// <summary>
        /// The medium is ignored, so every medium gets the same value. The result is null when it
        /// has not been set.
        /// </summary>
        public Temperatur? TryGetMaximaleBetriebsTemperatur(Medium medium) => MaximaleBetriebsTemperatur;

        public Druck? TryGetMaximalerBetriebsDruck(Medium medium) => MaximalerBetriebsDruck;

        /// <summary>
        /// Returns null when Beschreibung is not set.
        /// </summary>
        public override string ToString() => Beschreibung;
    }
}
