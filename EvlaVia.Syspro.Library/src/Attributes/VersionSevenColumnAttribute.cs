/*
 * Column attribute subtype that SysproEntityHelper returns when Syspro version seven or eight is
 * configured.
 */
using EvlaVia.Entity.Dynamic.Attributes;

namespace EvlaVia.Syspro.Library.Attributes
{
    public class VersionSevenColumnAttribute : ColumnAttribute
    {
        public VersionSevenColumnAttribute()
        {
        }
    }
}
