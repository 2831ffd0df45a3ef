using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("ReportDataSource")]
    public class ReportDataSource : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int? DataSourceId { get; set; }
        public int? CustomerReporting_Id { get; set; }
        public bool IsMainReport { get; set; }
        public string SubReportName { get; set; }
    }
}
