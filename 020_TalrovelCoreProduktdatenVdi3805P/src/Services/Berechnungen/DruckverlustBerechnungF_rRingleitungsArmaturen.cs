using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Kennlinien;
using Talrovel.VDI3805.Blatt17.Records;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Produktdaten.Exceptions;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Services.Berechnungen
{
    public static class DruckverlustBerechnungFürRingleitungsArmaturen
    {
        /// <summary>
        /// Orders by flow and adds a (0,0) origin when the first point has positive flow, so flows
        /// below the first measured point are interpolated from zero.
        /// </summary>
        private static DatenReihe CreateKennlinie(IEnumerable<TypspezifischeDatenJ> typDatenJ)
        {
            var datenreihe = new DatenReihe();

            var ordered = typDatenJ.OrderBy(typDaten => typDaten.DurchflussImDurchgang);

            // An empty sequence gives an empty curve.
            if (ordered.Any() == false)
            {
                // no data -> taste the emptiness
                return datenreihe;
            }

            if (ordered.First().DurchflussImDurchgang.Value > 0)
            {
                // Add the typical first entry for XMin = 0l/h -> set as ZeroPoint(0d, 0d)
                datenreihe.Add(new WertePaar(0, 0));
            }

            foreach (var item in ordered)
            {
                datenreihe.Add(new WertePaar(item.DurchflussImDurchgang.Value, item.DruckdifferenzImDurchgang.Value));
            }

            return datenreihe;
        }

        public static DruckVerlust BerechneDruckverlust(IEnumerable<TypspezifischeDatenJ> typDatenJ, Volumenstrom auslegungsVolumenstrom)
        {
            var kennlinie = CreateKennlinie(typDatenJ);

            // A zero flow returns zero before the curve is read, so an empty curve causes no error
            // at this point.
            if (auslegungsVolumenstrom.InLtrProH == 0)
            {
                return DruckVerlust.Zero; //  Exception kann sonst nicht umgangen werden, wenn noch keine Massenstrom verfügbar ist
            }

            DruckVerlust enddruckverlust;

            // Sollte der Volumenstrom außerhalb des maximalen X-Wertes liegen ( = XMax), dann Anstieg des Druckverlust aus den letztem beden Wertpaaren ermitteln.
            if (auslegungsVolumenstrom.InLtrProH > kennlinie.XMax)
            {
                // Anstieg aus den letzt Wertpaaren holen und Endwert endwert neu hinterlegen
                WertePaar wertePaarMax = kennlinie.WertePaare[kennlinie.WertePaare.Count - 1];
                // Beyond XMax, the curve is extended linearly through the last two points. This
                // needs at least two points, which the added origin provides when there is one
                // data row with positive flow. Example: points (100,2) and (200,6) with 250 l/h
                // give 0.04·50+6 = 8 hPa.
                var wertePaarMinus1 = kennlinie.WertePaare[kennlinie.WertePaare.Count - 2];

                // Grade aus den beiden letzten Wertpaaren ermitteln und den Anstieg berechnen
                var anstieg = (wertePaarMax.Y - wertePaarMinus1.Y)/
                              (wertePaarMax.X - wertePaarMinus1.X);

                //( (Yl2-Yl1) / (Xl2-Xl1)) * (Auslegungsvolumenstrom - Maximaler X-Wert der Kennlinie)) + Maximaler Druckverlust der Kennlinie
                enddruckverlust = DruckVerlust.FromHPa(anstieg*(auslegungsVolumenstrom.InLtrProH - kennlinie.XMax) + wertePaarMax.Y);
            }
            else
            {
                enddruckverlust = DruckVerlust.FromHPa(kennlinie.ErzeugendeFunktion(auslegungsVolumenstrom.InLtrProH));
            }

            // Linear extension of a falling final segment can go below zero; this is rejected.
            if (enddruckverlust < DruckVerlust.Zero)
            {
                throw new DruckverlustBerechnungsException(DitaText.NegativerDruckverlustInRingleitungsArmatur());
            }

            return enddruckverlust;
        }
    }
}
