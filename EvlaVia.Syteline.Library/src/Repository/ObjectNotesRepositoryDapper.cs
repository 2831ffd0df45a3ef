/*
 * Inserts note rows into Syteline and looks up note header tokens. InsertSpecificNotes stores the
 * identity value of the row it just inserted in an instance field, and
 * GetSpecificNotesTokenInserted returns that field. Callers must therefore insert first and then
 * read, using the same repository instance. GetNoteHeaderToken and InsertObjectNotes each open
 * their own connection and share no state.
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
using System.Linq;

namespace EvlaVia.Syteline.Library.Repository
{
    public class ObjectNotesRepositoryDapper
    {
        private Type sytelineTableVersion = SytelineHelper.GetSytelineTableVersion();
        private Type sytelineColumnVersion = SytelineHelper.GetSytelineColumnVersion();
        /// <summary>
        /// Stays 0 until InsertSpecificNotes runs; each later insert overwrites it, so it always
        /// holds the most recent value.
        /// </summary>
        private decimal specificNotesTokenInserted;
        internal void InsertSpecificNotes(SytelineSpecificNotes specificNotes)
        {
            using (var conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // The identity query below runs on conn after the insert, inside this using block;
                // it has to stay there, before the connection is disposed.
                var db = new Database(new SessionKeepingConnection(conn));
                db.Insert(specificNotes, sytelineTableVersion, sytelineColumnVersion);
                // the token this session inserted, not the table's last one, which other sessions move on
                specificNotesTokenInserted = conn.ExecuteScalar<decimal>(@"select @@IDENTITY");
            }
        }

        internal decimal GetSpecificNotesTokenInserted()
        {
            return specificNotesTokenInserted;
        }
        internal decimal GetNoteHeaderToken(string entityName)
        {
            decimal result;
            result = 0;
            using (IDbConnection conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // Only headers with NoteFlag = 1 are matched. A null entity name is sent as an
                // empty string, and when nothing matches the result is 0.
                string query = "Select NoteHeaderToken from NoteHeaders where ObjectName = @ObjectName and NoteFlag = 1";
                result = conn.ExecuteScalar<decimal>(query, new { ObjectName = entityName ?? "" });
            }
            return result;
        }
        internal void InsertObjectNotes(SytelineObjectNotes objectNotes)
        {
            using (var conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var db = new Database(conn);
                db.Insert(objectNotes, sytelineTableVersion, sytelineColumnVersion);
            }
        }
    }
}
