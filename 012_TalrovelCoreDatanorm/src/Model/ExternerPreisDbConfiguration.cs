/*
 * Registers the Devart SQLite provider with Entity Framework; ExternerPreisDbContext selects this
 * configuration through its DbConfigurationType attribute.
 */
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;
using System.Data.Entity;

namespace Talrovel.Core.Datanorm.Model;

public class ExternerPreisDbConfiguration : DbConfiguration
{
	public ExternerPreisDbConfiguration()
	{
		SetProviderServices("Devart.Data.SQLite", SQLiteEntityProviderServices.Instance);
		SetProviderFactory("Devart.Data.SQLite", SQLiteProviderFactory.Instance);
	}
}
