/*
 * Turns typed VDI 3805 sheet 2 sub-records of a valve's base data into KennlinienPunkt objects,
 * each holding one setting (numeric, alphanumeric, step count) and one characteristic value. The
 * abstract adapter leaves it to each subclass to pick its points from the ArmaturenGrunddaten, and
 * uses whether any were found to decide if a data set fits that subclass. The internal classes
 * each map one record type onto a point and differ only in which field becomes Value.
 */
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.VDI3805.Blatt02.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt02
{
    /// <summary>
    /// Base for valve adapters whose curve is built from type-specific sub-records; a subclass only
    /// has to say which points belong to it.
    /// </summary>
    public abstract class ArmaturMitTypSezifischenDatenAdapter : HeizungsArmaturAdapterBase
    {
        protected abstract KennlinienPunkt[] GetKennlinienPunkte(ArmaturenGrunddaten armaturenGrunddaten);

        protected ArmaturMitTypSezifischenDatenAdapter(
            DatanormLink datanormLink,
            ArmaturenGrunddaten bauteildaten, string hersteller) 
            : base(datanormLink, bauteildaten, hersteller)
        {
        }

        /// <summary>
        /// Returns every sub-record of the requested type in the order SubRecords yields them, or
        /// an empty array when there are none; it is virtual so a subclass can filter or reorder
        /// them.
        /// </summary>
        protected virtual TTypspezifischeDaten[] GetTypspezifischeDatens<TTypspezifischeDaten>(ArmaturenGrunddaten armaturenGrunddaten)
        {
            return armaturenGrunddaten.SubRecords.OfType<TTypspezifischeDaten>().ToArray();
        }

        /// <summary>
        /// A data set matches only when the subclass finds at least one curve point in it, so with
        /// no matching sub-records this returns false.
        /// </summary>
        public override bool IsMatchingBauteilDaten(ArmaturenGrunddaten armaturenGrunddaten)
        {
            return GetKennlinienPunkte(armaturenGrunddaten).Any();
        }
    }

    internal class TypSpezifischeDatenDAufKennlinienPunktAdapter : KennlinienPunkt
    {
        public TypSpezifischeDatenDAufKennlinienPunktAdapter(TypspezifischeDatenD typspezifischeDatenD)
        {
            EinstellungNumerisch = typspezifischeDatenD.EinstellungNumerisch;
            EinstellungAlphanumerisch = typspezifischeDatenD.EinstellungAlphanumerisch;
            SchritteEinstellung = typspezifischeDatenD.SchritteEinstellung;
            Value = typspezifischeDatenD.Sollwert;
        }
    }

    internal class TypSpezifischeDatenBAufKennlinienPunktAdapter : KennlinienPunkt
    {
        public TypSpezifischeDatenBAufKennlinienPunktAdapter(TypspezifischeDatenB typspezifischeDatenB)
        {
            EinstellungNumerisch = typspezifischeDatenB.EinstellungNumerisch;
            EinstellungAlphanumerisch = typspezifischeDatenB.EinstellungAlphanumerisch;
            SchritteEinstellung = typspezifischeDatenB.SchritteEinstellung;
            Value = typspezifischeDatenB.SollWertDp;
        }
    }

    /// <summary>
    /// Two adapters read the same C record: this one takes KvWert as the point value and the next
    /// one takes MaximalerVolumenstrom, so one record set can give both a Kv curve and a flow
    /// curve.
    /// </summary>
    internal class  TypSpezifischeDatenC_KvWert_AufKennlinienPunktAdapter : KennlinienPunkt
    {
        public TypSpezifischeDatenC_KvWert_AufKennlinienPunktAdapter(TypspezifischeDatenC typspezifischeDatenC)
        {
            EinstellungNumerisch = typspezifischeDatenC.EinstellungNumerisch;
            EinstellungAlphanumerisch = typspezifischeDatenC.EinstellungAlphanumerisch;
            SchritteEinstellung = typspezifischeDatenC.SchritteEinstellung;
            Value = typspezifischeDatenC.KvWert;
        }
    }

    internal class TypSpezifischeDatenC_Volumensrom_AufKennlinienPunktAdapter : KennlinienPunkt
    {
        public TypSpezifischeDatenC_Volumensrom_AufKennlinienPunktAdapter(TypspezifischeDatenC typspezifischeDatenC)
        {
            EinstellungNumerisch = typspezifischeDatenC.EinstellungNumerisch;
            EinstellungAlphanumerisch = typspezifischeDatenC.EinstellungAlphanumerisch;
            SchritteEinstellung = typspezifischeDatenC.SchritteEinstellung;
            Value = typspezifischeDatenC.MaximalerVolumenstrom;
        }
    }

    /// <summary>
    /// The A record names its setting fields differently (EinstellungANumerisch,
    /// SchrittweiteDerEinstellung) and supplies Kv as the value.
    /// </summary>
    internal class TypSpezifischeDatenAAufKennlinienPunktAdapter : KennlinienPunkt
    {
        public TypSpezifischeDatenAAufKennlinienPunktAdapter(TypspezifischeDatenA typspezifischeDatenA)
        {
            EinstellungNumerisch = typspezifischeDatenA.EinstellungANumerisch;
            EinstellungAlphanumerisch = typspezifischeDatenA.EinstellungAAlphanumerisch;
            SchritteEinstellung = typspezifischeDatenA.SchrittweiteDerEinstellung;
            Value = typspezifischeDatenA.Kv;
        }
    }
}
