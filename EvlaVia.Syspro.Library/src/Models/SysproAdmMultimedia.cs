/*
 * Maps the AdmMultimedia table in both version six and version seven of the schema. Rows are keyed
 * by three columns together: MultimediaFlag, KeyField and ObjectType. Columns whose size differs
 * between versions carry separate version attributes; the rest carry one CommonColumn.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syspro.Library.Attributes;

namespace EvlaVia.Syspro.Library.Models
{
    [VersionSevenTable("AdmMultimedia")]
    [VersionSixTable("AdmMultimedia")]
    public class SysproAdmMultimedia
    {
        [CommonColumn(IsPrimaryKey = true, Length = 6)]
        public string MultimediaFlag { get; set; }

        /// <summary>
        /// KeyField is the only key part whose length depends on the version: 90 in version six,
        /// 110 in version seven.
        /// </summary>
        [VersionSixColumn(IsPrimaryKey = true, Length = 90)]
        [VersionSevenColumn(IsPrimaryKey = true, Length = 110)]
        public string KeyField { get; set; }

        [CommonColumn(IsPrimaryKey = true, Length = 3)]
        public string ObjectType { get; set; }

        [CommonColumn(Length = 255)]
        public string ObjectText { get; set; }

        /// <summary>
        /// TimeStamp is raw bytes and declares no length.
        /// </summary>
        [CommonColumn]
        public byte[] TimeStamp { get; set; }
    }
}
