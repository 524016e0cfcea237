/*
 * Extension methods that flatten an ITrinkwasserAuslegungsErgebnis into its Druckstufen and into
 * the ZirkulationsAnlagen of all of them, in Druckstufe order.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege;

namespace Talrovel.Studio.Hydraulic.Simulation.Services
{
    public static class TrinkwasserErgebnisFunctions
    {
        public static IEnumerable<IDruckstufe> GetDruckstufen(this ITrinkwasserAuslegungsErgebnis ergebnis)
        {
            // This is an iterator, so the null check runs on the first enumeration and not at the
            // call. A null result, or null Druckstufen, gives an empty sequence.
            if (ergebnis?.Druckstufen is null) yield break;
            foreach (var druckstufe in ergebnis.Druckstufen)
            {
                yield return druckstufe;
            }
        }

        public static IEnumerable<ITrinkwasserZirkulationsAnlage> GetZirkulationsAnlagen(this ITrinkwasserAuslegungsErgebnis ergebnis)
        {
            // Reads ergebnis.Druckstufen at call time, so a null result or null Druckstufen throws
            // here instead of yielding nothing.
            return ergebnis.Druckstufen.SelectMany(ds => ds.ZirkulationsAnlagen);
        }
    }
}
