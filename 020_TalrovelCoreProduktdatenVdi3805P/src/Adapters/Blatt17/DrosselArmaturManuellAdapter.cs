/*
 * Adapts a manually set throttle valve to IDrosselArmaturManuell. It builds its curve once from
 * type data A through DrosselArmaturBerechnungsService and converts between kv values and settings
 * along that curve. Both conversions return null when the value falls outside the curve.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Core.Produktdaten.Armaturen;
using Talrovel.Core.Produktdaten.Exceptions;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt17
{
    public class DrosselArmaturManuellAdapter : DrosselArmaturAdapter, IDrosselArmaturManuell
    {
        private DatenReihe _kennlinie;

        public DrosselArmaturManuellAdapter(DatanormLink datanormLink, VentilGrunddaten bauteildaten, string hersteller)
            : base(datanormLink, bauteildaten, hersteller)
        {
        }

        public string TryBerechneEinstellwert(KvWert kvWert)
        {
            double einstellwert;
            try
            {
                // Only KvWertOutOfRangeException is turned into null; any other failure
                // propagates.
                einstellwert = DrosselArmaturBerechnungsService.BerechneEinstellwert(Kennlinie, kvWert);
            }
            catch (KvWertOutOfRangeException)
            {
                return null;
            }
            // Formatted to one decimal in the current culture, so 2.46 becomes "2.5", or "2,5"
            // under German culture.
            return string.Format("{0:F1}", einstellwert);
        }

        public KvWert? TryBerechneKvwert(double einstellung)
        {
            // The bounds are inclusive, and settings outside the curve give null instead of being
            // extrapolated.
            if (einstellung < Kennlinie.XMin || einstellung > Kennlinie.XMax)
                return null;

            return new KvWert(Kennlinie.ErzeugendeFunktion(einstellung));
        }

        public KvWert GetMaxKvWert()
        {
            // The limits come straight from type data A, independent of the cached Kennlinie.
            return DrosselArmaturBerechnungsService.BerechneMaximalenKvWert(TypDatenA);
        }

        public KvWert GetMinKvWert()
        {
            return DrosselArmaturBerechnungsService.BerechneMinimalenKvWert(TypDatenA);
        }

        public DatenReihe Kennlinie => _kennlinie ?? (_kennlinie = DrosselArmaturBerechnungsService.CreateKennlinie(TypDatenA));
    }
}
