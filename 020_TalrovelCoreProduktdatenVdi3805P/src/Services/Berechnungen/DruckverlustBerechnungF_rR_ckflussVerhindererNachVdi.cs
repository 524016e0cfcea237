/*
 * Computes the pressure loss of a non-return valve from its type C records. The records become a
 * flow-to-pressure-loss curve. That curve is interpolated below its largest flow, and a kv-based
 * calculation is used at or beyond it.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Generic;
using Talrovel.Common.Physics.Hydraulics;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Core.Produktdaten.Exceptions;
using DitaText = Talrovel.Common.Exceptions.DitaText;


namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen
{
    public static class DruckverlustBerechnungFürRückflussVerhindererNachVdi
    {
        public static DatenReihe<Volumenstrom, DruckVerlust> CreateKennlinie(IEnumerable<TypspezifischeDatenC> typDatenC)
        {
            // Records are sorted by Massenstrom, which is read as litres per hour and paired with
            // Differenzdruck in hPa.
            var ordered = typDatenC.OrderBy(typDaten => typDaten.Massenstrom.Value);

            if (ordered.Any() == false)
            {
                // no data -> taste the emptiness
                return new DatenReihe<Volumenstrom, DruckVerlust>(new WertePaar<Volumenstrom, DruckVerlust>[0]);
            }

            var wertepaar = new List<WertePaar<Volumenstrom, DruckVerlust>>();

            // A (0,0) point is prepended when the data starts above zero flow, so small flows
            // interpolate from the origin.
            if (ordered.First().Massenstrom.Value > 0)
            {
                wertepaar.Add(new WertePaar<Volumenstrom, DruckVerlust>(Volumenstrom.Zero, DruckVerlust.Zero));
            }

            foreach (var item in ordered)
            {
                wertepaar.Add(new WertePaar<Volumenstrom, DruckVerlust>(Volumenstrom.FromLtrProH(item.Massenstrom.Value), DruckVerlust.FromHPa(item.Differenzdruck.Value)));
            }

            return new DatenReihe<Volumenstrom, DruckVerlust>(wertepaar);
        }

        public static DruckVerlust BerechneDruckverlust(IEnumerable<TypspezifischeDatenC> typDatenC, Volumenstrom auslegungsVolumenstrom, System.Func<KvWert> getkvWert)
        {
            var kennlinie = CreateKennlinie(typDatenC);

            // getkvWert is called only for flows at or above the curve's largest flow.
            DruckVerlust endDruckverlust = auslegungsVolumenstrom < kennlinie.XMax ?
                kennlinie.ErzeugendeFunktion(auslegungsVolumenstrom) :
                HydraulicCalculator.BerechneDruckverlust(getkvWert(), auslegungsVolumenstrom);

            // A result below zero is rejected with an exception rather than returned.
            if (endDruckverlust < DruckVerlust.Zero)
            {
                throw new DruckverlustBerechnungsException(DitaText.NegativerDruckverlustFuerRueckflussverhinderer());
            }

            return endDruckverlust;
        }

    }
}
