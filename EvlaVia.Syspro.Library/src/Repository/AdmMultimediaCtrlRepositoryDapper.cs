/*
 * Adds an AdmMultimediaCtl row for an object type only when no row with that type exists yet.
 * Insert first counts matching rows with a parameterised Dapper query, then builds a
 * SysproAdmMultimediaCtl and writes it through the Database helper. Each of these steps uses its
 * own SqlConnection from the Syspro connection string. isAddNew records the outcome of the latest
 * Insert call.
 */
namespace EvlaVia.Syspro.Library.Repository
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    using Dapper;
    using EvlaVia.Configuration;
    using EvlaVia.Entity.Dynamic;
    using EvlaVia.Helpers;
    using EvlaVia.Syspro.Library.Helpers;
    using EvlaVia.Syspro.Library.Models;

    public class AdmMultimediaCtrlRepositoryDapper
    {
        /// <summary>
        /// False when the object type already existed and nothing was written, true when Insert
        /// went on to write the row.
        /// </summary>
        protected bool isAddNew;

        internal void Insert(string objectType, string description, decimal iconNumber, string objectParameter)
        {
            if (this.GetByObjectType(objectType) > 0)
            {
                this.isAddNew = false;
                return;
            }

            this.isAddNew = true;

            SysproAdmMultimediaCtl admMultimediaCtrl = new SysproAdmMultimediaCtl();
            admMultimediaCtrl.Description = description;
            admMultimediaCtrl.IconNumber = iconNumber;
            admMultimediaCtrl.ObjectParameter = objectParameter;
            admMultimediaCtrl.ObjectType = objectType;

            this.InsertUpdateAdmMultimediaCtl(admMultimediaCtrl);
        }

        /// <summary>
        /// Insert calls this with the defaults, so only the insert branch is taken here; the update
        /// branch needs a whereClause from the caller.
        /// </summary>
        private void InsertUpdateAdmMultimediaCtl(SysproAdmMultimediaCtl admMultimediaCtrl, bool isUpdate = false, string whereClause = null)
        {
            // Both attribute types come from SysproEntityHelper and are passed to Database, so the
            // entity is mapped to the table and column attributes they select.
            Type tableAttributeType = SysproEntityHelper.GetSysproTableVersion();
            Type propertyAttributeType = SysproEntityHelper.GetSysproColumnVersion();

            using (SqlConnection sqlConnection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                Database database = new Database(sqlConnection);

                if (isUpdate)
                {
                    database.Update<SysproAdmMultimediaCtl>(admMultimediaCtrl, tableAttributeType, propertyAttributeType, whereClause);
                }
                else
                {
                    database.Insert<SysproAdmMultimediaCtl>(admMultimediaCtrl, tableAttributeType, propertyAttributeType);
                }
            }
        }

        private int GetByObjectType(string objectType)
        {
            int count = 0;
            const string Sql = "Select Count(*) From AdmMultimediaCtl Where ObjectType = @objectType";

            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                count = db.ExecuteScalar<int>(Sql, new { objectType });
            }

            return count;
        }
    }
}
