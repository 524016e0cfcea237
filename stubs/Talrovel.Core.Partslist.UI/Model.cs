// Stand-in for the maker's Talrovel.Core.Partslist.UI (small working replacement): a row of items of one article
// summed up, and a Datanorm database to read article data from.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Partslist.Model;

namespace Talrovel.Core.Partslist.UI.Model
{
    /// <summary>
    /// Stücke desselben Artikels, zu einer Zeile zusammengefasst; Menge ist die Summe ihrer Mengen.
    /// </summary>
    public class KumulierteStücke
    {
        public KumulierteStücke(IEnumerable<Stück> stücke)
        {
            Stücke = stücke.ToArray();
        }

        public Stück[] Stücke { get; }

        public Stück Stück => Stücke.First();

        public double Menge => Stücke.Sum(s => s.Menge);
    }

    /// <summary>
    /// Eine Datanorm-Datenbank, aus der die Artikeldaten gelesen werden können.
    /// </summary>
    public class DatanormFile
    {
        public string FileName { get; set; }

        public string DisplayName { get; set; }
    }
}
