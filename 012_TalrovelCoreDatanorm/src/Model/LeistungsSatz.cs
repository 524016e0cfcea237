/*
 * Entity for an article's labour time in minutes, keyed by manufacturer and article number, with a
 * one-character flag. Both Artikel and Hersteller are required.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Talrovel.Core.Datanorm.Model
{
    [Table("main.LeistungsSatz")]
    public class LeistungsSatz
    {
        /// <summary>
        /// The composite key is HerstellerId then ArtikelNr, by Column order.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string HerstellerId { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string ArtikelNr { get; set; }

        [StringLength(1)]
        public string Merker1 { get; set; }

        public double ArbeitszeitInMinuten { get; set; }

        [Browsable(false)]
        [Required]
        public virtual Artikel Artikel { get; set; }

        [Browsable(false)]
        [Required]
        public virtual Hersteller Hersteller { get; set; }
    }
}
