/*
 * A pass-through date implementation: a supplied date comes back unchanged, a missing one becomes
 * local DateTime.Now, and the time zones are resolved but never applied. The string overload maps
 * a null id to TimeZoneInfo.Local, and an unknown id throws before any date logic runs.
 */
using System;
using EVMETEC.Common.Diagnostics;

namespace EVMETEC.Common.Extensions;

public class NullDateTimeExtensionsImplementation: IDateTimeExtensionsImplementation
{
    public DateTime SystemDate(DateTime? dateTime, string? serverZone = null, string? databaseZone = null)
    {
        var nzServerZone = serverZone == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(serverZone);
        var nzDatabaseZone = databaseZone == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(databaseZone);

        return SystemDate(dateTime, nzServerZone, nzDatabaseZone);
    }

    public DateTime SystemDate(DateTime? dateTime, TimeZoneInfo serverZone, TimeZoneInfo databaseZone)
    {
        if (dateTime.HasValue)
        {
            return Convert.ToDateTime(dateTime);
        }

        return DateTime.Now;
    }
}
