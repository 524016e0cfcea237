/*
 * Keeps price overrides per article in a SQLite file. All rows are loaded into the context's Local
 * collection and indexed by DatanormLink in a lazily built dictionary. Load must run before any
 * price call, because the dictionary and SaveChanges dereference the context. New prices go into
 * both Local and the dictionary, so the two stay in step until SaveChanges writes them.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Contracts;
using System.Data.Entity;

namespace Talrovel.Core.Datanorm.Model;
public class ExternesPreisRepository : IExternesPreisRepository, IDisposable
{
	private ExternerPreisDbContext? _externerPreisDbContext;
	public void Load(string filename)
	{
		_externerPreisDbContext = new ExternerPreisDbContext(filename);
		_externerPreisDbContext.PreisAenderung.Load();

		// Clearing the cache makes the next access rebuild the dictionary from the newly loaded
		// rows.
		_preisAenderungsDictionary = null;
	}

	public void Close()
	{
		Dispose();
	}

	public string? Filename => _externerPreisDbContext?.Filename;

	public void Dispose()
	{
		_externerPreisDbContext?.Dispose();
		_externerPreisDbContext = null;
	}

	public int SaveChanges()
	{
		return _externerPreisDbContext.SaveChanges();
	}

	public void SetArtikelPreis(DatanormLink datanormLink, decimal preis)
	{
		if (PreisAenderungsDictionary.ContainsKey(datanormLink))
		{
			PreisAenderungsDictionary[datanormLink].Preis = preis;
		}
		else
		{
			var preisAenderung = new PreisAenderung
			{
				HerstellerId = datanormLink.HerstellerId,
				ArtikelNr = datanormLink.ArtikelId,
				Preis = preis
			};
			_externerPreisDbContext!.PreisAenderung.Local.Add(preisAenderung);
			PreisAenderungsDictionary.Add(datanormLink, preisAenderung);
		}
	}

	private Dictionary<DatanormLink, PreisAenderung> _preisAenderungsDictionary;
	/// <summary>
	/// ToDictionary throws if two rows share a manufacturer id and article number.
	/// </summary>
	public IDictionary<DatanormLink, PreisAenderung> PreisAenderungsDictionary => _preisAenderungsDictionary ?? (_preisAenderungsDictionary = _externerPreisDbContext.PreisAenderung.Local.ToDictionary(preisAenderung => new DatanormLink(preisAenderung.HerstellerId, preisAenderung.ArtikelNr)));

	public decimal? TryGetArtikelPreis(DatanormLink datanormLink)
	{
		return PreisAenderungsDictionary.ContainsKey(datanormLink) ? PreisAenderungsDictionary[datanormLink].Preis : null;
	}
}
