/*
 * Maps one row of the CustomerReporting table, which describes a report: where it is read from,
 * how it is output, and whether it goes to a printer, a folder or an email address. EF validates
 * the StringLength limits on SaveChanges, so a longer string makes the save fail.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("CustomerReporting")]
    public class CustomerReporting : ConfigBaseEntity
    {
        [Key]
        public Int32 Id {  get; set; }

        [StringLength(200)]
        public string ReportName {  get; set; }

        [StringLength(50)]
        public string Output {  get; set; }

        [StringLength(50)]
        public string Type {  get; set; }

        [StringLength(500)]
        public string ReportPath {  get; set; }

        [StringLength(200)]
        public string DocumentIf {  get; set; }

        /// <summary>
        /// Nullable, so a report row may hold no resource id, and the context configures no
        /// relationship on this column.
        /// </summary>
        public Nullable<int> Resource_Id {  get; set; }

        [StringLength(200)]
        public string TargetPrinter {  get; set; }

        [StringLength(500)]
        public string TargetFolder { get; set; }

        [StringLength(50)]
        public string TriggerEvent { get; set; }

        [StringLength(50)]
        public string OrderMethod { get; set; }

        [StringLength(50)]
        public string ReportingType {  get; set; }

        public Nullable<int> EmailTemplateId { get; set; }

        public Nullable<int> NoOfCopies { get; set; }

        [StringLength(500)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// This flag is separate from ProcessingFormula, so formula text can stay stored while the
        /// flag is false.
        /// </summary>
        public bool IsProcessingFormula { get; set; }

        [StringLength(200)]
        public string ProcessingFormula { get; set; }
        public bool IsAllowReprint { get; set; }
    }
}
