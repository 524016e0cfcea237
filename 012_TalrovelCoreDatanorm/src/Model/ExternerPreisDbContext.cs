/*
 * Entity Framework context over a SQLite file of price changes, creating the database when it does
 * not exist.
 */
using Talrovel.Common.Database;
using Devart.Data.SQLite;
using System.Data.Entity;

namespace Talrovel.Core.Datanorm.Model;

[DbConfigurationType(typeof(ExternerPreisDbConfiguration))]
public class ExternerPreisDbContext : DbContext
{
	/// <summary>
	/// The static constructor sets the initializer once for the type, before any instance is used.
	/// </summary>
	static ExternerPreisDbContext()
	{
		Database.SetInitializer(new ExternerPreisDbContextInitializer());
	}

	public ExternerPreisDbContext(string filename)
		: base(new SqliteConnectionFactory(SQLiteProviderFactory.Instance).CreateConnection($"Data Source={filename};FailIfMissing=false;Pooling=False;Foreign Key Constraints=On"), true)
	{
		Filename = filename;
	}

	public virtual DbSet<PreisAenderung> PreisAenderung { get; set; }

	public string Filename { get; set; }

	internal class ExternerPreisDbContextInitializer : CreateDatabaseIfNotExists<ExternerPreisDbContext>
	{
	}
}
