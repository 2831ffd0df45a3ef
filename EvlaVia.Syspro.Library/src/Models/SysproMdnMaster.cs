/*
 * Maps the MdnMaster table, the header of a dispatch note, for both schema versions. It is keyed
 * by DispatchNote with the same widths as MdnDetail's DispatchNote (15 and 20). All other columns
 * are nullable or strings.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syspro.Library.Attributes;
using System;

namespace EvlaVia.Syspro.Library.Models
{
    [VersionSevenTable("MdnMaster")]
    [VersionSixTable("MdnMaster")]
    public class SysproMdnMaster
    {
        [VersionSixColumn(IsPrimaryKey = true, Length = 15)]
        [VersionSevenColumn(IsPrimaryKey = true, Length = 20)]
        public string DispatchNote { get; set; }

        [CommonColumn(Length = 1)]
        public string DispatchNoteStatus { get; set; }

        [CommonColumn]
        public decimal? NextDetailLine { get; set; }

        [CommonColumn]
        public DateTime? ActualDeliveryDate { get; set; }

        /// <summary>
        /// LastOperator is 6 characters in version six and 20 in version seven.
        /// </summary>
        [VersionSixColumn(Length = 6)]
        [VersionSevenColumn(Length = 20)]
        public string LastOperator { get; set; }
    }
}
