using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities.SQLite;

namespace EvlaVia.Configuration.Repository.SQLite
{
    /// <summary>
    /// Data sources of the local configuration file (EvlaVia_Config.db3).
    /// </summary>
    public class ERPDataSourceRepository_SQLite
    {
        public ERPDataSource_SQLite GetSLCLiveConnection()
        {
            using (var context = new ConfigContext_SQLite(SQLitePath.Config))
            {
                return context.ERPDataSources.FirstOrDefault(p => p.IsPrimary == true && p.DataSourceType == (int)ERPDataSourceType.SLC);
            }
        }
    }
}
