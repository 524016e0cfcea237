/*
 * Works with valve curves that map a numeric setting to a kv value. It builds the curve from type
 * A records in rising setting order, reads the curve's largest and smallest kv, and inverts it by
 * bisection to find the setting that yields a requested kv.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Exceptions;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen
{
    public class DrosselArmaturBerechnungsService
    {
        public static double BerechneEinstellwert(DatenReihe kennlinie, KvWert kvWert)
        {
            double a = kennlinie.XMin;
            double b = kennlinie.XMax;
            double einstellwert = 0;
            bool wertGefunden = false;

            // The bisection assumes kv rises with the setting. It stops once the computed kv is
            // within 0.005 m³/h of the target, or when the midpoint has moved within 0.001 of
            // either end, which means the target lies outside the curve.
            for (bool breakout = false; !wertGefunden && !breakout; breakout = (Math.Abs(kennlinie.XMax - einstellwert) < 0.001) || (Math.Abs(einstellwert - kennlinie.XMin) < 0.001))
            {
                einstellwert = (a + b) / 2;   // Binärsuche nach Mitte...
                var kvWertBerechnet = kennlinie.ErzeugendeFunktion(einstellwert);

                if (kvWertBerechnet < kvWert.InM3ProH)
                {
                    a = einstellwert;       // trim left...
                }
                else
                {
                    b = einstellwert;       // trim right
                }

                wertGefunden = Math.Abs(kvWertBerechnet - kvWert.InM3ProH) < 0.005;
            }

            // This is reached only through the end-of-range stop; the message carries the
            // requested kv with two decimals.
            if (!wertGefunden)
            {
                throw new Exceptions.KvWertOutOfRangeException(DitaText.KvWertFuerVentilKannNichtEingestelltWerden(kvWert.InM3ProH.ToString("F2")));
            }

            return einstellwert;
        }

        public static KvWert BerechneMaximalenKvWert(IEnumerable<TypspezifischeDatenA> typDatenA)
        {
            var kennlinie = CreateKennlinie(typDatenA);
            return KvWert.FromM3ProH(kennlinie.WertePaare.Max(s => s.Y));
        }

        public static KvWert BerechneMinimalenKvWert(IEnumerable<TypspezifischeDatenA> typDatenA)
        {
            var kennlinie = CreateKennlinie(typDatenA);
            return KvWert.FromM3ProH(kennlinie.WertePaare.Min(s => s.Y));
        }

        public static DatenReihe CreateKennlinie(IEnumerable<TypspezifischeDatenA> typDatenA)
        {
            var kennlinie = new DatenReihe();

            // When the last setting is not larger than the first, including equal or null ends,
            // the records are reversed so that the settings ascend.
            var a = typDatenA.Last().EinstellungNumerisch;
            var e = typDatenA.First().EinstellungNumerisch;

            // evlt. ist eine kennlinie absteigend
            foreach (TypspezifischeDatenA typDaten in a > e ? typDatenA : typDatenA.Reverse())
            {
                // .Value throws for a record that has no setting or no kv value.
                kennlinie.Add(new WertePaar(typDaten.EinstellungNumerisch.Value, typDaten.KvWertEinstellung.Value));
            }

            return kennlinie;
        }
    }
}
