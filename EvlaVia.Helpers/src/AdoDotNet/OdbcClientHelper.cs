using System.Data.Odbc;

namespace EvlaVia.Helpers.AdoDotNet
{
    /// <summary>ODBC access (the Acclaim ERP's data source).</summary>
    public class OdbcClientHelper : AdoDotNetHelper
    {
        public OdbcClientHelper(string connectionString) : base(OdbcFactory.Instance, connectionString)
        {
        }
    }
}
