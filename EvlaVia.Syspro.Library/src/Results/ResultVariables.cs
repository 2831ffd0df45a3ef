/*
 * Holds values shared across the reporting steps. There are two decimals that any caller can read
 * or overwrite, and a character limit worked out from the configured Syspro version.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Syspro.Library.Repository;
using SysproCommon = EvlaVia.Common.Enums;

namespace EvlaVia.Syspro.Library.Results
{
    static class ResultVariables
    {
        internal static decimal NCommentFromLin { get; set; }
        internal static decimal NextSalesOrderLine { get; set; }
        /// <summary>
        /// Evaluated on every read: versions Seven and Eight give 100, and any other version gives
        /// 45.
        /// </summary>
        internal static int MaxChars
        {
            get
            {
                if (Config.ERP.Syspro.Version == SysproCommon.SysproVersions.Seven ||
                   Config.ERP.Syspro.Version == SysproCommon.SysproVersions.Eight)
                {
                    return 100;
                }
                else
                {
                    return 45;
                }

            }
        }


    }
}
