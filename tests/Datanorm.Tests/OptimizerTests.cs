/*
 * After a Datanorm 5 import, this test writes source pictures and runs OptimizeGrahpics on them.
 * It checks that one picture survives, converted to JPEG and scaled down, and that both articles
 * then point at the same graphic record. Bild writes a PNG filled with a single colour.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Datanorm.Services.Import;
using Talrovel.Core.Datanorm.Services.Optimierungen;
using Xunit;

namespace Datanorm.Tests
{
	public class OptimizerTests
	{
		private static void Bild(string datei, int breite, int höhe, Color farbe)
		{
			using (var bild = new Bitmap(breite, höhe))
			{
				// The Graphics object is disposed before Save, so the fill is finished when the
				// bitmap is written.
				using (var grafik = Graphics.FromImage(bild))
					grafik.Clear(farbe);
				bild.Save(datei, ImageFormat.Png);
			}
		}

		[Fact]
		public void Grafiken_werden_ausgewaehlt_zusammengefasst_und_verkleinert()
		{
			using (var katalog = new Katalog())
			{
				new DatanormImportfilter().ImportFiles(katalog.Datanorm5Dateien(), katalog.Datenbank, Katalog.Hersteller);
				var quelle = Directory.CreateDirectory(Path.Combine(katalog.Ordner, "Bilder")).FullName;
				var ziel = Path.Combine(katalog.Ordner, "BilderNeu");
				Bild(Path.Combine(quelle, "bild1.png"), 100, 100, Color.Red);
				Bild(Path.Combine(quelle, "bild1a.png"), 800, 600, Color.Blue);
				// bild2 is a byte copy of the 800×600 bild1a, so the two have identical contents.
				File.Copy(Path.Combine(quelle, "bild1a.png"), Path.Combine(quelle, "bild2.png"));

				new DatanormOptimizer().OptimizeGrahpics(katalog.Datenbank, quelle, ziel, Katalog.Hersteller);

				// Only bild1a.jpg is written. The duplicate bild2 is merged into it, and the
				// 100×100 bild1 is not chosen.
				Assert.Equal(new[] { "bild1a.jpg" }, Directory.GetFiles(ziel).Select(Path.GetFileName));
				using (var bild = new Bitmap(Path.Combine(ziel, "bild1a.jpg")))
					Assert.Equal(new Size(640, 480), bild.Size);
				using (var repository = new DatanormRepository(katalog.Datenbank))
				{
					var r15 = repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "R15"));
					var r18 = repository.TryGetArtikel(new DatanormLink(Katalog.Hersteller, "R18"));
					// R15 now uses the graphic bound with Anbindeart "1A".
					Assert.Equal("1A", r15.Graphics.Single().Anbindeart);
					// Assert.Same requires one shared graphic object for both articles, not two
					// equal ones.
					Assert.Same(r15.Graphics.Single(), r18.Graphics.Single());
					Assert.Equal("bild1a.jpg", r18.Graphics.Single().Filename);
				}
			}
		}
	}
}
