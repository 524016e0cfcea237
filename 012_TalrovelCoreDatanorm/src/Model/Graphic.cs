/*
 * Entity for a manufacturer's graphic file, mapped to main.Graphic and keyed by manufacturer,
 * graphic id and Anbindeart. It links many-to-many to articles through the GraphicArtikel table
 * that the context configures.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Talrovel.Core.Datanorm.Model
{
    [Table("main.Graphic")]
    public class Graphic
    {
        /// <summary>
        /// The three Key columns form the composite key in Column order, and GraphicArtikel's left
        /// key repeats that order.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [StringLength(50)]
        public string HerstellerId { get; set; }

        [Key]
        [Column(Order = 1)]
        [StringLength(50)]
        public string GraphicId { get; set; }

        [Key]
        [Column(Order = 2)]
        [StringLength(50)]
        public string Anbindeart { get; set; }

        [StringLength(50)]
        public string Filename { get; set; }

        [Browsable(false)]
        [Required]
        public virtual Hersteller Hersteller { get; set; }

        [Browsable(false)]
        public virtual List<Artikel> Artikel { get; } = new List<Artikel>();
    }
}
