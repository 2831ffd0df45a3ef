/*
 * Writes bill-of-lading header and item rows to Syteline and reads the highest BOL key. Each call
 * opens its own connection from the configured ADO.NET connection string. On version Nine, inserts
 * first set the site reference on that connection, and the key read uses the _mst table filtered
 * by site. The table and column version types are resolved once per instance and passed to every
 * insert so the Database helper can map the models.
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
    public class BolRepositoryDapper
    {
        private Type sytelineTableVersion = SytelineHelper.GetSytelineTableVersion();
        private Type sytelineColumnVersion = SytelineHelper.GetSytelineColumnVersion();
        internal void InsertBol(SytelineBol bol)
        {
            using (var conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new Database(conn);
                // On version Nine the site reference is set on this same connection before the
                // insert, so this step must stay ahead of db.Insert.
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(conn);
                }
                db.Insert(bol, sytelineTableVersion, sytelineColumnVersion);
            }
        }

        internal void InsertBolItem(SytelineBolItem bolItem)
        {
            using (var conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new Database(conn);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    SytelineHelper.SetSiteRef(conn);
                }
                db.Insert(bolItem, sytelineTableVersion, sytelineColumnVersion);
            }
        }

        internal decimal GetMaxBolNumber()
        {
            decimal result; string query = "";
            object parameters = null;
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                String siteref = SytelineHelper.GetSiteRef();
                // Only the NextKeys row for bol.bol_num is read, and on Nine the SiteRef filter
                // limits it to the current site. If no row matches, MAX yields NULL and Dapper
                // returns 0.
                query = "Select MAX(KeyId) From NextKeys_mst Where TableColumnName = 'bol.bol_num' and SiteRef = @SiteRef";
                parameters = new { SiteRef = siteref };
            }
            else
            {
                query = @"Select MAX(KeyId) From NextKeys Where TableColumnName = 'bol.bol_num'";
            }
            using (IDbConnection conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                result = conn.ExecuteScalar<decimal>(query, parameters);
            }
            return result;

        }


    }
}
