/*
 * Maps ObjectNotes, named alike under both versions, with no site_ref and ObjectNoteToken as its
 * only key.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;
using System;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("ObjectNotes", isAutoNumber: false)]
    [VersionEightTable("ObjectNotes", isAutoNumber: false)]
    public class SytelineObjectNotes
    {
        [CommonColumn(IsPrimaryKey = true)]
        public decimal ObjectNoteToken { get; set; }

        [CommonColumn]
        public decimal NoteHeaderToken { get; set; }

        [CommonColumn]
        public Guid RefRowPointer { get; set; }

        [CommonColumn]
        public int? NoteType { get; set; }

        /// <summary>
        /// SpecificNoteToken has the same name and decimal type as the key of
        /// SytelineSpecificNotes.
        /// </summary>
        [CommonColumn]
        public decimal SpecificNoteToken { get; set; }

        /// <summary>
        /// CreatedBy allows 30 characters under version eight and 128 under version nine, and
        /// UpdatedBy follows the same split.
        /// </summary>
        [VersionEightColumn(Length = 30)]
        [VersionNineColumn(Length = 128)]
        public string CreatedBy { get; set; }

        [VersionEightColumn(Length = 30)]
        [VersionNineColumn(Length = 128)]
        public string UpdatedBy { get; set; }
    }
}
