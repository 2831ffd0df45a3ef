/*
 * Writes EDI bill-of-lading header and item rows to Syteline and reads an order customer's gen_asn
 * setting. The inserts follow the same pattern as the BOL repository: a fresh connection per call,
 * the site reference set on that connection for version Nine, then a versioned insert. The gen_asn
 * lookup uses the _mst tables with a site_ref join on version Nine and the plain tables otherwise.
 */
using Dapper;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Syteline.Library.Helpers;
using EvlaVia.Syteline.Library.Models;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EvlaVia.Syteline.Library.Repository
{
    public class EdiRepositoryDapper
    {
        private Type sytelineTableVersion = SytelineHelper.GetSytelineTableVersion();
        private Type sytelineColumnVersion = SytelineHelper.GetSytelineColumnVersion();

        internal void InsertEdiBol(SytelineEdiBol ediBol)
        {
            using (var conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new Database(conn);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(conn);
                }
                db.Insert(ediBol, sytelineTableVersion, sytelineColumnVersion);
            }
        }

        internal void InsertEdiBolItem(SytelineEdiBolItem ediBolItem)
        {
            using (var conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new Database(conn);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(conn);
                }
                db.Insert(ediBolItem, sytelineTableVersion, sytelineColumnVersion);
            }
        }

        /// <summary>
        /// Returns the gen_asn value of the cust_tp row whose customer number and sequence match
        /// the order. ExecuteScalar takes the first column of the first row, and 0 comes back when
        /// the order has no match.
        /// </summary>
        internal short GetGen_Asn(string orderId)
        {
            short result = 0; string query = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                query = @"Select gen_asn From cust_tp_mst ctp inner join co_mst o on ctp.site_ref = o.site_ref and ctp.cust_num = o.cust_num and ctp.cust_seq = o.cust_seq Where o.co_num = @co_num";
            else
                query = @"Select gen_asn From cust_tp ctp inner join co o on ctp.cust_num = o.cust_num and ctp.cust_seq = o.cust_seq Where o.co_num = @co_num";
            using (IDbConnection conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                result = conn.ExecuteScalar<short>(query, new
                {
                    co_num = orderId
                });
            }
            return result;

        }
    }
}
