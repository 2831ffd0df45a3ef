using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("EvlaViaCentralDocument")]
    public class EvlaViaCentralDocument
    {
        [Key]
        public long Id { get; set; }
        public int? CompanyId { get; set; }
        public string DocumentIf { get; set; }
        public List<DocumentParameter> DocumentParameters { get; set; }
        public string EmailAddress { get; set; }
        public int? EmailTemplateId { get; set; }
        public int? GroupId { get; set; }
        public bool IsAllowReprint { get; set; }
        public bool IsProcessingFormula { get; set; }
        public int? NoOfCopies { get; set; }
        public string OrderMethod { get; set; }
        public string Output { get; set; }
        public int? PCId { get; set; }
        public string ProcessingFormula { get; set; }
        public List<EvlaVia.Configuration.Models.ReportDataSourceModel> ReportDataSources { get; set; }
        public string ReportName { get; set; }
        public string ReportPath { get; set; }
        public string ReportingType { get; set; }
        public int? Resource_Id { get; set; }
        public long? SiteId { get; set; }
        public string TargetFolder { get; set; }
        public string TargetPrinter { get; set; }
        public string TriggerEvent { get; set; }
        public string Type { get; set; }

        // Row state of the documents grids (dynamic holds the grid's Visibility without a WPF type here).
        public int Index { get; set; }
        public string SerialNo { get; set; }
        public dynamic Visibility { get; set; }
        public bool BooleanFlag { get; set; }
        public bool IsEnabled { get; set; }
    }
}
