using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models
{
    /// <summary>A configuration backup as listed on the backup page and kept by the EvlaViaCentral web API.</summary>
    public class BackupModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public string Version { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedDateStr { get; set; }
        public string BackupType { get; set; }
        public int CustomerId { get; set; }
        public long CustomerSiteId { get; set; }
        public int CustomerPC_Id { get; set; }
        public List<BackupDataModel> BackupData { get; set; }
        public bool BooleanFlag { get; set; }
    }

    /// <summary>One backed-up field of a configuration table.</summary>
    public class BackupDataModel
    {
        public string TableName { get; set; }
        public string PrimaryKey { get; set; }
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }
}
