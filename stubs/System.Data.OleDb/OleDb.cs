// Stand-in for System.Data.OleDb with the Jet OLEDB 4.0 provider (Access .mdb files), which is not to be had
// here: only the members the VDI Blatt 6 data access calls, each handed on to System.Data.SQLite. The file
// named by "Data Source" in the Jet connection string is opened as an SQLite database (it must exist, as with
// Jet); SQL passes unchanged.
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace System.Data.OleDb
{
    public partial class OleDbConnection : IDisposable
    {
        private string connectionString = "";
        internal readonly SQLiteConnection Inner = new SQLiteConnection();

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? "";
                // Only the Data Source key is read from the Jet string, so Provider and any other
                // keys, such as a database password, are dropped here, whereas the OleDb provider
                // applies them when it opens the file.
                DbConnectionStringBuilder jet = new DbConnectionStringBuilder { ConnectionString = connectionString };
                object source;
                string file = jet.TryGetValue("Data Source", out source) ? Convert.ToString(source) : "";
                if (Path.DirectorySeparatorChar != '\\')
                    file = file.Replace('\\', Path.DirectorySeparatorChar);
                Inner.ConnectionString = new SQLiteConnectionStringBuilder
                {
                    DataSource = file,
                    FailIfMissing = true,
                    SyncMode = SynchronizationModes.Off
                }.ConnectionString;
            }
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public partial class OleDbCommand : IDisposable
    {
        internal readonly SQLiteCommand Inner;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            // A null connection throws a NullReferenceException here, whereas the
            // System.Data.OleDb command accepts null and lets the connection be set later.
            Inner = new SQLiteCommand(cmdText, connection.Inner);
        }

        public string CommandText
        {
            get { return Inner.CommandText; }
            set { Inner.CommandText = value; }
        }

        /// <summary>
        /// Jet's integers are 32 bits wide: an SQLite integer that fits comes back as Int32.
        /// </summary>
        public object ExecuteScalar()
        {
            object value = Inner.ExecuteScalar();
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        public int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public partial class OleDbDataAdapter : IDisposable
    {
        internal readonly SQLiteDataAdapter Inner;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            Inner = new SQLiteDataAdapter(new SQLiteCommand(selectCommandText, selectConnection.Inner));
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            return Inner.Fill(dataSet, srcTable);
        }

        public int Update(DataSet dataSet, string srcTable)
        {
            return Inner.Update(dataSet, srcTable);
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public partial class OleDbCommandBuilder
    {
        internal readonly SQLiteCommandBuilder Inner;

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
        {
            Inner = new SQLiteCommandBuilder(adapter.Inner);
        }
    }

    public partial class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }
    }
}
