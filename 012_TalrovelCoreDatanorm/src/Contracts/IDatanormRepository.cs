/*
 * Describes read access to a stored Datanorm catalogue: manufacturers, articles found by
 * DatanormLink or EAN, product groups, and article images as either a WPF BitmapImage or a GDI+
 * Bitmap. SaveChanges returns an int, and StartAsyncLoading starts loading.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Imaging;
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Contracts
{
    public interface IDatanormRepository
    {
        string Filename { get; }

        IEnumerable<Hersteller> Hersteller { get; }

        IEnumerable<Artikel> GetAlleArtikel();

        IDictionary<DatanormLink, Artikel> GetArtikelDictionary();

        Artikel TryGetArtikel(DatanormLink datanormLink);

        Artikel TryGetArtikel(string ean);

        BitmapImage TryGetImage(Artikel artikel);

        Bitmap TryGetBitmap(Artikel artikel);

        IEnumerable<Warengruppe> GetAlleWarengruppen();

        int SaveChanges();

        void StartAsyncLoading();
    }
}
