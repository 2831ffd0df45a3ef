/*
 * Two small holders: an internal table name whose primary key column name defaults to "Id", and
 * three string filter values.
 */
namespace EvlaVia.Configuration.Entities.Models
{
    internal class ConfigTable
    {
        internal string TableName { get; set; }

        internal string PrimaryKey { get; set; } = "Id";
    }

    public class FailedAutoShipmentFilter
    {
        public string Status { get; set; }

        public string Source { get; set; }

        public string ShipFrom { get; set; }
    }
}
