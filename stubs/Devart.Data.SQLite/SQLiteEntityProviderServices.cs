// Stand-in for Devart.Data.SQLite.Entity's SQLiteEntityProviderServices (outside code): Entity Framework's
// provider services handed on to System.Data.SQLite.EF6, plus what that one lacks and Devart's has: telling
// whether a database file exists and creating the tables of a Code First model in it.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;

namespace Devart.Data.SQLite.Entity
{
	public partial class SQLiteEntityProviderServices : DbProviderServices
	{
		public static readonly SQLiteEntityProviderServices Instance = new SQLiteEntityProviderServices();

		private static readonly DbProviderServices Services = (DbProviderServices)((IServiceProvider)System.Data.SQLite.EF6.SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));

		/// <summary>
		/// The update SQL of System.Data.SQLite.EF6 calls last_rows_affected(), a function of the native interop
		/// of System.Data.SQLite 1.0; SQLite's own changes() gives the same count.
		/// </summary>
		protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
		{
			var command = Services.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
			command.CommandText = command.CommandText.Replace("last_rows_affected()", "changes()");
			return CreateCommandDefinition(command);
		}

		protected override string GetDbProviderManifestToken(DbConnection connection) => Services.GetProviderManifestToken(connection);

		/// <summary>
		/// System.Data.SQLite.EF6's manifest constructor parses its token (the connection string) with a method
		/// that System.Data.SQLite 2.0.4 has with one more argument: the manifest is built here as that
		/// constructor builds it, the token parsed by 2.0.4's parser.
		/// </summary>
		protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			var type = typeof(System.Data.SQLite.EF6.SQLiteProviderFactory).Assembly.GetType("System.Data.SQLite.EF6.SQLiteProviderManifest", true);
			var manifest = FormatterServices.GetUninitializedObject(type);
			typeof(DbXmlEnabledProviderManifest).GetConstructor(flags, null, new[] { typeof(XmlReader) }, null)
				.Invoke(manifest, new[] { type.GetMethod("GetProviderManifest", flags).Invoke(null, null) });
			var options = typeof(System.Data.SQLite.SQLiteConnection)
				.GetMethod("ParseConnectionString", flags, null, new[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) }, null)
				.Invoke(null, new object[] { manifestToken, false, true, false });
			type.GetMethod("SetFromOptions", flags).Invoke(manifest, new[] { options });
			return (DbProviderManifest)manifest;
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
