using EvlaVia.Common.Models;

namespace EvlaVia.Helpers.Backup
{
    public class BackupHelper
    {
        /// <summary>A configuration backup kept by the EvlaViaCentral web API; Message holds its rows as JSON.</summary>
        public ServiceResponse DownloadConfigurationSettings(long backupId)
        {
            return ApiHelper.Get(null, "api/BackupApi/DownloadConfigurationSettings?backupId=" + backupId);
        }
    }
}
