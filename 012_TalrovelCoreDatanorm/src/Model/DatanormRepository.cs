/*
 * Serves manufacturers, articles, product groups and images from a SQLite-backed context that is
 * created lazily from Filename. StartAsyncLoading builds the article dictionary on a background
 * task. Every read method first blocks on all pending load tasks, so a read never overlaps that
 * load. SaveChanges and Dispose do not wait.
 */
using Talrovel.Common.Domaintypes;
using Talrovel.Core.Datanorm.Contracts;
using System.Drawing;
using System.Windows.Media.Imaging;

namespace Talrovel.Core.Datanorm.Model;

public class DatanormRepository : IDatanormRepository, IDisposable
{
	/// <summary>
	/// Entries are hyphen-joined strings, matched with the default case-sensitive string comparer.
	/// </summary>
	public static readonly HashSet<string> DatanormLinksToIgnore = new HashSet<string>
	{
		"kemper-5500001500H",
		"kemper-5500001500C",
		"tece-708625C",
		"tece-708626C",
		"tece-708606C",
		"tece-708607C",
		"tece-8723011C",
		"geberit-61275B",
		"geberit-61276B",
		"geberit-61275A",
		"geberit-61276A",
		"siemens-VDN115",
		"siemens-VEN115",
		"resideo-VA2510B015",
		"resideo-VA2510B020",
		"resideo-VA2510B025",
		"resideo-VA2510B032",
		"resideo-VA2510B040",
		"resideo-VA2510B050",
		"kermi-ZV00040001",
		"kermi-ZV00012001",
		"oventrop-1651167",
		"oventrop-1651172"
	};

	private DatanormDbContext _datanormDbContext;

	/// <summary>
	/// Creating the context on first access means the constructor opens nothing; Dispose also goes
	/// through this property, so it creates a context if none existed yet.
	/// </summary>
	private DatanormDbContext DatanormDbContext => _datanormDbContext ?? (_datanormDbContext = new DatanormDbContext(Filename));

	public string Filename { get; }

	public DatanormRepository(string filename)
	{
		Filename = filename;
	}

	public IEnumerable<Hersteller> Hersteller
	{
		get
		{
			// ToArray takes a snapshot because the continuation in StartAsyncLoading removes
			// finished tasks from this list.
			Task.WaitAll(_loaddingTasks.ToArray());
			return DatanormDbContext.Hersteller;
		}
	}
	
	public IEnumerable<Artikel> GetAlleArtikel()
	{
		Task.WaitAll(_loaddingTasks.ToArray());
		return DatanormDbContext.GetAlleArtikel();
	}
	public IDictionary<DatanormLink, Artikel> GetArtikelDictionary()
	{
		Task.WaitAll(_loaddingTasks.ToArray());
		return DatanormDbContext.GetArtikelDictionary();
	}
	public Artikel? TryGetArtikel(DatanormLink datanormLink)
	{
		Task.WaitAll(_loaddingTasks.ToArray());
		return DatanormDbContext.TryGetArtikel(datanormLink);
	}
	public Artikel? TryGetArtikel(string ean)
	{
		Task.WaitAll(_loaddingTasks.ToArray());
		return DatanormDbContext.TryGetArtikel(ean);
	}

	public BitmapImage? TryGetImage(Artikel? artikel)
	{
		Task.WaitAll(_loaddingTasks.ToArray());
		return DatanormDbContext.TryGetImage(artikel);
	}
	public Bitmap? TryGetBitmap(Artikel? artikel)
	{
		Task.WaitAll(_loaddingTasks.ToArray());
		return DatanormDbContext.TryGetBitmap(artikel);
	}

	public IEnumerable<Warengruppe> GetAlleWarengruppen()
	{
		Task.WaitAll(_loaddingTasks.ToArray());
		return DatanormDbContext.GetAlleWarengruppen();
	}

	public int SaveChanges()
	{
		return DatanormDbContext.SaveChanges();
	}

	/// <summary>
	/// Holds load tasks that have not finished; each entry is removed by its own continuation.
	/// </summary>
	private readonly List<Task> _loaddingTasks = new();

	public void StartAsyncLoading()
	{
		// GetArtikelDictionary is called only for its effect on the context; its result is
		// discarded.
		var loadingTask = new Task(() => DatanormDbContext.GetArtikelDictionary());

		// On failure, the first inner exception is rethrown inside Dispatcher.Invoke on the thread
		// that runs the continuation.
		loadingTask.ContinueWith(t =>
								 {
									 _loaddingTasks.Remove(loadingTask);

									 if (t.Exception != null)
									 {
										 System.Windows.Threading.Dispatcher.CurrentDispatcher
											 .Invoke(new Action(() => throw t.Exception!.InnerException!));
									 }
								 });

		// The task is added before Start, so a read issued right after this call already waits for
		// it.
		_loaddingTasks.Add(loadingTask);
		loadingTask.Start();
	}

	public void Dispose()
	{
		DatanormDbContext.Dispose();
	}
}
