using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Devart.Data.SQLite;
using Talrovel.Common.Database;
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Partslist.Services.Gruppierung.Model
{
    /// <summary>
    /// Eine Gliederung (Database\Gliederungen\*.db): ein Baum von Produktgruppen und die Zuordnung der
    /// Datanorm-Artikel je Gewerk zu diesen Gruppen.
    /// </summary>
    [DbConfigurationType(typeof(DatanormDbConfiguration))]
    public class GliederungsRepository : DbContext
    {
        static GliederungsRepository()
        {
            Database.SetInitializer<GliederungsRepository>(null);
        }

        public GliederungsRepository(string filename)
            : base(new SqliteConnectionFactory(SQLiteProviderFactory.Instance).CreateConnection($"Data Source={filename};FailIfMissing=true;Pooling=False;Foreign Key Constraints=On"), true)
        {
            Filename = filename;
        }

        public string Filename { get; }

        public virtual DbSet<ProductGroup> ProductGroups { get; set; }

        public virtual DbSet<ProductGroupItem> ProductGroupItems { get; set; }
    }

    /// <summary>
    /// Eine Produktgruppe; Untergruppen und zugeordnete Artikel werden nach SortId geordnet.
    /// </summary>
    [Table("ProductGroup")]
    public class ProductGroup
    {
        public string Id { get; set; }

        public string Kurztext { get; set; }

        public int SortId { get; set; }

        public virtual ProductGroup ParentGroup { get; set; }

        [InverseProperty(nameof(ParentGroup))]
        public virtual ICollection<ProductGroup> ChildGroups { get; set; } = new List<ProductGroup>();

        public virtual ICollection<ProductGroupItem> ProductGroupItems { get; set; } = new List<ProductGroupItem>();
    }

    /// <summary>
    /// Ordnet einen Artikel (HerstellerId, ArtikelId) für ein Gewerk ("*" = alle Gewerke) einer Produktgruppe zu.
    /// </summary>
    [Table("ProductGroupItem")]
    public class ProductGroupItem
    {
        public int Id { get; set; }

        public string HerstellerId { get; set; }

        public string ArtikelId { get; set; }

        public string Gewerk { get; set; }

        public bool IstMengeKumuliert { get; set; }

        public int SortId { get; set; }

        public virtual ProductGroup ProductGroup { get; set; }
    }
}
