using System;
using System.Data.SqlClient;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.ERP.EvlaViaCentral
{
    public partial class EvlaViaCentralConfig
    {
        /// <summary>
        /// Connection string of the EvlaViaCentral (SLC) database: the test data source when IsTestSLC is set, else the live one.
        /// </summary>
        public string GetConnectionString()
        {
            return GetADONetConnectionString(IsTestSLC);
        }

        public string GetADONetConnectionString(bool isTest)
        {
            var repository = new ERPDataSourceRepository();
            ERPDataSource dataSource = isTest ? repository.GetSLCTestConnection() : repository.GetSLCLiveConnection();
            if (dataSource == null)
            {
                return string.Empty;
            }

            var builder = new SqlConnectionStringBuilder { DataSource = dataSource.Server, InitialCatalog = dataSource.DatabaseName, TrustServerCertificate = true };
            if (dataSource.IsWindowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                var password = dataSource.Password ?? string.Empty;
                if (password.StartsWith("enc_"))
                {
                    password = Common.Helpers.EncryptionHelper.Decrypt(password.Replace("enc_", ""));
                }
                builder.UserID = dataSource.UserId;
                builder.Password = password;
            }
            return builder.ConnectionString;
        }

        public bool IsValidConnection()
        {
            var connectionString = GetConnectionString();
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                return false;
            }
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.SLCLogMessage($"EvlaViaCentral connection failed: {ex.Message}");
                return false;
            }
        }
    }
}
