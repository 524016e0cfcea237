/*
 * Entity for a manufacturer's long text, keyed by manufacturer and long-text number. Articles
 * reference it through their HerstellerId and Langtextnummer columns.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Talrovel.Core.Datanorm.Model
{
    [Table("main.Langtext")]
    public class Langtext
    {
        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string HerstellerId { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string LangtextNr { get; set; }

        /// <summary>
        /// The property is spelled LangText but maps to the column Langtext, the same name as the
        /// class and table.
        /// </summary>
        [Column("Langtext")]
        public string LangText { get; set; }

        [Browsable(false)]
        [Required]
        public virtual Hersteller Hersteller { get; set; }

        [Browsable(false)]
        public virtual List<Artikel> Artikel { get; set; } = new List<Artikel>();
    }
}
