/*
 * Exposes the source-ERP settings: one child configuration object per ERP or feature area, plus
 * ERP-level values that are persisted through the static Config key store. ConnectionId and
 * IsAlternativeDataSource read their stored text on every get and write it back on every set, so
 * no value is cached in the instance. The two GetADONetConnectionString overloads load
 * ERPDataSource records from ERPDataSourceRepository, decrypt a stored password when it carries
 * the "enc_" prefix, and format a SQL Server connection string. One overload picks the record by
 * its id, the other by its 1-based position in the full list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Configuration.ERP.Acclaim;
using EvlaVia.Configuration.ERP.Brironix;
using EvlaVia.Configuration.ERP.FormulaOptions;
using EvlaVia.Configuration.ERP.FreightCharges;
using EvlaVia.Configuration.ERP.Generic;
using EvlaVia.Configuration.ERP.International;
using EvlaVia.Configuration.ERP.OrderOptions;
using EvlaVia.Configuration.ERP.P21Cloud;
using EvlaVia.Configuration.ERP.Prinetra;
using EvlaVia.Configuration.ERP.EvlaViaCentral;
using EvlaVia.Configuration.ERP.Syteline;
using EvlaVia.Configuration.ERP.Syspro;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.ERP
{
    /// <summary>
    /// Grants access to Configuration parameters related to Source ERPs
    /// </summary>
    public class ERPConfig
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ERPConfig()
        {
            // Every child configuration is created here so callers can chain through properties
            // such as Config.ERP.Syteline straight after construction; the public setters can
            // still replace them.
            this.Syspro = new SysproConfig();
            this.Prinetra = new PrinetraConfig();
            this.P21Cloud = new P21CloudConfig();
            this.Syteline = new SytelineConfig();
            this.Acclaim = new AcclaimConfig();
            this.Brironix = new BrironixConfig();
            this.Generic = new GenericConfig();
            this.OrderOptions = new OrderOptionsConfig();
            this.FreightCharges = new FreightChargesConfig();
            this.EvlaViaCentral = new EvlaViaCentralConfig();
            this.FormulaOptions = new FormulaOptionsConfig();
            this.International = new InternationalConfig();
        }

        public SysproConfig Syspro { get; set; }

        public PrinetraConfig Prinetra { get; set; }

        public P21CloudConfig P21Cloud { get; set; }

        public SytelineConfig Syteline { get; set; }

        public AcclaimConfig Acclaim { get; set; }

        public BrironixConfig Brironix { get; set; }

        public GenericConfig Generic { get; set; }

        public OrderOptionsConfig OrderOptions { get; set; }

        public FreightChargesConfig FreightCharges { get; set; }

        public EvlaViaCentralConfig EvlaViaCentral { get; set; }

        public FormulaOptionsConfig FormulaOptions { get; set; }

        public InternationalConfig International { get; set; }

        /// <summary>
        /// Key names under which these ERP-level values are stored in the Config key store; they
        /// are used as written, including the "Syspro" prefix.
        /// </summary>
        private string alternativeDataSourcePropName = "SysproConfigAlternativeDataSource";
        private string connIdField = "SysproConnectionId";

        public long ConnectionId
        {
            get
            {
                long erpConnId = 0;

                // The stored text is parsed on each read; text that is not a valid long gives 0,
                // so 0 means "no specific connection", which GetADONetConnectionString(long)
                // treats as "use the primary connection".
                var successfulConversion = long.TryParse(Config.GetKeyValue(this.connIdField, "0"), out erpConnId);

                if (successfulConversion)
                {
                    return erpConnId;
                }

                return 0;
            }
            set
            {
                // The id is stored as its decimal text, for example 42 becomes "42", which the
                // getter parses back.
                Config.SetKeyValue(this.connIdField, value.ToString(), false);
            }
        }

        public bool IsAlternativeDataSource
        {
            get {
                var isAlternativeDataSource = Config.GetKeyValue(this.alternativeDataSourcePropName, "");

                if (String.IsNullOrWhiteSpace(isAlternativeDataSource))
                {
                    return false;
                }

                // The comparison ignores case because the setter stores bool.ToString(), which is
                // "True" or "False"; any text other than some casing of "true" reads as false.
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

        /// <summary>
        /// Resolves one ERP data source by id and turns it into an ADO.NET connection string;
        /// returns an empty string when no record is found. Callers passing an int literal reach
        /// the int overload below instead, because C# prefers the exact int match, so pass a long
        /// to get id lookup.
        /// </summary>
        public string GetADONetConnectionString(long connId)
        {
            string adoNetConnectionString = string.Empty;

            ERPDataSourceRepository erpDataSourceRepo = new ERPDataSourceRepository();

            Entities.ERPDataSource erpDataSource;

            // Only a positive id is looked up directly; 0 or a negative id falls back to whatever
            // the repository reports as the primary connection.
            if (connId > 0)
            {
                erpDataSource = erpDataSourceRepo.GetById(connId);
            }
            else
            {
                erpDataSource = erpDataSourceRepo.GetPrimaryConnection();
            }

            // Callers receive an empty string rather than null when the lookup finds nothing.
            if (erpDataSource == null) 
            { 
                return adoNetConnectionString; 
            }

            if (!erpDataSource.IsWindowsAuthentication)
            {
                var password = erpDataSource.Password;
                // Passwords stored with the "enc_" prefix are encrypted; the prefix is removed
                // before decryption, while a password without it is used as stored.
                if (password != null && password.StartsWith("enc_"))
                {
                    password = Common.Helpers.EncryptionHelper.Decrypt(erpDataSource.Password.Replace("enc_", ""));
                }

                // The password is wrapped in double quotes so that characters such as ';' inside
                // it stay part of the value instead of starting a new key.
                adoNetConnectionString =
                    string.Format(
                        "Server={0};User Id={1};Password=\"{2}\";Database={3};TrustServerCertificate=True;",
                        erpDataSource.Server,
                        erpDataSource.UserId,
                        password,
                        erpDataSource.DatabaseName);
            }
            else
            {
                // With Windows authentication no user or password is written; the process identity
                // is used.
                adoNetConnectionString =
                    string.Format(
                        "Server={0};Integrated Security=true;Database={1};TrustServerCertificate=True;",
                        erpDataSource.Server,
                        erpDataSource.DatabaseName);
            }

            return adoNetConnectionString;
        }

        /// <summary>
        /// Picks a data source by its 1-based position in the list returned by GetAllConnections.
        /// Unlike the id overload, the strings built here carry no TrustServerCertificate setting.
        /// </summary>
        public string GetADONetConnectionString(int index)
        {
            var connections = new List<Entities.ERPDataSource>();

            ERPDataSourceRepository erpDataSourceRepo = new ERPDataSourceRepository();

            connections = erpDataSourceRepo.GetAllConnections();

            // For a list of 3 connections, index 1 to 3 is valid; 0, 4 or an empty list gives an
            // empty string.
            if (!connections.Any() || index < 1 || index > connections.Count) 
            {
                return String.Empty;
            }

            string adoNetConnectionString = String.Empty;

            // The index is converted to 0-based, so index 3 reads connections[2].
            Entities.ERPDataSource erpDataSource = connections[index - 1];

            if (!erpDataSource.IsWindowsAuthentication)
            {
                var password = erpDataSource.Password;
                if (password != null && password.StartsWith("enc_"))
                {
                    password = Common.Helpers.EncryptionHelper.Decrypt(erpDataSource.Password.Replace("enc_", ""));
                }

                adoNetConnectionString =
                    string.Format(
                        "Server={0};User Id={1};Password=\"{2}\";Database={3};",
                        erpDataSource.Server,
                        erpDataSource.UserId,
                        password,
                        erpDataSource.DatabaseName);
            }
            else
            {
                adoNetConnectionString =
                    string.Format(
                        "Server={0};Integrated Security=true;Database={1};",
                        erpDataSource.Server,
                        erpDataSource.DatabaseName);
            }

            return adoNetConnectionString;
        }
    }
}
