// Stand-in for Devart.Data.SQLite's SQLiteConnection (outside code): an ADO.NET connection handed on to
// System.Data.SQLite's connection.
using System.Data;
using System.Data.Common;

namespace Devart.Data.SQLite
{
	public partial class SQLiteConnection : DbConnection
	{
		private readonly System.Data.SQLite.SQLiteConnection _connection;

		public SQLiteConnection(string connectionString)
		{
			_connection = new System.Data.SQLite.SQLiteConnection(connectionString);
		}

		public override string ConnectionString { get => _connection.ConnectionString; set => _connection.ConnectionString = value; }

		public override string Database => _connection.Database;

		public override string DataSource => _connection.DataSource;

		public override string ServerVersion => _connection.ServerVersion;

		public override ConnectionState State => _connection.State;

		public override void ChangeDatabase(string databaseName) => _connection.ChangeDatabase(databaseName);

		public override void Close() => _connection.Close();

		public override void Open() => _connection.Open();

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => _connection.BeginTransaction(isolationLevel);

		/// <summary>
		/// The command (and likewise the transaction above) is System.Data.SQLite's own and names
		/// the inner connection, not this object, unlike Devart's, whose commands belong to the
		/// connection that made them.
		/// </summary>
		protected override DbCommand CreateDbCommand() => _connection.CreateCommand();

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_connection.Dispose();
			base.Dispose(disposing);
		}
	}
}
