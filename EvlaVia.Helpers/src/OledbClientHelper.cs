using EvlaVia.Helpers.AdoDotNet;
using System.Data;
using System.Data.OleDb;

namespace EvlaVia.Helpers
{
    /// <summary>OLE DB access (e.g. the Access database of the Spee-Dee shipping program).</summary>
    public class OledbClientHelper : AdoDotNetHelper
    {
        public OledbClientHelper(string connectionString) : base(OleDbFactory.Instance, connectionString)
        {
        }

        public DataSet GetData(string sql)
        {
            return GetDataSet(sql);
        }
    }
}
