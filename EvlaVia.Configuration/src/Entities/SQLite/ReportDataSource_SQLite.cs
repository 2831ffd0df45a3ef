using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ReportDataSource")]
    public class ReportDataSource_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public int? DataSourceId { get; set; }
        public int? CustomerReporting_Id { get; set; }
        public bool IsMainReport { get; set; }
        public string SubReportName { get; set; }
    }
}
