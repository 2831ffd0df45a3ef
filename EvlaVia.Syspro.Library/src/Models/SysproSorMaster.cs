/*
 * Maps the SorMaster header row. SalesOrder is the key and uses the same per-version lengths as on
 * SorDetail. The row also carries status, next detail line, ship and invoice dates, and last
 * operator.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syspro.Library.Attributes;
using System;

namespace EvlaVia.Syspro.Library.Models
{
    [VersionSevenTable("SorMaster", false)]
    [VersionSixTable("SorMaster", false)]
    public class SysproSorMaster
    {
        [VersionSevenColumn(IsPrimaryKey = true, Length = 20)]
        [VersionSixColumn(IsPrimaryKey = true, Length = 6)]
        public string SalesOrder { get; set; }

        [CommonColumn(Length = 1)]
        public string OrderStatus { get; set; }

        [CommonColumn]
        public decimal? NextDetailLine { get; set; }

        [CommonColumn]
        public DateTime? ReqShipDate { get; set; }

        [CommonColumn]
        public DateTime? EntInvoiceDate { get; set; }

        /// <summary>
        /// The operator field is 20 characters wide in version seven and 6 in version six.
        /// </summary>
        [VersionSevenColumn(Length = 20)]
        [VersionSixColumn(Length = 6)]
        public string LastOperator { get; set; }
    }
}
