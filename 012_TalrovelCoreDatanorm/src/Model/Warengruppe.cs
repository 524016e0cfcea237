/*
 * Entity for a product group, mapped to main.Warengruppe, belonging to one manufacturer. Groups
 * form a tree through ParentWarengruppeId, and each group can hold subgroups and articles.
 * Children merges both kinds of child into one sequence for display as a tree.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Talrovel.Core.Datanorm.Model
{
    [Table("main.Warengruppe")]
    public class Warengruppe
    {
        [Key]
        public long WarengruppeId { get; set; }

        [Required]
        [StringLength(50)]
        public string HerstellerId { get; set; }

        [StringLength(50)]
        public string KurzBezeichnung { get; set; }

        [StringLength(65535)]
        public string Bezeichnung { get; set; }

        /// <summary>
        /// Null marks a top-level group, which is how Hersteller.HauptWarengruppen selects the
        /// roots.
        /// </summary>
        public long? ParentWarengruppeId { get; set; }

        [Browsable(false)]
        [Required]
        public Hersteller Hersteller { get; set; }

        [Browsable(false)]
        public virtual Warengruppe ParentWarengruppe { get; set; }

        [Browsable(false)]
        public virtual List<Artikel> Artikel { get; } = new List<Artikel>();
        
        [Browsable(false)]
        public virtual List<Warengruppe> Warengruppen { get; } = new List<Warengruppe>();

        [Browsable(false)]
        [NotMapped]
        public virtual IEnumerable<object> Children { get { return Warengruppen.OfType<object>().Concat(Artikel); } }
    }
}
