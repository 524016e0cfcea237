/*
 * Entity recording an article price change as a manufacturer id, an article number and a price,
 * under a database-generated id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Talrovel.Core.Datanorm.Model
{
    [Table("main.PreisAenderung")]
    public class PreisAenderung
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long PreisAenderungId { get; set; }

        [StringLength(50)]
        public string HerstellerId { get; set; }

        [StringLength(100)]
        public string ArtikelNr { get; set; }

        public decimal Preis { get; set; }
    }
}
