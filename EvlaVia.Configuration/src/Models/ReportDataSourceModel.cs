using System;
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Models
{
    public class ReportDataSourceModel
    {
        public int? CompanyId { get; set; }
        public int? CustomerReporting_Id { get; set; }
        public int? DataSourceId { get; set; }
        public ERPDataSource ERPDataSource { get; set; }
        public int? GroupId { get; set; }
        public int Id { get; set; }
        public bool IsMainReport { get; set; }
        public int? PCId { get; set; }
        public long? SiteId { get; set; }
        public string SubReportName { get; set; }
        public string ConnectionString { get; set; }
    }
}
