/*
 * Reads the bre_dll_folder system setting. An empty string comes back both when the ADO.NET
 * connection check fails and when no such setting row exists, so a caller cannot tell these cases
 * apart. Otherwise the stored value is returned.
 */
using EvlaVia.Configuration;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Prinetra.Library.Entities;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository
{
    internal class SystemSettingRepository
    {
        internal string GetDLLFolderPath()
        {
            var sqlClientHelper = new SqlClientHelper(Config.ERP.Prinetra.GetADONetConnectionString());

            if (!sqlClientHelper.IsValidConnection())
                return string.Empty;

            using (var entities = new PrinetraEntities(Config.ERP.Prinetra.GetConnectionString()))
            {
                var systemSetting = entities.system_setting.FirstOrDefault(p => p.name == "bre_dll_folder");

                if (systemSetting == null)
                    return string.Empty;

                return systemSetting.value;
            }
        }
    }
}
