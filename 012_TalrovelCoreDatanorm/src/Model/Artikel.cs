/*
 * Entity for a Datanorm article, mapped to the main.Artikel table. Most of its text fields are
 * capped at 50 characters, and ArtikelNr is capped at 100. It links to a required manufacturer and
 * to an optional product group, long text and performance record, and holds lists of graphics and
 * dimension records. Image is not stored in the database: it holds a per-instance picture and
 * falls back to one default image shared by all articles.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Windows.Media;
using Talrovel.Common.Graphics;

namespace Talrovel.Core.Datanorm.Model
{
    [Table("main.Artikel")]
    public class Artikel
    {
        /// <summary>
        /// Shared by every Artikel instance and filled on the first read of DefaultImage.
        /// </summary>
        private static ImageSource _defaultImage;
        private ImageSource _image;

        #region Eigenschaften

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ArtikelId { get; set; }

        [StringLength(50)]
        public string HerstellerId { get; set; }

        [StringLength(100)]
        public string ArtikelNr { get; set; }

        [StringLength(50)]
        public string Anbindnummer { get; set; }

        [StringLength(50)]
        public string EAN { get; set; }

        [StringLength(50)]
        public string Feld14 { get; set; }

        [StringLength(50)]
        public string Feld15 { get; set; }

        [StringLength(50)]
        public string Feld16 { get; set; }

        [StringLength(50)]
        public string Feld27 { get; set; }

        [StringLength(50)]
        public string Feld28 { get; set; }

        [StringLength(50)]
        public string Herstellernummer { get; set; }

        [StringLength(50)]
        public string Herstellertype { get; set; }

        [StringLength(50)]
        public string Katalogseite { get; set; }

        [StringLength(50)]
        public string Kostenart { get; set; }

        [StringLength(50)]
        public string Kurztext1 { get; set; }

        [StringLength(50)]
        public string Kurztext2 { get; set; }

        [StringLength(50)]
        public string Lagermerker { get; set; }

        [StringLength(50)]
        public string Langtextnummer { get; set; }

        [StringLength(50)]
        public string Langtextschluessel { get; set; }

        [StringLength(50)]
        public string Matchcode { get; set; }

        [StringLength(50)]
        public string Mengeneinheit { get; set; }

        [StringLength(50)]
        public string Mindestverpackungsmenge { get; set; }

        [StringLength(50)]
        public string MwstMerker { get; set; }

        public decimal Preis { get; set; }

        public string Preiseinheit { get; set; }

        [StringLength(50)]
        public string PreisKZ { get; set; }

        [StringLength(50)]
        public string Rabattgruppe { get; set; }

        [StringLength(50)]
        public string Textkennzeichen { get; set; }

        #endregion


        #region Bilder

        [NotMapped]
        public ImageSource Image 
        { 
            // When no image has been set, or it was set back to null, the getter returns the
            // shared default, so callers never see null unless the default resource itself yields
            // null.
            get { return _image ?? DefaultImage; } 
            set { _image = value; } 
        }


        [NotMapped]
        public static ImageSource DefaultImage
        {
            get
            {
                // The ?? assignment loads the pack resource only on the first call and returns the
                // cached instance on later calls.
                return _defaultImage ?? (_defaultImage = ImageHelper.CreateBitmapImageFromResource("pack://application:,,,/Talrovel.Core.Datanorm;component/Images/file_16.png"));
            }
        }

        #endregion


        /// <summary>
        /// Nullable to match the optional Warengruppe relationship that the context configures, so
        /// an article may exist without a product group.
        /// </summary>
        public long? WarengruppeId { get; set; }

        /// <summary>
        /// Required, and the context maps it as the required side of Hersteller.Artikel with
        /// cascade delete, so deleting a manufacturer removes its articles.
        /// </summary>
        [Browsable(false)]
        [Required]
        public virtual Hersteller Hersteller { get; set; }

        [Browsable(false)]
        public virtual Langtext Langtext { get; set; }

        [Browsable(false)]
        public virtual Warengruppe Warengruppe { get; set; }

        /// <summary>
        /// Get-only and initialized here, so the list is never null on a new instance. The context
        /// fills it through the GraphicArtikel join table.
        /// </summary>
        [Browsable(false)]
        public virtual List<Graphic> Graphics { get; } = new List<Graphic>();

        [Browsable(false)]
        public virtual List<DimensionsSatz> DimensionsSaetze { get; } = new List<DimensionsSatz>();

        [Browsable(false)]
        public virtual LeistungsSatz LeistungsSatz { get; set; }
    }
}
