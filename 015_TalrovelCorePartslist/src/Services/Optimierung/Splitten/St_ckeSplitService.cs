/*
 * Splits parts-list pieces into stock lengths taken from a cutting list that is looked up by the
 * piece's DatanormLink. SplitteRohrStücke passes each piece through SplitStück, publishes progress
 * per piece and builds a new Stückliste from the results. Pieces without a link or without a
 * matching list pass through unchanged. ErmittleStückelung rounds the quantity up to a multiple of
 * the smallest size and fills it greedily from the largest size down. This relies on the sizes
 * being ordered largest first, as StückelungsListenReader orders them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Model;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Partslist.Extensions;

namespace Talrovel.Core.Partslist.Services.Optimierung.Splitten
{
    internal class StückeSplitService
    {
        #region Fields

        private readonly StückelungsListenRepository _stückelungsListenRepository;
        private readonly ProgressManager _progressManager; 

        #endregion

        #region .ctor

        public StückeSplitService(StückelungsListenRepository stückelungsListenRepository, ProgressManager progressManager)
        {
            _stückelungsListenRepository = stückelungsListenRepository;
            _progressManager = progressManager;
        }

        #endregion

        #region Methods

        public Stückliste SplitteRohrStücke(Stückliste stückliste)
        {
            var gesplittetesStücklistenStücke = new List<Stück>();

            var stückelungsEvent = new ProgressEvent("Ermittle Stückelung...", stückliste.Count);
            _progressManager.PublishProgress(stückelungsEvent);

            foreach (var fehlStück in stückliste)
            {
                // The piece's own quantity is the total to split, and "Stück" makes the results
                // count pieces instead of lengths.
                gesplittetesStücklistenStücke.AddRange(SplitStück(fehlStück, (decimal) fehlStück.Menge, "Stück"));

                stückelungsEvent.ProgressValue++;
                _progressManager.PublishProgress(stückelungsEvent);
            }

            return new Stückliste(gesplittetesStücklistenStücke);
        }

        internal IEnumerable<Stück> SplitStück(Stück stück, decimal gesamtMenge, string neueMengenEinheit)
        {
            Stück[] errechneteStücke;

            if (TrySplitStück(stück, gesamtMenge, neueMengenEinheit, out errechneteStücke))
                return errechneteStücke;

            return new[] {stück};
        }

        internal bool TrySplitStück(Stück stück, decimal gesamtMenge, string neueMengenEinheit, out Stück[] stücke)
        {
            // The out array is set even on the false paths.
            stücke = new Stück[] {};

            if (stück.DatanormLink == null)
                return false;

            var stückelungsListe = _stückelungsListenRepository.TryGetStückelungsListe(stück.DatanormLink);
            if (stückelungsListe == null)
                return false;

            stücke = ErmittleStückelung(stück, gesamtMenge, stückelungsListe, neueMengenEinheit);
            return true;
        }

        private Stück[] ErmittleStückelung(Stück ausgelegtesStück, decimal gesamtMenge,
            StückelungsListe stückelungsListe, string neueMengenEinheit)
        {
            var restMenge = gesamtMenge;

            // Meter-Menge muss ein Produkt sein, dass nicht die kleinste Stückelung unterschreitet
            var kleinsteStückelung = stückelungsListe.Stückelung.Last().Größe;
            // Example with sizes 6 and 2 and a total of 13: 13 % 2 = 1, so restMenge becomes 14. A
            // total of zero skips the loop and yields an empty array, and SplitStück then drops
            // the piece, because TrySplitStück still returns true.
            var rest = restMenge % kleinsteStückelung;
            if (rest > decimal.Zero)
                restMenge = restMenge - rest + kleinsteStückelung;                            

            var gestückeltesStuck = new List<Stück>();
            // Continuing the example: 6 fits twice (rest 2), then 2 fits once (rest 0). Because
            // the sizes are descending and the rest after each step is smaller than the size just
            // used, a normal step never picks the same size twice.
            while (restMenge > decimal.Zero)
            {
                var aktuelleStückelung =
                    stückelungsListe.Stückelung.FirstOrDefault(s => s.Größe <= restMenge);
                var smallest = false;
                // This happens only when the sizes are not multiples of the smallest one. Example:
                // sizes 5 and 3 with a total of 7 round up to 9, then 5 leaves 4, 3 leaves 1, and
                // nothing fits 1.
                if (aktuelleStückelung == null)
                {
                    // sonst kleinste
                    aktuelleStückelung = stückelungsListe.Stückelung.Last();
                    smallest = true;
                }
                
                // In the fallback the quotient is 0, so one smallest piece is taken, which
                // overshoots and drives restMenge negative to end the loop.
                var anzahlVonAktuellerStückelung = Math.Truncate(restMenge / aktuelleStückelung.Größe);
                if (anzahlVonAktuellerStückelung == decimal.Zero)
                    anzahlVonAktuellerStückelung = decimal.One;

                var datanormLink = new DatanormLink(aktuelleStückelung.Hersteller, aktuelleStückelung.ArtikelId);
                Stück gesplittetesStück = null;
                // Only the fallback merges into an existing piece of the smallest article; every
                // other step creates its own clone.
                if (smallest)
                    gesplittetesStück = gestückeltesStuck.FirstOrDefault(s => s.DatanormLink == datanormLink);
                if (gesplittetesStück == null)
                {
                    // The clone keeps the original's other properties; only quantity, article link
                    // and unit are reset.
                    gesplittetesStück = ausgelegtesStück.Clone();
                    gesplittetesStück.Menge = 0d;
                    gesplittetesStück.DatanormLink = datanormLink;
                    gesplittetesStück.MengenEinheit = neueMengenEinheit;
                    gestückeltesStuck.Add(gesplittetesStück);
                }

                // "Stück" adds the number of pieces; any other unit adds the covered length, count
                // times size.
                if (neueMengenEinheit == "Stück")
                    gesplittetesStück.Menge += (double) anzahlVonAktuellerStückelung;
                else
                    gesplittetesStück.Menge += (double)(anzahlVonAktuellerStückelung * aktuelleStückelung.Größe);

                restMenge -= anzahlVonAktuellerStückelung*aktuelleStückelung.Größe;
            }
            return gestückeltesStuck.ToArray();
        }

        #endregion
    }
}
