/*
 * Wraps one VDI 3805 connection record as geometric connection data. Text fields are parsed into
 * enums, optional millimetre values are converted, and nullable coordinates are combined into a
 * point and a normal only when all three parts exist. ArmaturenGeometrieAnschlussDatenAdapter
 * always reports a valve connection. TrinkwasserErwärmerGeometrieAnschlussDatenAdapter keeps the
 * flag read from the record.
 */
using System;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.VDI3805.Blatt01;

namespace Talrovel.Core.Produktdaten.Anschlüsse
{
    /// <summary>
    /// The connection data of a VDI 3805 connection record.
    /// </summary>
    public class GeometrieAnschlussDatenAdapter : GeometrieAnschlussDatenAdapterBase
    {
        public GeometrieAnschlussDatenAdapter(Anschlussdaten anschlussdaten)
        {
            Anschlussdaten = anschlussdaten;
        }

        public Anschlussdaten Anschlussdaten { get; }

        /// <summary>
        /// Enum.Parse is case-sensitive here. It throws when the text names no member of
        /// AnschlussFormKennung, and it throws for null. The raw text is still available through
        /// AnschlussFormKennungAsString.
        /// </summary>
        public override AnschlussFormKennung AnschlussFormKennung => (AnschlussFormKennung)Enum.Parse(typeof(AnschlussFormKennung), Anschlussdaten.Anschlussform);
        public override string AnschlussFormKennungAsString => Anschlussdaten.Anschlussform;

        // The records name the function either by letter (E, A) or in full.
        public override AnschlussFunktion AnschlussFunktion
        {
            get
            {
                switch (Anschlussdaten.Anschlussfunktion)
                {
                    case "E":
                    case nameof(AnschlussFunktion.Eingang):
                        return AnschlussFunktion.Eingang;
                    case "A":
                    case nameof(AnschlussFunktion.Ausgang):
                        return AnschlussFunktion.Ausgang;
                    default:
                        // Any other text, including empty or null, is treated as Allround.
                        return AnschlussFunktion.Allround;
                }
            }
        }

        public override string VerbindungsArt => Anschlussdaten.Verbindungsart;
        /// <summary>
        /// Parsed the same way as the connection form, so unknown or null text throws.
        /// </summary>
        public override VerbindungsDurchmesserAngabe VerbindungsDurchmesserAngabe => (VerbindungsDurchmesserAngabe)Enum.Parse(typeof(VerbindungsDurchmesserAngabe), Anschlussdaten.VerbindungsdurchmesserAngabe);
        public override double? MaximalerVerbindungsdurchmesserInMillimeter => Anschlussdaten.MaximalerVerbindungsdurchmesser;
        /// <summary>
        /// A missing minimum is read as 0 mm, while a missing maximum stays null.
        /// </summary>
        public override double MinimalerVerbindungsdurchmesserInMillimeter => Anschlussdaten.MinimalerVerbindungsdurchmesser ?? 0;
        public override Länge? Einschubtiefe => Anschlussdaten.Einschubtiefe.HasValue ? Länge.FromMilliMeter(Anschlussdaten.Einschubtiefe.Value) : (Länge?)null;
        public override string DnString => Anschlussdaten.Dn;
        /// <summary>
        /// Only the exact value 1 marks a valve connection; null or any other number gives false.
        /// </summary>
        public override bool IsArmaturenAnschluss => Anschlussdaten.Armaturenanschluss == 1;

        /// <summary>
        /// A point is built only when X, Y and Z are all present. A single missing coordinate gives
        /// null, never a partial point.
        /// </summary>
        public override Point3d? PositionInMeter =>
            Anschlussdaten.PositionX.HasValue && Anschlussdaten.PositionY.HasValue && Anschlussdaten.PositionZ.HasValue
                ? new Point3d(Anschlussdaten.PositionX.Value, Anschlussdaten.PositionY.Value, Anschlussdaten.PositionZ.Value)
                : (Point3d?)null;

        /// <summary>
        /// Same rule as the position: all three components or null.
        /// </summary>
        public override Vector3d? Normale =>
            Anschlussdaten.NormaleX.HasValue && Anschlussdaten.NormaleY.HasValue && Anschlussdaten.NormaleZ.HasValue
                ? new Vector3d(Anschlussdaten.NormaleX.Value, Anschlussdaten.NormaleY.Value, Anschlussdaten.NormaleZ.Value)
                : (Vector3d?)null;
    }

    /// <summary>
    /// Connection of a valve.
    /// </summary>
    public class ArmaturenGeometrieAnschlussDatenAdapter : GeometrieAnschlussDatenAdapter
    {
        public ArmaturenGeometrieAnschlussDatenAdapter(Anschlussdaten anschlussdaten) : base(anschlussdaten)
        {
        }

        /// <summary>
        /// Overridden to true whatever the record's Armaturenanschluss field holds.
        /// </summary>
        public override bool IsArmaturenAnschluss => true;
    }

    /// <summary>
    /// Connection of a water heater or apartment station.
    /// </summary>
    public class TrinkwasserErwärmerGeometrieAnschlussDatenAdapter : GeometrieAnschlussDatenAdapter
    {
        /// <summary>
        /// Adds no overrides, so every property is read from the record as in the base adapter.
        /// </summary>
        public TrinkwasserErwärmerGeometrieAnschlussDatenAdapter(Anschlussdaten anschlussdaten) : base(anschlussdaten)
        {
        }
    }
}
