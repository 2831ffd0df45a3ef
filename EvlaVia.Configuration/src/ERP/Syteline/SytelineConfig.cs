/*
 * Exposes the Syteline ERP settings and builds connection strings for the Syteline database.
 * Scalar settings (connection id, version, mode, pick/pack/ship status, alternative-data-source
 * flag) are read from and written to the static Config store on every access, and each one has a
 * fallback default when nothing usable is stored. GetConnectionString resolves the ERP data source
 * through ERPDataSourceRepository, builds a SQL Server provider string and wraps it in an Entity
 * Framework connection string whose metadata depends on Version. The ADO.NET overrides of DbHelper
 * pass their work to ERPConfig.GetADONetConnectionString.
 */
using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.ERP.Syteline.FreightCharges;
using EvlaVia.Configuration.ERP.Syteline.OrderOptions;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.ERP.Syteline
{
    /// <summary>
    /// Grants access to Configuration parameters associated with Syteline ERP
    /// </summary>
    public class SytelineConfig : DbHelper
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SytelineConfig()
        {
            // Child configurations are created here so that OrderOptions and FreightCharges can be
            // dereferenced straight after construction.
            this.OrderOptions = new OrderOptionsConfig();
            this.FreightCharges = new FreightChargesConfig();
        }

        /// <summary>
        /// Key names in the Config store for the Syteline version and connection id.
        /// </summary>
        private string sytelineVersion = "SytelineVersion";
        private string connIdField = "SytelineConnectionId";

        public long ConnectionId
        {
            get
            {
                long erpConnId = 0;

                // Text that does not parse as a long reads as 0.
                var successfulConversion = long.TryParse(Config.GetKeyValue(this.connIdField, "0"), out erpConnId);

                if (successfulConversion)
                {
                    return erpConnId;
                }

                return 0;
            }
            set
            {
                Config.SetKeyValue(this.connIdField, value.ToString(), false);
            }
        }

        #region Order Options

        /// <summary>
        /// Order Options Configuration
        /// </summary>
        public OrderOptionsConfig OrderOptions { get; set; }

        #endregion

        #region Freight Charges

        /// <summary>
        /// Freight Charges Configuration
        /// </summary>
        public FreightChargesConfig FreightCharges { get; set; }

        #endregion

        /// <summary>
        /// Returns Syteline version
        /// </summary>
        public SytelineVersions Version {
            get
            {
                SytelineVersions result;
                // A missing value or text that is not a SytelineVersions name falls back to Nine,
                // so Nine is the effective default.
                if (Enum.TryParse(Config.GetKeyValue(this.sytelineVersion, SytelineVersions.Nine.ToString()), out result))
                {
                    return result;
                }

                return SytelineVersions.Nine;
            }
            set
            {
                // The enum name is stored (for example "Nine"), which is the form the getter
                // parses back.
                Config.SetKeyValue(this.sytelineVersion, value.ToString(), true);
            }
        }

        /// <summary>
        /// Returns Syteline Connection String for Entity Framework (8 or 9)
        /// </summary>
        public string GetConnectionString()
        {
            // The connection is resolved from the ERP-level ConnectionId on Config.ERP, not from
            // this class's ConnectionId; a value of 0 or less selects the primary connection.
            long connId = Config.ERP.ConnectionId;

            ERPDataSourceRepository erpDataSourceRepo = new ERPDataSourceRepository();

            Entities.ERPDataSource erpDataSource;

            if (connId > 0)
            {
                erpDataSource = erpDataSourceRepo.GetById(connId);
            }
            else
            {
                erpDataSource = erpDataSourceRepo.GetPrimaryConnection();
            }
            
            // When no data source is found, an empty string is returned rather than an incomplete
            // EF string.
            if (erpDataSource == null)
            {
                return "";
            }

            string provider = "System.Data.SqlClient";

            string server = erpDataSource.Server;
            string databaseName = erpDataSource.DatabaseName;

            // SqlConnectionStringBuilder quotes and escapes the values it is given, so server,
            // database, user and password need no manual formatting here.
            System.Data.SqlClient.SqlConnectionStringBuilder sqlBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
            sqlBuilder.DataSource = server;
            sqlBuilder.InitialCatalog = databaseName;

            if (!erpDataSource.IsWindowsAuthentication)
            {
                sqlBuilder.UserID = erpDataSource.UserId;

                // A null password is treated as empty, so StartsWith cannot be called on null;
                // only values with the "enc_" prefix are decrypted.
                var password = erpDataSource.Password ?? string.Empty;
                if (password.StartsWith("enc_"))
                {
                    password = Common.Helpers.EncryptionHelper.Decrypt(erpDataSource.Password.Replace("enc_", ""));
                }

                sqlBuilder.Password = password;
                sqlBuilder.IntegratedSecurity = false;
            }
            else
            {
                // With Windows authentication no user id or password is set.
                sqlBuilder.IntegratedSecurity = true;
            }

            string providerString = sqlBuilder.ToString();

            // The Entity Framework string combines the provider name, the SQL provider string and
            // the model metadata resources.
            System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder entityBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();
            entityBuilder.Provider = provider;
            entityBuilder.ProviderConnectionString = providerString;

            // Version Nine loads the Version9 SytelineContext model; any other version loads the
            // Version8 Syteline8Context model.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                entityBuilder.Metadata = "res://*/Version9.Entities.SytelineContext.csdl|res://*/Version9.Entities.SytelineContext.ssdl|res://*/Version9.Entities.SytelineContext.msl";
            }
            else
            {
                entityBuilder.Metadata = "res://*/Version8.Entities.Syteline8Context.csdl|res://*/Version8.Entities.Syteline8Context.ssdl|res://*/Version8.Entities.Syteline8Context.msl";
            }

            string efConn = entityBuilder.ToString();

            return efConn;
        }

        public override string GetADONetConnectionString()
        {
            // Because ConnectionId is a long, this call reaches the id-based overload, which falls
            // back to the primary connection when the id is 0.
            return Config.ERP.GetADONetConnectionString(Config.ERP.ConnectionId);
        }

        /// <summary>
        /// The id passes straight to ERPConfig; an id of 0 or less also selects the primary
        /// connection there.
        /// </summary>
        public override string GetADONetConnectionStringById(long connectionId)
        {
            return Config.ERP.GetADONetConnectionString(connectionId);
        }

        private string configMode = "SytelineConfigMode";

        public SytelineConfigMode Mode
        {
            get
            {
                // Unlike the key-value settings above, Mode is read through GetSetting; a missing
                // setting or a value that does not parse both give CO.
                var setting = Config.GetSetting(configMode);

                if (setting == null)
                {
                    return SytelineConfigMode.CO;
                }

                SytelineConfigMode mode;

                if (Enum.TryParse(setting.Value, out mode))
                {
                    return mode;
                }

                return SytelineConfigMode.CO;
            }
            set
            {
                Config.SetValue(this.configMode, value.ToString());
            }
        }

        private string pickPackShipStatus = "SytelinePickPackShipStatus";

        public SytelinePickPackShip PickPackShip
        {
            get
            {
                // A missing setting or unparseable text gives Pack.
                var setting = Config.GetSetting(pickPackShipStatus);

                if (setting == null)
                {
                    return SytelinePickPackShip.Pack;
                }

                SytelinePickPackShip pickPackShip;

                if (Enum.TryParse(setting.Value, out pickPackShip))
                {
                    return pickPackShip;
                }

                return SytelinePickPackShip.Pack;
            }
            set
            {
                Config.SetValue(this.pickPackShipStatus, value.ToString());
            }
        }

        private string alternativeDataSourcePropName = "SytelineAlternativeDataSource";

        public bool IsAlternativeDataSource
        {
            get
            {
                var isAlternativeDataSource = Config.GetKeyValue(this.alternativeDataSourcePropName, "");

                if (String.IsNullOrWhiteSpace(isAlternativeDataSource))
                {
                    return false;
                }

                // The comparison ignores case because the setter stores "True" or "False" from
                // bool.ToString(); anything else reads as false.
                if (isAlternativeDataSource.ToLower() == "true")
                {
                    return true;
                }

                return false;
            }
            set
            {
                Config.SetKeyValue(this.alternativeDataSourcePropName, value.ToString(), false);
            }
        }
    }
}
