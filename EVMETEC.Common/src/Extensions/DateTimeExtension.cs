/*
 * Adds a SystemDate extension to DateTime that delegates to a replaceable implementation. That
 * implementation is built by ConfigurationFactory.Create from the interface and the null
 * implementation type, and can be swapped by assigning Implementation. The string overload
 * resolves time-zone ids first, so an unknown id throws TimeZoneNotFoundException before the
 * implementation runs.
 */
using System;
using EVMETEC.Common.Diagnostics;

namespace EVMETEC.Common.Extensions
{
    public static class DateTimeExtension
    {
        public static IDateTimeExtensionsImplementation Implementation { get; set; } = ConfigurationFactory.Create<IDateTimeExtensionsImplementation, NullDateTimeExtensionsImplementation>();

        public static DateTime SystemDate(this DateTime dateTime, TimeZoneInfo serverZone, TimeZoneInfo databaseZone) => Implementation.SystemDate(dateTime, serverZone, databaseZone);

        public static DateTime SystemDate(this DateTime dateTime, string? serverZone = null, string? databaseZone = null)
        {
            // A null id stays null here; what a null zone means is decided by the implementation.
            var nzServerZone = serverZone == null ? null : TimeZoneInfo.FindSystemTimeZoneById(serverZone);
            var nzDatabaseZone = databaseZone == null ? null : TimeZoneInfo.FindSystemTimeZoneById(databaseZone);

            return SystemDate(dateTime, nzServerZone, nzDatabaseZone);
        }

        /// <summary>
        /// Asks the implementation for a date using the default date value and no zones.
        /// </summary>
        public static DateTime GetDbSystemDate() => Implementation.SystemDate(default, (TimeZoneInfo)null, (TimeZoneInfo)null);

    }
}
