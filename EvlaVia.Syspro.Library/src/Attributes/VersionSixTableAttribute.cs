/*
 * Table attribute subtype used for any Syspro version other than seven or eight; it passes the
 * table name and auto-number flag straight to TableAttribute.
 */
using EvlaVia.Entity.Dynamic.Attributes;

namespace EvlaVia.Syspro.Library.Attributes
{
    public class VersionSixTableAttribute : TableAttribute
    {
        #region Public methods

        public VersionSixTableAttribute(string tableName, bool isAutoNumber = false) : base(tableName, isAutoNumber) { }

        #endregion Public methods
    }
}
