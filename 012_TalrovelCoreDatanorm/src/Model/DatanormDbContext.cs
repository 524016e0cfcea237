/*
 * Entity Framework context over a SQLite file that holds a Datanorm catalogue, plus an image
 * lookup for articles. The constructor opens the file, creating it if absent, and builds an image
 * cache over a CSV image repository and a download service. The article lookups share one
 * dictionary, keyed by manufacturer id and article number, which is built from the Artikel set on
 * first use and then kept for the life of the context. OnModelCreating sets up cascade deletes
 * from Hersteller, optional product-group and long-text links, and the graphic-to-article join
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using Talrovel.Common.Database;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.ImageCache;
using Talrovel.Common.ImageCache.Contracts;
using Devart.Data.SQLite;

namespace Talrovel.Core.Datanorm.Model
{
    [DbConfigurationType(typeof(DatanormDbConfiguration))]
    public class DatanormDbContext : DbContext
    {
        private readonly IReadableImageRepository _imageCache;
        private Dictionary<DatanormLink, Artikel> _artikelDictionary;
        private CsvImageRepository _csvImageRepository;

        static DatanormDbContext()
        {
            // A static constructor runs once per type before first use, so every instance shares
            // the create-if-missing initializer.
            Database.SetInitializer(new DatanormDbContextContextInitializer());
        }

        /// <summary>
        /// FailIfMissing=false creates the SQLite file if it does not exist. Foreign Key
        /// Constraints=On makes SQLite enforce the relationships and cascades. Passing true lets
        /// the context own and dispose the connection.
        /// </summary>
        public DatanormDbContext(string filename) : base(new SqliteConnectionFactory(SQLiteProviderFactory.Instance).CreateConnection(string.Format("Data Source={0};FailIfMissing=false;Foreign Key Constraints=On", filename)), true)
        {
            Filename = filename;

            // Owned by this context and disposed in Dispose, after the base context.
            _csvImageRepository = new CsvImageRepository(string.Empty);

            // Image lookups in TryGetBinaryImage go through this cache, which wraps the CSV
            // repository and a download service built from Default.ImageSourceUrl.
            _imageCache = new CachedImageRepository(_csvImageRepository, new ImageDownloadService(new Uri(Default.ImageSourceUrl)));
        }

        public virtual DbSet<LeistungsSatz> LeistungsSatz { get; set; }

        public virtual DbSet<Artikel> Artikel { get; set; }

        public virtual DbSet<Graphic> Graphic { get; set; }

        public virtual DbSet<Hersteller> Hersteller { get; set; }

        public virtual DbSet<Langtext> Langtext { get; set; }

        public virtual DbSet<DimensionsSatz> DimensionsSätze { get; set; }

        public virtual DbSet<Warengruppe> Warengruppen { get; set; }

        public string Filename { get; set; }

        private IDictionary<DatanormLink, Artikel> ArtikelDictionary
        {
            get
            {
                // Built only once: articles added to or removed from the Artikel set later are not
                // seen by GetAlleArtikel or TryGetArtikel on this context.
                if (_artikelDictionary == null)
                {
                    // The key uses each article's Hersteller navigation id, not its HerstellerId
                    // column. ToDictionary throws ArgumentException if two articles share a
                    // manufacturer id and article number.
                    _artikelDictionary = Artikel.ToDictionary(artikel => new DatanormLink(artikel.Hersteller.HerstellerId, artikel.ArtikelNr));
                }

                return _artikelDictionary;
            }
        }

        public IEnumerable<Artikel> GetAlleArtikel()
        {
            return ArtikelDictionary.Values;
        }

        public IDictionary<DatanormLink, Artikel> GetArtikelDictionary()
        {
            return ArtikelDictionary;
        }

        public Artikel TryGetArtikel(DatanormLink datanormLink)
        {
            // A null link yields null rather than reaching the dictionary, whose TryGetValue would
            // throw on a null key.
            if (datanormLink == null)
            {
                return null;
            }

            Artikel artikel;
            ArtikelDictionary.TryGetValue(datanormLink, out artikel);
            return artikel;
        }

        public Artikel TryGetArtikel(string ean)
        {
            // Scans every cached article in order and returns the first match, or null. A null ean
            // matches the first article whose EAN is null.
            return GetAlleArtikel().FirstOrDefault(a => a.EAN == ean);
        }

        /// <summary>
        /// Every Hersteller child collection is required and cascades on delete. Product group,
        /// parent group and long text are optional links with explicit foreign keys.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Hersteller>()
                .HasMany(e => e.Artikel)
                .WithRequired(e => e.Hersteller)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<Hersteller>()
                .HasMany(e => e.Graphics)
                .WithRequired(e => e.Hersteller)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<Hersteller>()
                .HasMany(e => e.Langtexte)
                .WithRequired(e => e.Hersteller)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<Hersteller>()
                .HasMany(e => e.Warengruppen)
                .WithRequired(e => e.Hersteller)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<Hersteller>()
                .HasMany(e => e.LeistungsSaetze)
                .WithRequired(e => e.Hersteller)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<Hersteller>()
                .HasMany(e => e.DimensionsSaetze)
                .WithRequired(e => e.Hersteller)
                .WillCascadeOnDelete(true);

            modelBuilder.Entity<Warengruppe>()
                .HasMany(e => e.Warengruppen)
                .WithOptional(e => e.ParentWarengruppe)
                .HasForeignKey(e => e.ParentWarengruppeId);

            modelBuilder.Entity<Warengruppe>()
                .HasMany(e => e.Artikel)
                .WithOptional(e => e.Warengruppe)
                .HasForeignKey(e => e.WarengruppeId);

            // The composite key (HerstellerId, Langtextnummer) pairs positionally with Langtext's
            // key (HerstellerId, LangtextNr) in its Column order. An article is linked only when
            // both values match.
            modelBuilder.Entity<Langtext>()
                .HasMany(e => e.Artikel)
                .WithOptional(e => e.Langtext)
                .HasForeignKey(e => new { e.HerstellerId, e.Langtextnummer });

            // Viele-zu-viele Graphic,Artikel wird mit zusätzlicher Tabelle konfiguriert (da bei Graphic noch Anbindeart-Spalte bestehen bleiben soll)
            modelBuilder.Entity<Graphic>().HasMany(e => e.Artikel).WithMany(e => e.Graphics).Map(e =>
            {
                // These three columns must follow Graphic's key order (Column Order 0 to 2) for
                // the composite key to map.
                e.MapLeftKey("HerstellerId", "GraphicId", "Anbindeart");
                e.MapRightKey("ArtikelId");
                e.ToTable("GraphicArtikel");
            });
        }

        public BitmapImage TryGetImage(Artikel artikel)
        {
            BinaryImage image = TryGetBinaryImage(artikel);

            if (image == null)
            {
                return null;
            }

            using (MemoryStream stream = new MemoryStream(image.Bytes))
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.StreamSource = stream;
                // OnLoad decodes the whole image during EndInit, so the bitmap stays valid after
                // the using block disposes the stream.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.EndInit();
                // Freezing makes the bitmap read-only so WPF can use it from threads other than
                // the one that created it.
                bitmap.Freeze();
                return bitmap;
            }
        }

        public Bitmap TryGetBitmap(Artikel artikel)
        {
            BinaryImage image = TryGetBinaryImage(artikel);

            if (image == null)
            {
                return null;
            }

            // The stream and the decoded source bitmap are both disposed when the block ends; only
            // the copy outlives them.
            using (MemoryStream stream = new MemoryStream(image.Bytes))
            using (Bitmap source = new Bitmap(stream))
            {
                // The copy does not depend on the stream, which is disposed on return.
                return new Bitmap(source);
            }
        }


        private BinaryImage TryGetBinaryImage(Artikel artikel)
        {
            if (artikel == null)
            {
                return null;
            }

            // The image key comes from the article's HerstellerId column and ArtikelNr. A null
            // result from the cache reaches the public methods, which return null.
            return _imageCache.Get(new ArticleLink(artikel.HerstellerId,artikel.ArtikelNr));
        }


        public IEnumerable<Warengruppe> GetAlleWarengruppen()
        {
            return Warengruppen;
        }

        /// <summary>
        /// Runs for both disposing values, so the CSV repository is disposed even on the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _csvImageRepository.Dispose();
        }

        /// <summary>
        /// Adds nothing to CreateDatabaseIfNotExists: the schema is created from the model only
        /// when the database does not yet exist.
        /// </summary>
        internal class DatanormDbContextContextInitializer : CreateDatabaseIfNotExists<DatanormDbContext>
        {
        }
    }
}
