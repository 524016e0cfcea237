using System;

namespace Talrovel.Beschriftung.Neu.Model.Types
{
    /// <summary>
    /// Beschreibt die Einsatzart (Kategorie) der Beschriftung.
    /// </summary>
    public class BeschriftungsKategorie
    {
        public string BeschriftungId { get; set; }
        public string GewerkId { get; set; }

        public string HauptKategorie { get; set; }
        public string SubKategorie { get; set; }
        public string SubSubKategorie { get; set; }

        public Type BeschriftungsObjektTyp { get; set; }

        /// <summary>
        /// Es kann immer nur eine Entsprechung im BeschriftungsKategorieDictionary geben.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null BeschriftungsObjektTyp yields the id followed by "-" alone.
            return BeschriftungId + "-" + BeschriftungsObjektTyp?.ToString();
        }
    }
}
