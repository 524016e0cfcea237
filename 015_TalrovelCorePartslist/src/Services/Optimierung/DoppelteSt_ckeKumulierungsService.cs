/*
 * Merges parts-list pieces that share document, CAD handles and Datanorm link into the single
 * piece from Stück.ErzeugeKumuliertesBauteilStück when SindKumulierbareStücke allows it; other
 * groups are copied over unchanged, in group order.
 */
using Talrovel.Common.Partslist.Model;
using System.Linq;

namespace Talrovel.Core.Partslist.Services.Optimierung;

internal class DoppelteStückeKumulierungsService
{
    public Stückliste KumuliereDoppelteStücke(Stückliste stückliste)
    {
        // The key joins document name, every CAD handle in its order and the link with ';', so the
        // same handles in another order form another group.
        var groupedStücke = stückliste.Select(stück => new
        {
            groupKey = stück.DocumentName + ";" + string.Join(";", stück.CadHandles) + ";" + stück.DatanormLink,
            stück
        }).GroupBy(a => a.groupKey, a => a.stück);
        var result = new Stückliste();
        foreach (var gr in groupedStücke)
        {
            var stücke = gr.ToArray();
            if (SindKumulierbareStücke(stücke))
            {
                result.Add(Stück.ErzeugeKumuliertesBauteilStück(stücke));
            }
            else
            {
                result.Add(stücke);
            }
        }

        return result;
    }

    private bool SindKumulierbareStücke(Stück[] stücke)
    {
        if (stücke.Length <= 1)
        {
            return false;
        }

        if (stücke.Any(s => s.MengenEinheit == "Meter"))
        {
            return false;
        }

        // Two pieces may not share a Gewerk: Gewerk A, A, B gives 2 distinct values for 3 pieces
        // and the group stays split.
        if (stücke.Select(s => s.Gewerk).Distinct().Count() < stücke.Length)
        {
            return false;
        }

        var menge = stücke.First().Menge;
        // With double.Epsilon as tolerance the quantities must in effect be exactly equal.
        if (stücke.Any(s => System.Math.Abs(s.Menge - menge) > double.Epsilon))
        {
            return false;
        }

        return true;
    }
}
