// Stand-in for Devart.Data.SQLite.Entity's SQLiteEntityProviderServices (outside code): Entity Framework's
// provider services handed on to System.Data.SQLite.EF6, plus what that one lacks and Devart's has: telling
// whether a database file exists and creating the tables of a Code First model in it.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;

namespace Devart.Data.SQLite.Entity
{
	public partial class SQLiteEntityProviderServices : DbProviderServices
	{
		public static readonly SQLiteEntityProviderServices Instance = new SQLiteEntityProviderServices();

		private static readonly DbProviderServices Services = (DbProviderServices)((IServiceProvider)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

		protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree) =>
			Services.CreateCommandDefinition(providerManifest, commandTree);

		protected override string GetDbProviderManifestToken(DbConnection connection) => Services.GetProviderManifestToken(connection);

		protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => Services.GetProviderManifest(manifestToken);

		/// <summary>
		/// System.Data.SQLite's connection (its .NET Standard build) does not name its factory, which Entity
		/// Framework asks for; Devart's does.
		/// </summary>
		public override object GetService(Type type, object key) =>
			type == typeof(IDbProviderFactoryResolver) ? new ProviderFactoryResolver() : base.GetService(type, key);

		private sealed class ProviderFactoryResolver : IDbProviderFactoryResolver
		{
			public DbProviderFactory ResolveProviderFactory(DbConnection connection) =>
				connection is System.Data.SQLite.SQLiteConnection ? SQLiteProviderFactory.Instance : DbProviderFactories.GetFactory(connection);
		}

		/// <summary>A database exists when its file exists and holds a table.</summary>
		protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
		{
			var dataSource = new System.Data.SQLite.SQLiteConnectionStringBuilder(connection.ConnectionString).DataSource;
			if (!File.Exists(dataSource))
				return false;

			using (var probe = new System.Data.SQLite.SQLiteConnection(connection.ConnectionString))
			using (var command = probe.CreateCommand())
			{
				probe.Open();
				command.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'";
				return Convert.ToInt64(command.ExecuteScalar()) > 0;
			}
		}

		protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
		{
			var wasClosed = connection.State != System.Data.ConnectionState.Open;
			if (wasClosed)
				connection.Open();
			try
			{
				using (var command = connection.CreateCommand())
				{
					command.CommandText = DbCreateDatabaseScript(null, storeItemCollection);
					if (commandTimeout.HasValue)
						command.CommandTimeout = commandTimeout.Value;
					command.ExecuteNonQuery();
				}
			}
			finally
			{
				if (wasClosed)
					connection.Close();
			}
		}

		/// <summary>One CREATE TABLE per entity set, with its primary and foreign keys.</summary>
		protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection) =>
			string.Join(";\n", CreateTableStatements(storeItemCollection)) + ";";

		private static IEnumerable<string> CreateTableStatements(StoreItemCollection storeItemCollection)
		{
			foreach (var container in storeItemCollection.GetItems<EntityContainer>())
			{
				var associationSets = container.BaseEntitySets.OfType<AssociationSet>().ToArray();
				foreach (var entitySet in container.BaseEntitySets.OfType<EntitySet>())
				{
					var type = entitySet.ElementType;
					var keys = type.KeyMembers.Select(k => k.Name).ToArray();
					var identity = keys.Length == 1 && type.Properties[keys[0]].IsStoreGeneratedIdentity;
					var lines = new List<string>();

					foreach (var property in type.Properties)
					{
						var line = Quote(property.Name) + " " + property.TypeName +
								   (property.MaxLength.HasValue && !property.IsMaxLength ? "(" + property.MaxLength + ")" : "");
						if (identity && property.Name == keys[0])
							line = Quote(property.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
						else if (!property.Nullable)
							line += " NOT NULL";
						lines.Add(line);
					}

					if (!identity)
						lines.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(Quote)) + ")");

					foreach (var associationSet in associationSets)
					{
						var constraint = associationSet.ElementType.Constraint;
						if (constraint == null || associationSet.AssociationSetEnds[constraint.ToRole.Name].EntitySet != entitySet)
							continue;

						var principal = associationSet.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
						lines.Add("FOREIGN KEY (" + string.Join(", ", constraint.ToProperties.Select(p => Quote(p.Name))) + ") REFERENCES " +
								  Quote(TableName(principal)) + " (" + string.Join(", ", constraint.FromProperties.Select(p => Quote(p.Name))) + ")" +
								  (((AssociationEndMember)constraint.FromRole).DeleteBehavior == OperationAction.Cascade ? " ON DELETE CASCADE" : ""));
					}

					yield return "CREATE TABLE " + Quote(TableName(entitySet)) + " (\n  " + string.Join(",\n  ", lines) + "\n)";
				}
			}
		}

		private static string TableName(EntitySet entitySet) => entitySet.Table ?? entitySet.Name;

		private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
	}
}
