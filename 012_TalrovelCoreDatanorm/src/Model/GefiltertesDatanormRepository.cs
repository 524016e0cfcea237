/*
 * Wraps another repository and hides everything whose manufacturer the filter rejects. Filename,
 * SaveChanges, StartAsyncLoading and Dispose pass straight through. Articles are read once from
 * the inner repository, filtered and kept in a dictionary keyed by DatanormLink, which then
 * answers all article lookups. Manufacturers and product groups are filtered again on each call
 * and are not cached.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.HerstellerLibrary.Contracts;
using System.Drawing;
using System.Windows.Media.Imaging;

namespace Talrovel.Core.Datanorm.Model;

public class GefiltertesDatanormRepository : IDatanormRepository, IDisposable
{
	private readonly IDatanormRepository _datanormRepositoryImplementation;
	private readonly IHerstellerFilter _herstellerFilter;

	public GefiltertesDatanormRepository(IDatanormRepository datanormRepositoryImplementation, IHerstellerFilter herstellerFilter)
	{
		_datanormRepositoryImplementation = datanormRepositoryImplementation;
		_herstellerFilter = herstellerFilter;
	}
	public string Filename => _datanormRepositoryImplementation.Filename;
	public IEnumerable<Hersteller> Hersteller => _datanormRepositoryImplementation.Hersteller.Where(h => _herstellerFilter.IsAllowedHersteller(h.HerstellerId));
	public IEnumerable<Artikel> GetAlleArtikel()
	{
		return ArtikelDictionary.Values;
	}
	public IDictionary<DatanormLink, Artikel> GetArtikelDictionary()
	{
		return ArtikelDictionary;
	}

	private IDictionary<DatanormLink, Artikel> _artikelDictionary;
	/// <summary>
	/// Built on first use and never refreshed. The key takes the manufacturer id from the
	/// Hersteller navigation, and duplicate keys make ToDictionary throw.
	/// </summary>
	public IDictionary<DatanormLink, Artikel> ArtikelDictionary => _artikelDictionary ?? (_artikelDictionary = _datanormRepositoryImplementation.GetAlleArtikel().Where(a => _herstellerFilter.IsAllowedHersteller(a.HerstellerId)).ToDictionary(artikel => new DatanormLink(artikel.Hersteller.HerstellerId, artikel.ArtikelNr)));

	public Artikel? TryGetArtikel(DatanormLink datanormLink)
	{
		// A null link returns null, because Dictionary.TryGetValue throws on a null key.
		if (datanormLink == null)
			return null;

		Artikel artikel;
		ArtikelDictionary.TryGetValue(datanormLink, out artikel);

		return artikel;
	}
	public Artikel? TryGetArtikel(string ean)
	{
		// Linear scan over the filtered articles; the first article with a matching EAN wins.
		return GetAlleArtikel().FirstOrDefault(a => a.EAN == ean);
	}

	public BitmapImage? TryGetImage(Artikel? artikel)
	{
		// A null article passes a null manufacturer id to the filter, so the filter's answer
		// decides whether the inner repository is asked.
		return !_herstellerFilter.IsAllowedHersteller(artikel?.HerstellerId)
			? null
			: _datanormRepositoryImplementation.TryGetImage(artikel);
	}

	public Bitmap? TryGetBitmap(Artikel? artikel)
	{
		return !_herstellerFilter.IsAllowedHersteller(artikel?.HerstellerId)
			? null
			: _datanormRepositoryImplementation.TryGetBitmap(artikel);
	}

	public IEnumerable<Warengruppe> GetAlleWarengruppen()
	{
		return _datanormRepositoryImplementation.GetAlleWarengruppen().Where(wg => _herstellerFilter.IsAllowedHersteller(wg.HerstellerId));
	}

	public int SaveChanges()
	{
		return _datanormRepositoryImplementation.SaveChanges();
	}

	public void StartAsyncLoading()
	{
		_datanormRepositoryImplementation.StartAsyncLoading();
	}

	public void Dispose()
	{
		// The inner repository is disposed only when it implements IDisposable.
		if (_datanormRepositoryImplementation is IDisposable disposable)
		{
			disposable.Dispose();
		}
	}
}
