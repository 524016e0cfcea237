/*
 * Cuts a manufacturer's graphics in a Datanorm database down to the ones articles actually use,
 * with identical files merged. Graphics whose source file exists are hashed with a CRC. Each
 * article's link number is resolved to the best-ranked graphic and then redirected to the first
 * graphic with byte-identical content. Only those graphics are copied to the target folder, and
 * all other Graphic rows of the manufacturer are removed. Oversized images are re-encoded as
 * 640-pixel JPEGs under an underscore-prefixed name; after SaveChanges the originals are deleted
 * and the temporary files take the plain name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Talrovel.Common;
using Talrovel.Common.Graphics;
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Optimierungen
{
    public class DatanormOptimizer
    {
        /// <summary>
        /// Runs the synchronous optimization on a thread-pool thread so the caller is not blocked.
        /// </summary>
        public async Task OptimizeGrahpicsAsync(string databaseFileName,string graphicSourcePath, string graphicTargetPath,string herstellerId)
        {
            await Task.Run(() =>
            {
                OptimizeGrahpics(databaseFileName, graphicSourcePath, graphicTargetPath, herstellerId);
            });
        }
      
        public void OptimizeGrahpics(string databaseFileName,string graphicSourcePath,string graphicTargetPath, string herstellerId)
        {
            // Maps each resized original path to its temporary "_name.jpg" path; it is used only
            // after the database context is disposed.
            Dictionary<string, string> tempFilenamesToDelteDumm = new Dictionary<string, string>();
            using (var context = new DatanormDbContext(databaseFileName))
            {
                var grafikenAlle = context.Graphic.Include("Hersteller").Where(g =>g.HerstellerId == herstellerId).ToArray();
                var artikelAlle = context.Artikel.Include("Hersteller").Where(a => a.HerstellerId == herstellerId).ToArray();
                // Graphics without a file in the source folder are dropped here, so articles
                // pointing only at them lose their link number.
                var grafikenVorhandenSource = grafikenAlle.Select(graphic => new {graphic = graphic, filename = System.IO.Path.Combine(graphicSourcePath, graphic.Filename) })
                    .Where(a => System.IO.File.Exists(a.filename))
                    .Select(a => new GrafikWithInfo { Grafik = a.graphic, Crc = GetCrc(a.filename), })
                    .ToArray();

                // Within each checksum group, First() is the canonical graphic, following the
                // order of grafikenVorhandenSource.
                var grafikenPerCrc = grafikenVorhandenSource.GroupBy(a => a.Crc).ToDictionary(gr => gr.Key, gr => gr.ToList());

                var artikelMitAnbindeNr = artikelAlle.Where(a => !string.IsNullOrEmpty(a.Anbindnummer)).ToArray();
                Dictionary<Artikel, GrafikWithInfo> artikelGrafiken = new Dictionary<Artikel, GrafikWithInfo>();
                foreach (var artikel in artikelMitAnbindeNr)
                {
                    // Candidates sharing the article's link number are ranked by
                    // AnbindeartComparer; the link number is then cleared, so it stays null when
                    // nothing is found.
                    var grafikVorhanden = grafikenVorhandenSource.Where(g => g.Grafik.GraphicId == artikel.Anbindnummer).OrderBy(g => g.Grafik.Anbindeart, new AnbindeartComparer()).FirstOrDefault();
                    artikel.Anbindnummer = null;
                    if (grafikVorhanden != null)
                    {
                        // Example: graphics A and B have identical bytes and the article points at
                        // B; it is relinked to A's GraphicId, and only A is marked used and
                        // copied.
                        var grafikGleich = grafikenPerCrc[grafikVorhanden.Crc].First();
                        artikel.Anbindnummer = grafikGleich.Grafik.GraphicId;
                        grafikGleich.IsUsed = true;
                        artikelGrafiken.Add(artikel, grafikGleich);
                    }
                }

                if (!Directory.Exists(graphicTargetPath))
                {
                    Directory.CreateDirectory(graphicTargetPath);
                }

                List<Graphic> usedGrafik = new List<Graphic>();
                foreach (var grafikenGruppe in grafikenPerCrc)
                {
                    foreach (var grafikWithInfo in grafikenGruppe.Value.Where(grafikWithInfo => grafikWithInfo.IsUsed))
                    {
                        var fromfile = System.IO.Path.Combine(graphicSourcePath, grafikWithInfo.Grafik.Filename);
                        var tofile = System.IO.Path.Combine(graphicTargetPath, grafikWithInfo.Grafik.Filename);
                        // Overwrites any file of the same name already in the target folder.
                        File.Copy(fromfile, tofile,true);
                        usedGrafik.Add(grafikWithInfo.Grafik);
                    }
                }

                // Loads every Graphic row and filters by manufacturer in memory; everything not
                // collected in usedGrafik is deleted.
                var grafikenzumLoeschen = context.Graphic.ToArray().Where(g => g.HerstellerId == herstellerId).Except(usedGrafik).ToArray();
                context.Graphic.RemoveRange(grafikenzumLoeschen);
                foreach (var artikel in artikelAlle)
                {
                    // All article graphic collections are emptied here and refilled from
                    // artikelGrafiken after resizing.
                    artikel.Graphics.Clear();
                }

                foreach (var artikelCrc in artikelGrafiken)
                {
                    var filename = System.IO.Path.Combine(graphicTargetPath, artikelCrc.Value.Grafik.Filename);
                    if (File.Exists(filename))
                    {
                        using (Bitmap img = new Bitmap(filename))
                        {
                            using (Image image = new Bitmap(img))
                            {
                                // Resizes only when the longer side exceeds 640 pixels and either
                                // this file was already resized, it is a JPEG, or no same-named
                                // .jpg exists. Example: a 1200×800 "a.png" with no "a.jpg" becomes
                                // "_a.jpg", and the graphic's Filename becomes "a.jpg".
                                if (Math.Max(image.Width, image.Height) > 640 && (tempFilenamesToDelteDumm.ContainsKey(filename) || Path.GetExtension(filename).Equals(".jpg", StringComparison.OrdinalIgnoreCase) || !File.Exists(Path.ChangeExtension(filename, ".jpg"))))
                                {
                                    var newfile = "_" + Path.GetFileNameWithoutExtension(filename) + ".jpg";
                                    var newfilefull = System.IO.Path.Combine(Path.GetDirectoryName(filename), newfile);
                                    // A graphic shared by several articles is resized once, but
                                    // its Filename is updated on every pass.
                                    if (!tempFilenamesToDelteDumm.ContainsKey(filename))
                                    {
                                        tempFilenamesToDelteDumm.Add(filename, newfilefull);
                                        ImageHelper.ResizeImage(filename, newfilefull, 640);
                                    }
                                    artikelCrc.Value.Grafik.Filename = newfile.TrimStart('_');
                                }
                            }

                        }
                    }
                }

                foreach (var artikel in artikelAlle.Where(artikel => artikelGrafiken.ContainsKey(artikel)))
                {
                    artikel.Graphics.Add(artikelGrafiken[artikel].Grafik);
                }
                context.SaveChanges();
            }

            // Runs after SaveChanges and after disposal. Each original is deleted, then the
            // temporary file is renamed without its underscore unless that name already exists, as
            // it does when a PNG sat beside a same-named JPEG.
            foreach (var pair in tempFilenamesToDelteDumm)
            {
                var fileNameTemp = Path.GetFileName(pair.Value).TrimStart('_');
                var path = Path.GetDirectoryName(pair.Value);
                Delete(pair.Key);
                if (!File.Exists(System.IO.Path.Combine(path, fileNameTemp)))
                {
                    File.Move(pair.Value, System.IO.Path.Combine(Path.GetDirectoryName(pair.Value), fileNameTemp));
                }
            }
        }

        /// <summary>
        /// Retries every 50 ms until the delete succeeds without an IOException; there is no retry
        /// limit, and other exception types propagate.
        /// </summary>
        private void Delete(string frompath)
      {
          while (true)
          {
              Thread.Sleep(50);
              try
              {
                  File.Delete(frompath);
                  break;
              }
              catch (IOException)
              {
                  continue;
              }
          }
      }

        /// <summary>
        /// Feeds every byte of the file into the checksum; the result serves as the grouping key
        /// for identical content.
        /// </summary>
        private decimal GetCrc(string filename)
        {
            var crc = new CRC();
            foreach (var x in File.ReadAllBytes(filename))
            {
                crc.AddByte(x);
            }
            return crc.Value;
        }
        /// <summary>
        /// Working record per graphic: its entity, its content checksum, and whether an article was
        /// linked to it.
        /// </summary>
        class GrafikWithInfo
        {
            public Graphic Grafik { get; set; }
            public decimal Crc { get; set; }
            public bool IsUsed { get; set; } 
        }

    }

    public class AnbindeartComparer : IComparer<string>
    {
        /// <summary>
        /// Ranks link types by their position in the priority list, with an earlier position
        /// preferred. Unlisted types get index -1 and so sort before "1A". Example: "1K" against
        /// "1A" compares 1 with 0, so "1A" wins.
        /// </summary>
        public int Compare(string x, string y)
        {
            var indexOfX = _priorisierteAnbindearten.IndexOf(x);
            var indexOfY = _priorisierteAnbindearten.IndexOf(y);
            return indexOfX.CompareTo(indexOfY);
        }

       private List<string> _priorisierteAnbindearten = new List<string>() { "1A", "1K", "1Y", "1S", "1U", "1V", "1M", "1E", "1D" };

    }
}
