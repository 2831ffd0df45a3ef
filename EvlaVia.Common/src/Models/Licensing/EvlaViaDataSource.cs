using EvlaVia.Common.Helpers;
using System;

namespace EvlaVia.Common.Models.Licensing
{
    public class EvlaViaDataSource
    {
        public int CustomerId { get; set; }
        public string Server { get; set; }
        public string DatabaseName { get; set; }
        public bool IsWindowsAuthentication { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public bool IsPrimary { get; set; }
        public string IPAddress { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }

        public string ConnectionString()
        {
            if (IsWindowsAuthentication)
            {
                return string.Format("Server={0};Integrated Security=true;Database={1};TrustServerCertificate=True;", Server, DatabaseName);
            }

            var password = Password ?? "";
            if (password.StartsWith("enc_"))
            {
                password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }

            return string.Format("Server={0};User Id={1};Password=\"{2}\";Database={3};TrustServerCertificate=True;", Server, UserId, password, DatabaseName);
        }
    }
}
