/*
 * Holds the pieces an accessory pass adds and the pieces it removes, both copied into arrays on
 * construction. Removals are de-duplicated by Stück's equality, so a piece suppressed by several
 * rules is listed once. Additions keep any duplicates. Concat merges two results into a new one.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Partslist.Model;

namespace Talrovel.Core.Partslist.Services.Zubehör
{
    public class ZubehörErmittlungsErgebnis
    {
        public ZubehörErmittlungsErgebnis(IEnumerable<Stück> hinzuZuFügendeStücke, IEnumerable<Stück> zuEntfernendeStücke)
        {
            HinzuZuFügendeStücke = hinzuZuFügendeStücke.ToArray();
            ZuEntfernendeStücke = zuEntfernendeStücke.Distinct().ToArray();
        }

        public IEnumerable<Stück> HinzuZuFügendeStücke { get; }

        public IEnumerable<Stück> ZuEntfernendeStücke { get; }

        public static ZubehörErmittlungsErgebnis Concat(ZubehörErmittlungsErgebnis ergebnis1, ZubehörErmittlungsErgebnis ergebnis2)
        {
            return new ZubehörErmittlungsErgebnis(ergebnis1.HinzuZuFügendeStücke.Concat(ergebnis2.HinzuZuFügendeStücke),
                ergebnis1.ZuEntfernendeStücke.Concat(ergebnis2.ZuEntfernendeStücke));
        }
    }
}
