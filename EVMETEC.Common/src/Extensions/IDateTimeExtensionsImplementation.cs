using System;

namespace EVMETEC.Common.Extensions
{
    /// <summary>
    /// Describes a class implementing the DateTime extensions.
    /// </summary>
    public interface IDateTimeExtensionsImplementation
    {
        /// <summary>
        /// Converts the specified UTC DateTime object to the specified server timezone.
        /// </summary>
        /// <param name="dateTime">UTC date time</param>
        /// <param name="serverZone">The standard name of the timezone to be converted to. The timezone must be defined in the Windows registry under:
        /// HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones.
        /// If null, then the Web.config AppSetting value "EVMETEC.TimeZone.Server" is used. If that value is not present, then the timezone 
        /// of the machine the process is running on is used.</param>
        /// <param name="databaseZone">The standard name of the timezone representing the database. The timezone must be defined in the Windows registry under:
        /// HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones
        /// If null, then the Web.config AppSetting value "EVMETEC.TimeZone.Database" is used. If that value is not present, then UTC is used.</param>
        /// <returns>This method returns a DateTime object as defined by the database time zone.</returns>
        DateTime SystemDate(DateTime? dateTime, String serverZone = null, String databaseZone = null);

        /// <summary>
        /// Converts the specified UTC DateTime object to the specified server timezone.
        /// </summary>
        /// <param name="dateTime">UTC date time</param>
        /// <param name="serverZone">The TimezoneInfo object representing the server.</param>
        /// <returns>This method returns a DateTime object as defined by the database time zone.</returns>
        DateTime SystemDate(DateTime? dateTime, TimeZoneInfo serverZone, TimeZoneInfo databaseZone);
    }
}
