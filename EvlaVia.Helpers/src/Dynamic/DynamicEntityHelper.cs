using System.Collections.Generic;
using System.Data;

namespace EvlaVia.Helpers.Dynamic
{
    /// <summary>
    /// Turns the rows an ERP connector reads (Dapper rows, DataRows) into the entity objects that formulas and
    /// <see cref="Library.SLLib.GetDynamicFieldValue"/> read by field name.
    /// </summary>
    public static class DynamicEntityHelper
    {
        public static Expando CreateEntityDapper(object row)
        {
            var record = row as IDictionary<string, object>;
            if (record == null)
                return null;
            var entity = new Expando();
            foreach (var field in record)
                entity[field.Key] = field.Value;
            return entity;
        }

        public static Expando CreateEntityDataRow(DataTable table, DataRow row)
        {
            if (row == null)
                return null;
            var entity = new Expando();
            foreach (DataColumn column in table.Columns)
                entity[column.ColumnName] = row[column] == System.DBNull.Value ? null : row[column];
            return entity;
        }
    }
}
