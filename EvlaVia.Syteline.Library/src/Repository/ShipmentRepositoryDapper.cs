using EvlaVia.Configuration;
using EvlaVia.Syteline.Library.Models;
using System;
using Dapper;
using EvlaVia.Syteline.Library.Helpers;
using System.Data.SqlClient;
using EvlaVia.Common.Enums;


namespace EvlaVia.Syteline.Library.Repository
{
    public class ShipmentRepositoryDapper
    {
        Type sytelineTableVersion;
        Type sytelineColumnVersion;

        public ShipmentRepositoryDapper()
        {
            sytelineTableVersion = SytelineHelper.GetSytelineTableVersion();
            sytelineColumnVersion = SytelineHelper.GetSytelineColumnVersion();
        }
        internal void InsertShipment(SytelineShipment shipment)
        {
            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new EvlaVia.Entity.Dynamic.Database(connection);
                if(Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
                }

                db.Insert(shipment, sytelineTableVersion, sytelineColumnVersion);
            }
        }

        internal decimal GetShipmentIdInserted()
        {
            decimal result = 0;
            var query = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                query = "select Ident_Current('shipment_mst')";
            }
            else
            {
                query = "select Ident_Current('shipment')";
            }

            using (var db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                result = db.ExecuteScalar<decimal>(query);
            }
            return result;
        }

        internal void UpdateCoShip(string orderId, decimal shipmentId)
        {
            var coShip = new SytelineCoShip
            {
                shipment_id = shipmentId
            };

            var condition = $"co_num = '{orderId?.Replace("'", "''")}' and qty_shipped <> qty_invoiced";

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

        internal void UpdateShipmentPackage(SytelineShipmentPackage shipmentPackage)
        {
            using (var connection = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new EvlaVia.Entity.Dynamic.Database(connection);
                string condition = $"shipment_id = {shipmentPackage.shipment_id} and package_id = {shipmentPackage.package_id}";
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(connection);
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
}
