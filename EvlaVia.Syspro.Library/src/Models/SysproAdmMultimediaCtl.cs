/*
 * Maps the AdmMultimediaCtl table for both schema versions, keyed by ObjectType alone. Its
 * 3-character ObjectType matches the ObjectType column of AdmMultimedia.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syspro.Library.Attributes;

namespace EvlaVia.Syspro.Library.Models
{
    [VersionSevenTable("AdmMultimediaCtl")]
    [VersionSixTable("AdmMultimediaCtl")]
    public class SysproAdmMultimediaCtl
    {
        [CommonColumn(IsPrimaryKey = true, Length = 3)]
        public string ObjectType { get; set; }

        /// <summary>
        /// Description widens from 30 characters in version six to 50 in version seven.
        /// </summary>
        [VersionSixColumn(Length = 30)]
        [VersionSevenColumn(Length = 50)]
        public string Description { get; set; }

        /// <summary>
        /// IconNumber is nullable, so a row may leave it empty.
        /// </summary>
        [CommonColumn]
        public decimal? IconNumber { get; set; }

        [CommonColumn(Length = 255)]
        public string ObjectParameter { get; set; }

        [CommonColumn]
        public byte[] TimeStamp { get; set; }
    }
}
