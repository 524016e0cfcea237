/*
 * Registers the Devart SQLite provider services and factory with Entity Framework under the
 * invariant name "Devart.Data.SQLite".
 */
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;
using System.Data.Entity;

namespace Talrovel.Core.Datanorm.Model
{
    public class DatanormDbConfiguration : DbConfiguration
    {
        public DatanormDbConfiguration()
        {
            SetProviderServices("Devart.Data.SQLite", SQLiteEntityProviderServices.Instance);
            SetProviderFactory("Devart.Data.SQLite", SQLiteProviderFactory.Instance);
        }
    }
}
