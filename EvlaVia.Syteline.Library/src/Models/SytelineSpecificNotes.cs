/*
 * Maps the SpecificNotes table under both versions, keyed by SpecificNoteToken, with no site_ref
 * column.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("SpecificNotes", isAutoNumber: false)]
    [VersionEightTable("SpecificNotes", isAutoNumber: false)]
    public class SytelineSpecificNotes
    {
        [CommonColumn(IsPrimaryKey = true)]
        public decimal SpecificNoteToken { get; set; }

        /// <summary>
        /// NoteContent has no Length, unlike NoteDesc with 255; CreatedBy and UpdatedBy again take
        /// 30 characters under version eight and 128 under version nine.
        /// </summary>
        [CommonColumn]
        public string NoteContent { get; set; }

        [CommonColumn(Length = 255)]
        public string NoteDesc { get; set; }

        [VersionEightColumn(Length = 30)]
        [VersionNineColumn(Length = 128)]
        public string CreatedBy { get; set; }

        [VersionEightColumn(Length = 30)]
        [VersionNineColumn(Length = 128)]
        public string UpdatedBy { get; set; }
    }
}
