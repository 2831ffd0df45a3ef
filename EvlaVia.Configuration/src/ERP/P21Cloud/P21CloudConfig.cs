/*
 * Holds the P21Cloud ERP settings and turns the chosen data source into connection strings. Most
 * properties read or write one Config key on every access, while IsInitiatedFromEVMETEC and
 * ChangedLineItems live only on the instance. ConnectionId picks the data-source record.
 * GetConnectionString loads that record through ERPDataSourceRepository and builds an Entity
 * Framework string for the Prinetra model, while the ADO.NET methods pass the id to Config.ERP.
 * The OrderOptions tree is created in the constructor and stores its settings the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.EntityClient; 
using System.Data.SqlClient;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.ERP.P21Cloud.OrderOptions;
using EvlaViaDynaChangeRules.Models;

namespace EvlaVia.Configuration.ERP.P21Cloud
{
    public class P21CloudConfig : DbHelper
    {
        #region Property Names
        /// <summary>
        /// These are the Config keys for the settings below. Changing a string here points the
        /// property at a different stored value and loses what was saved under the old key.
        /// </summary>
        string connIdField = "SysproConnectionId";
        string configMode = "P21CloudConfigMode";
        string isAPIsOnlyProp = "P21CloudIsAPIsOnly";
        string apiAuthModeProp = "P21CloudApiAuthMode";
        string alternativeDataSourcePropName = "P21CloudAlternativeDataSource";
        string isInteractiveAPIOnlyProp = "P21CloudIsInteractiveAPI";
        string p21URLProp = "P21CloudInteractiveAPIP21URL";
        string usernameProp = "P21CloudIsInteractiveAPIUsername";
        string passwordProp = "P21CloudIsInteractiveAPIPassword";
        string isCommercialInvoiceProp = "P21CloudIsCommercialInvoice";
        string isUseInteractiveAPIExclusivelyProp = "P21CloudIsUseInteractiveAPIExclusively";
        #endregion


        /// <summary>
        /// Builds the order-options tree up front, so OrderOptions and its sections are non-null
        /// after construction.
        /// </summary>
        public P21CloudConfig()
        {
            this.OrderOptions = new OrderOptions.OrderOptionsConfig();
        }

        public OrderOptions.OrderOptionsConfig OrderOptions { get; set; }

        /// <summary>
        /// Determines if the request for label generation to be source from EVMETEC UI.
        /// 
        /// </summary>
        public bool IsInitiatedFromEVMETEC { get; set; }

        
        /// <summary>
        /// Kept only in memory on this instance, unlike the Config-backed settings, and null until
        /// a caller assigns it.
        /// </summary>
        public List<P21LineItem> ChangedLineItems { get; set; }
        public string TransferFreightChargeItemId
        {
            get
            {
                // The item id is stored as given and reads as an empty string when unset.
                return Config.GetKeyValue("P21CloudTransferFreightChargeItemId", "");
            }
            set
            {
                Config.SetKeyValue("P21CloudTransferFreightChargeItemId",
                    value, false);
            }
        }

        public long ConnectionId
        {
            get
            {
                long intValue = 0;
                // An unset key falls back to "0", and text that does not parse gives 0. Zero or a
                // negative id makes GetConnectionString use the primary connection.
                if (long.TryParse(Config.GetKeyValue(connIdField, "0"), out intValue))
                {
                    return intValue;
                }
                return 0;
            }
            set
            {
                Config.SetKeyValue(connIdField, value.ToString(), false);
            }
        }

        /// <summary>
        /// Returns an Entity Framework connection string, not a plain ADO.NET one: the SQL Server
        /// settings are wrapped with the PrinetraContext model metadata.
        /// </summary>
        public string GetConnectionString()
        {
            long connId = ConnectionId;

            Repository.ERPDataSourceRepository repo = new Repository.ERPDataSourceRepository();
            ERPDataSource dataSource;
            // A positive ConnectionId selects that record; 0 or less falls back to the
            // repository's primary connection.
            if (connId > 0)
            {
                dataSource = repo.GetById(connId);
            }
            else
            {
                dataSource = repo.GetPrimaryConnection();
            }

            // If no matching record or primary record exists, the method returns "" instead of
            // throwing.
            if (dataSource == null)
            {
                return "";
            }

            // This method only produces SQL Server strings. The record's server and database
            // become Data Source and Initial Catalog.
            string providerName = "System.Data.SqlClient";
            string server = dataSource.Server;
            string database = dataSource.DatabaseName;


            SqlConnectionStringBuilder sqlStringBuilder = new SqlConnectionStringBuilder();
            sqlStringBuilder.DataSource = server;
            sqlStringBuilder.InitialCatalog = database;

            // For a SQL login, the user and password go into the string and integrated security is
            // turned off explicitly.
            if (!dataSource.IsWindowsAuthentication)
            {
                sqlStringBuilder.UserID = dataSource.UserId;

                string password = dataSource.Password ?? string.Empty;
                // A password starting with "enc_" is decrypted after Replace removes the marker.
                // Any other password is used as stored.
                if (password.StartsWith("enc_"))
                {
                    password = Common.Helpers.EncryptionHelper.Decrypt(dataSource.Password.Replace("enc_", ""));
                }
                sqlStringBuilder.Password = password;

                sqlStringBuilder.IntegratedSecurity = false;

            }
            else
            {
                // With Windows authentication no credentials are written, and the process identity
                // is used.
                sqlStringBuilder.IntegratedSecurity = true;
            }

            string providerString = sqlStringBuilder.ToString();

            EntityConnectionStringBuilder entityStringBuilder = new EntityConnectionStringBuilder
            {
                Provider = providerName,
                ProviderConnectionString = providerString,
                Metadata = "res://*/Entities.PrinetraContext.csdl|res://*/Entities.PrinetraContext.ssdl|res://*/Entities.PrinetraContext.msl"
            };

            return entityStringBuilder.ToString();
        }

        public override string GetADONetConnectionString()
        {
            // Hands this object's stored ConnectionId to Config.ERP, which builds the plain
            // ADO.NET string.
            return Config.ERP.GetADONetConnectionString(ConnectionId);
        }

        public override string GetADONetConnectionStringById(long connectionId)
        {
            // Same delegation, but with a caller-supplied id instead of the stored ConnectionId.
            return Config.ERP.GetADONetConnectionString(connectionId);
        }

        public bool IsAPIsOnly
        {
            get
            {
                // Blank or unset reads false, and only "true" in any letter case reads true. The
                // setter writes "True" or "False".
                string keyValue = Config.GetKeyValue(isAPIsOnlyProp, "");

                if (string.IsNullOrWhiteSpace(keyValue))
                {
                    return false;
                }
                else
                {
                    if (keyValue.ToLower() == "true")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                Config.SetKeyValue(isAPIsOnlyProp, value.ToString(), false);
            }
        }
        public P21ApiAuthMode ApiAuthMode
        {
            get
            {
                // Enum.TryParse, case-sensitive here, accepts a member name or a number. IsDefined
                // then rejects numbers that match no member. An empty key, a misspelt name or an
                // undefined number all return OAuth.
                string mode = Config.GetKeyValue(apiAuthModeProp, "");
                P21ApiAuthMode apiAuthMode;
                if (Enum.TryParse<P21ApiAuthMode>(mode, out apiAuthMode) && Enum.IsDefined(typeof(P21ApiAuthMode), apiAuthMode))
                {
                    return apiAuthMode;
                }
                else
                {
                    return P21ApiAuthMode.ConsumerKey;
                }
            }
            set
            {
                // Stores the member name and passes true as the last argument, unlike the other
                // setters in this class.
                Config.SetKeyValue(apiAuthModeProp, value.ToString(), true);
            }
        }
        public bool IsAlternativeDataSource
        {
            get
            {
                string keyValue = Config.GetKeyValue(alternativeDataSourcePropName, "");

                if (string.IsNullOrWhiteSpace(keyValue))
                {
                    return false;
                }
                else
                {
                    if (keyValue.ToLower() == "true")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                Config.SetKeyValue(alternativeDataSourcePropName, value.ToString(), false);
            }
        }
        public bool IsInteractiveAPI
        {
            get
            {
                string keyValue = Config.GetKeyValue(isInteractiveAPIOnlyProp, "");

                if (string.IsNullOrWhiteSpace(keyValue))
                {
                    return false;
                }
                else
                {
                    if (keyValue.ToLower() == "true")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                Config.SetKeyValue(isInteractiveAPIOnlyProp, value.ToString(), false);
            }
        }
        public string P21URL
        {
            get
            {
                // The URL, username and password are passed to Config as given, with no trimming
                // or checks, and read back as "" when unset.
                return Config.GetKeyValue(p21URLProp, "");
            }
            set
            {
                Config.SetKeyValue(p21URLProp, value, false);
            }
        }

        public string InteractiveAPIUsername
        {
            get
            {
                return Config.GetKeyValue(usernameProp, "");
            }
            set
            {
                Config.SetKeyValue(usernameProp, value, false);
            }
        }

        public string InteractiveAPIPassword
        {
            get
            {
                return Config.GetKeyValue(passwordProp, "");
            }
            set
            {
                Config.SetKeyValue(passwordProp, value, false);
            }
        }

        public bool IsCreateInvoice
        {
            get
            {
                // Backed by the key P21CloudIsCommercialInvoice, so the property name and the
                // stored key differ. Renaming either one alone detaches it from saved data.
                string keyValue = Config.GetKeyValue(isCommercialInvoiceProp, "");

                if (string.IsNullOrWhiteSpace(keyValue))
                {
                    return false;
                }
                else
                {
                    if (keyValue.ToLower() == "true")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                Config.SetKeyValue(isCommercialInvoiceProp, value.ToString(), false);
            }
        }

        public bool IsUseInteractiveAPIExclusively
        {
            get
            {
                // Unset or blank reads false, so exclusive use is off until "True" is saved.
                string keyValue = Config.GetKeyValue(isUseInteractiveAPIExclusivelyProp, "");

                if (string.IsNullOrWhiteSpace(keyValue))
                {
                    return false;
                }
                else
                {
                    if (keyValue.ToLower() == "true")
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            set
            {
                Config.SetKeyValue(isUseInteractiveAPIExclusivelyProp, value.ToString(), false);
            }
        }
    }
}
