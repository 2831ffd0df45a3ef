/*
 * Table attribute subtype used when Syspro version seven or eight is configured; it passes the
 * table name and auto-number flag straight to TableAttribute.
 */
using EvlaVia.Entity.Dynamic.Attributes;

namespace EvlaVia.Syspro.Library.Attributes
{
    public class VersionSevenTableAttribute : TableAttribute
    {
        #region Public methods

        public VersionSevenTableAttribute(string tableName, bool isAutoNumber = false) : base(tableName, isAutoNumber) { }

        #endregion Public methods
    }
}
