/*
 * Entity for a manufacturer, keyed by HerstellerId, which owns its articles, long texts, dimension
 * records, graphics, product groups and performance records. The context deletes all of these with
 * it. Every list is initialized, so it is never null on a new instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Talrovel.Core.Datanorm.Model
{
    [Table("main.Hersteller")]
    public class Hersteller
    {
        [Key]
        [StringLength(50)]
        public string HerstellerId { get; set; }


        [Browsable(false)]
        [NotMapped]
        public virtual IEnumerable<Warengruppe> HauptWarengruppen
        {
            // Top-level groups are those whose ParentWarengruppe is null. The result is computed
            // on each read from Warengruppen and is not stored.
            get { return Warengruppen.Where(w => w.ParentWarengruppe == null); }
        }

        [Browsable(false)]
        public virtual List<Artikel> Artikel { get; set; } = new List<Artikel>();

        [Browsable(false)]
        public virtual List<Langtext> Langtexte { get; set; } = new List<Langtext>();

        [Browsable(false)]
        public virtual List<DimensionsSatz> DimensionsSaetze { get; set; } = new List<DimensionsSatz>();

        [Browsable(false)]
        public virtual List<Graphic> Graphics { get; set; } = new List<Graphic>();

        [Browsable(false)]
        public virtual List<Warengruppe> Warengruppen { get; set; } = new List<Warengruppe>();

        [Browsable(false)]
        public virtual List<LeistungsSatz> LeistungsSaetze { get; set; } = new List<LeistungsSatz>();
    }
}
