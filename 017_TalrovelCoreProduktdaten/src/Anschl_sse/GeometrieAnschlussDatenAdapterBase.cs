using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Produktdaten.RohreFormstücke;

namespace Talrovel.Core.Produktdaten.Anschlüsse
{
    /// <summary>
    /// Connection data with its place and outward direction in the product (metres), as needed to
    /// measure distances between connections.
    /// </summary>
    public abstract class GeometrieAnschlussDatenAdapterBase : IGeometrieAnschlussDaten
    {
        /// <summary>
        /// Connection kinds that may stand in for the wanted ones when adapters are chained.
        /// </summary>
        public static readonly string[] AlternativeVerbindungsarten = new string[0];

        public abstract AnschlussFormKennung AnschlussFormKennung { get; }
        public virtual string AnschlussFormKennungAsString => AnschlussFormKennung.ToString();
        public abstract AnschlussFunktion AnschlussFunktion { get; }
        public abstract string VerbindungsArt { get; }
        public abstract VerbindungsDurchmesserAngabe VerbindungsDurchmesserAngabe { get; }
        public abstract double? MaximalerVerbindungsdurchmesserInMillimeter { get; }
        public abstract double MinimalerVerbindungsdurchmesserInMillimeter { get; }
        public abstract Länge? Einschubtiefe { get; }
        public abstract string DnString { get; }
        public abstract bool IsArmaturenAnschluss { get; }
        public abstract Point3d? PositionInMeter { get; }
        public abstract Vector3d? Normale { get; }

        public override string ToString() => $"{AnschlussFormKennungAsString} {VerbindungsArt} {DnString}";
    }

    /// <summary>
    /// The DN 15 connection of a standard corner valve, used where no product gives one.
    /// </summary>
    public class StandardEckventilAnschlussDn15 : GeometrieAnschlussDatenAdapterBase
    {
        public override AnschlussFormKennung AnschlussFormKennung => AnschlussFormKennung.Nippel;
        public override AnschlussFunktion AnschlussFunktion => AnschlussFunktion.Ausgang;
        public override string VerbindungsArt => string.Empty;
        public override VerbindungsDurchmesserAngabe VerbindungsDurchmesserAngabe => VerbindungsDurchmesserAngabe.Nennweite;
        public override double? MaximalerVerbindungsdurchmesserInMillimeter => null;
        public override double MinimalerVerbindungsdurchmesserInMillimeter => 15;
        public override Länge? Einschubtiefe => null;
        public override string DnString => "15";
        public override bool IsArmaturenAnschluss => true;
        public override Point3d? PositionInMeter => null;
        public override Vector3d? Normale => null;
    }
}
