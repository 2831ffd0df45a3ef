/*
 * Picks the attribute types that mark tables and columns for the configured Syspro version. Seven
 * and eight map to the version-seven types and every other version maps to the version-six types.
 * The configuration is read on each call.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syspro.Library.Attributes;
using EvlaVia.Syspro.Library.Repository;
using System;

namespace EvlaVia.Syspro.Library.Helpers
{
    public static class SysproEntityHelper
    {
        /// <summary>
        /// For example, Eight returns VersionSevenTableAttribute and Six returns
        /// VersionSixTableAttribute.
        /// </summary>
        internal static Type GetSysproTableVersion()
        {
            if (Config.ERP.Syspro.Version == SysproVersions.Seven ||
                Config.ERP.Syspro.Version == SysproVersions.Eight ||
                Config.ERP.Syspro.Version == SysproVersions.Eight)
                return typeof(VersionSevenTableAttribute);

            return typeof(VersionSixTableAttribute);
        }

        /// <summary>
        /// Uses the same version test as the table lookup, so table and column types always belong
        /// to the same generation.
        /// </summary>
        internal static Type GetSysproColumnVersion()
        {
            if (Config.ERP.Syspro.Version == SysproVersions.Seven ||
                Config.ERP.Syspro.Version == SysproVersions.Eight ||
                Config.ERP.Syspro.Version == SysproVersions.Eight)
                return typeof(VersionSevenColumnAttribute);

            return typeof(VersionSixColumnAttribute);
        }
    }
}
