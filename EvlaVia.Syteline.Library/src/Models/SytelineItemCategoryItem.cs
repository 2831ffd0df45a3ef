/*
 * Maps item_category_item, named item_category_item_mst under version nine, with a key of
 * item_category and item, plus site_ref under version nine.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;
using System;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("item_category_item_mst", isAutoNumber: false)]
    [VersionEightTable("item_category_item", isAutoNumber: false)]
    public class SytelineItemCategoryItem
    {
        // part_key
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }

        [CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string item_category { get; set; }

        [CommonColumn(IsPrimaryKey = true, Length = 30)]
        public string item { get; set; }

        /// <summary>
        /// NoteExistsFlag and InWorkflow are non-nullable bytes here, unlike in SytelineEdiBolItem,
        /// so they read 0 when never set.
        /// </summary>
        [CommonColumn]
        public byte NoteExistsFlag { get; set; }

        /// <summary>
        /// RowPointer and the audit properties below carry no column attribute, unlike every other
        /// property in this class.
        /// </summary>
        public Guid RowPointer { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime RecordDate { get; set; }

        [CommonColumn]
        public byte InWorkflow { get; set; }
    }
}
