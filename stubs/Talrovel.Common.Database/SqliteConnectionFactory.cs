// Stand-in for the maker's Talrovel.Common.Database (outside code): makes an SQLite connection from the given
// provider factory. The connection strings are written for Devart's provider; its keyword
// "Foreign Key Constraints=On" is passed on as System.Data.SQLite's "Foreign Keys=True".
using System;
using System.Data.Common;

namespace Talrovel.Common.Database
{
	public partial class SqliteConnectionFactory
	{
		private readonly DbProviderFactory _providerFactory;

		public SqliteConnectionFactory(DbProviderFactory providerFactory)
		{
			_providerFactory = providerFactory;
		}

		public DbConnection CreateConnection(string connectionString)
		{
			var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
			if (builder.TryGetValue("Foreign Key Constraints", out var foreignKeys))
			{
				builder.Remove("Foreign Key Constraints");
				builder["Foreign Keys"] = string.Equals(foreignKeys as string, "On", StringComparison.OrdinalIgnoreCase);
			}

			var connection = _providerFactory.CreateConnection();
			connection.ConnectionString = builder.ConnectionString;
			return connection;
		}
	}
}
