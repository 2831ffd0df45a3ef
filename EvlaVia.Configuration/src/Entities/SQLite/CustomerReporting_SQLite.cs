using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("CustomerReporting")]
    public class CustomerReporting_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        [MaxLength(200)]
        public string ReportName { get; set; }
        [MaxLength(50)]
        public string Output { get; set; }
        [MaxLength(50)]
        public string Type { get; set; }
        [MaxLength(500)]
        public string ReportPath { get; set; }
        [MaxLength(200)]
        public string DocumentIf { get; set; }
        public Nullable<int> Resource_Id { get; set; }
        [MaxLength(200)]
        public string TargetPrinter { get; set; }
        [MaxLength(500)]
        public string TargetFolder { get; set; }
        [MaxLength(50)]
        public string TriggerEvent { get; set; }
        [MaxLength(50)]
        public string OrderMethod { get; set; }
        [MaxLength(50)]
        public string ReportingType { get; set; }
        public Nullable<int> EmailTemplateId { get; set; }
        public Nullable<int> NoOfCopies { get; set; }
        [MaxLength(500)]
        public string EmailAddress { get; set; }
        public bool IsProcessingFormula { get; set; }
        [MaxLength(200)]
        public string ProcessingFormula { get; set; }
        public bool IsAllowReprint { get; set; }
    }
}
