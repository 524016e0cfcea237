// Stand-in for Devart.Data.SQLite's SQLiteProviderFactory (outside code): its Instance is System.Data.SQLite's
// factory, so Entity Framework finds the provider registered under Devart's name for the connections it makes.
namespace Devart.Data.SQLite
{
	public static partial class SQLiteProviderFactory
	{
		public static System.Data.SQLite.SQLiteFactory Instance => System.Data.SQLite.SQLiteFactory.Instance;
	}
}
