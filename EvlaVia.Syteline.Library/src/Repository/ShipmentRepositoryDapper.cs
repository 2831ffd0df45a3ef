/*
 * Writes shipment records, shipment packages, order shipment links and a customer address URL into
 * the configured Syteline database. Every method opens its own SqlConnection from configuration
 * and hands it to a Database object with the table and column version types, and on version Nine
 * first calls SetSiteRef on that connection. InsertShipment keeps the new shipment's identity in a
 * field that GetShipmentIdInserted returns afterwards, so a caller must insert before reading it.
 * Only InsertShipment wraps its connection in SessionKeepingConnection, which ignores Close and
 * Dispose.
 */
using EvlaVia.Configuration;
using EvlaVia.Syteline.Library.Models;
using System;
using Dapper;
using EvlaVia.Syteline.Library.Helpers;
using System.Data;
using System.Data.SqlClient;
using EvlaVia.Common.Enums;


namespace EvlaVia.Syteline.Library.Repository
{
    public class ShipmentRepositoryDapper
    {
        /// <summary>
        /// Both version types are fetched once in the constructor and passed to every Database call
        /// except in UpdateCoShip, which fetches its own.
        /// </summary>
        Type sytelineTableVersion;
        Type sytelineColumnVersion;
        /// <summary>
        /// Holds zero until InsertShipment runs on this instance, and each later insert overwrites
        /// it, so GetShipmentIdInserted reports only the most recent insert.
        /// </summary>
        decimal shipmentIdInserted;

        public ShipmentRepositoryDapper()
        {
            sytelineTableVersion = SytelineHelper.GetSytelineTableVersion();
            sytelineColumnVersion = SytelineHelper.GetSytelineColumnVersion();
        }
        internal void InsertShipment(SytelineShipment shipment)
        {
            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // The wrapper keeps Database from closing the connection, so the identity query
                // below runs in the same session as the insert; the outer using still disposes the
                // real connection.
                var db = new EvlaVia.Entity.Dynamic.Database(new SessionKeepingConnection(connection));
                if(Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
                }

                db.Insert(shipment, sytelineTableVersion, sytelineColumnVersion);
                // the identity this session inserted, not the table's last one, which other sessions move on
                shipmentIdInserted = connection.ExecuteScalar<decimal>("select @@IDENTITY");
            }
        }

        /// <summary>
        /// Returns whatever the last InsertShipment stored, or zero if none ran on this instance.
        /// </summary>
        internal decimal GetShipmentIdInserted()
        {
            return shipmentIdInserted;
        }

        /// <summary>
        /// Links order lines to a shipment by setting only shipment_id on the matched rows.
        /// </summary>
        internal void UpdateCoShip(string orderId, decimal shipmentId)
        {
            var coShip = new SytelineCoShip
            {
                shipment_id = shipmentId
            };

            // Single quotes are doubled so the value stays one SQL literal, for example O'Neil
            // becomes 'O''Neil'; a null orderId gives co_num = ''. Only lines whose shipped and
            // invoiced quantities differ are touched.
            var condition = $"co_num = '{orderId?.Replace("'", "''")}' and qty_shipped <> qty_invoiced";

            // These locals shadow the fields, so this method reads the versions afresh on every
            // call.
            var sytelineTableVersion = SytelineHelper.GetSytelineTableVersion();
            var sytelineColumnVersion = SytelineHelper.GetSytelineColumnVersion();

            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new EvlaVia.Entity.Dynamic.Database(connection);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
                }
                   
                db.Update(coShip, sytelineTableVersion, sytelineColumnVersion, condition);
            }
        }

        /// <summary>
        /// Only these three properties are set on the address object; the null condition leaves row
        /// matching to Database.Update.
        /// </summary>
        internal void UpdateShipmentURL(string custNum, int custSeq, string trackingUrl)
        {
            var query = new SytelineCustAddr { cust_num = custNum, cust_seq = custSeq, internet_url = trackingUrl };

            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new EvlaVia.Entity.Dynamic.Database(connection);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
                }
                db.Update(query, sytelineTableVersion, sytelineColumnVersion, null);
            }
        }

        internal void UpdateShipment(SytelineShipment shipment)
        {
            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new EvlaVia.Entity.Dynamic.Database(connection);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
                }
                   
                db.Update(shipment, sytelineTableVersion, sytelineColumnVersion, null);
            }
        }

        /// <summary>
        /// The condition matches the package by its shipment and package ids, which are
        /// interpolated without quotes.
        /// </summary>
        internal void UpdateShipmentPackage(SytelineShipmentPackage shipmentPackage)
        {
            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new EvlaVia.Entity.Dynamic.Database(connection);
                string condition = $"shipment_id = {shipmentPackage.shipment_id} and package_id = {shipmentPackage.package_id}";
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
                    // On version Nine the match also requires the package's site_ref, with quotes
                    // doubled as in UpdateCoShip; a null site_ref gives site_ref = ''.
                    condition = $"{condition} and site_ref = '{shipmentPackage.site_ref?.Replace("'", "''")}'";
                }

                db.Update(shipmentPackage, sytelineTableVersion, sytelineColumnVersion, condition);
            }
        }

        internal void InsertCoShip(SytelineCoShip coShip)
        {
            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new EvlaVia.Entity.Dynamic.Database(connection);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
                }
                db.Insert(coShip, sytelineTableVersion, sytelineColumnVersion);
            }
        }
    }

    // Lets Database use the connection without closing it, so the session that inserts can read back its identity
    internal class SessionKeepingConnection : IDbConnection
    {
        private readonly IDbConnection connection;
        public SessionKeepingConnection(IDbConnection connection) { this.connection = connection; }
        public string ConnectionString { get => connection.ConnectionString; set => connection.ConnectionString = value; }
        public int ConnectionTimeout => connection.ConnectionTimeout;
        public string Database => connection.Database;
        public ConnectionState State => connection.State;
        public IDbTransaction BeginTransaction() => connection.BeginTransaction();
        public IDbTransaction BeginTransaction(IsolationLevel il) => connection.BeginTransaction(il);
        public void ChangeDatabase(string databaseName) => connection.ChangeDatabase(databaseName);
        public IDbCommand CreateCommand() => connection.CreateCommand();
        public void Open() => connection.Open();
        /// <summary>
        /// Both no-ops keep the session alive between Database's work and the identity read; Open
        /// and the other members pass straight through.
        /// </summary>
        public void Close() { }
        public void Dispose() { }
    }
}
