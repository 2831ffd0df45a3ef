/*
 * Column attribute subtype that SysproEntityHelper returns for any Syspro version other than seven
 * or eight.
 */
using EvlaVia.Entity.Dynamic.Attributes;

namespace EvlaVia.Syspro.Library.Attributes
{
    public class VersionSixColumnAttribute : ColumnAttribute
    {
        public VersionSixColumnAttribute()
        {
        }
    }
}
