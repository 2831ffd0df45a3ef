/*
 * Marker attributes that tag tables and columns as belonging to Syteline version eight or nine,
 * and SytelineHelper returns one pair or the other from the configured version. The table forms
 * pass the table name and auto-number flag straight to the base.
 */
using EvlaVia.Entity.Dynamic.Attributes;

namespace EvlaVia.Syteline.Library.Attributes
{
    public class VersionEightColumnAttribute : ColumnAttribute
    {
    }

    public class VersionNineColumnAttribute : ColumnAttribute
    {
    }

    public class VersionEightTableAttribute : TableAttribute
    {
        public VersionEightTableAttribute(string tableName, bool isAutoNumber = true) : base(tableName, isAutoNumber)
        {
        }
    }

    public class VersionNineTableAttribute : TableAttribute
    {
        public VersionNineTableAttribute(string tableName, bool isAutoNumber = true) : base(tableName, isAutoNumber)
        {
        }
    }
}
