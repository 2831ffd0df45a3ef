using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration
{
    /// <summary>
    /// A query on the ERP database, as a bulk-shipment formula returns it (JSON): its SQL text and parameter values.
    /// The first column of its rows holds the order ids.
    /// </summary>
    public class ExpressionsView
    {
        public string Query { get; set; }
        public Dictionary<string, object> Parameters { get; set; } = new Dictionary<string, object>();

        public SqlCommand GetSqlCommand()
        {
            var command = new SqlCommand(Query);
            foreach (var parameter in Parameters)
            {
                command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
            }
            return command;
        }
    }
}
