using EvlaVia.Common.Models;

namespace EvlaVia.Helpers.Backup
{
    public class BackupHelper
    {
        /// <summary>Sends a configuration backup (with its BackupData rows) to the EvlaViaCentral web API.</summary>
        public ServiceResponse UploadConfigurationSettings<T>(T backup)
        {
            return ApiHelper.Post(null, "api/BackupApi/UploadConfigurationSettings", backup);
        }

        /// <summary>The customer's backups kept by the EvlaViaCentral web API; Message holds them as JSON.</summary>
        public ServiceResponse GetConfigurationSettings(int customerId)
        {
            return ApiHelper.Get(null, "api/BackupApi/GetConfigurationSettings?customerId=" + customerId);
        }

        public ServiceResponse DeleteConfigurationSettings(long backupId)
        {
            return ApiHelper.Post(null, "api/BackupApi/DeleteConfigurationSettings", new { Id = backupId });
        }

        /// <summary>A configuration backup kept by the EvlaViaCentral web API; Message holds its rows as JSON.</summary>
        public ServiceResponse DownloadConfigurationSettings(long backupId)
        {
            return ApiHelper.Get(null, "api/BackupApi/DownloadConfigurationSettings?backupId=" + backupId);
        }
    }
}
