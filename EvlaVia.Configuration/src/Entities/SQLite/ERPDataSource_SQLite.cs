using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ERPDataSource")]
    public class ERPDataSource_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string Server { get; set; }
        public string DatabaseName { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public bool IsWindowsAuthentication { get; set; }
        public string Port { get; set; }
        public bool IsPrimary { get; set; }
        public string Alias { get; set; }
        public string Version { get; set; }
        public string ERPCompany { get; set; }
        public int? DataSourceType { get; set; }
        public int? Type_Id { get; set; }
        public bool IsFixed { get; set; }
        public string ApiHost { get; set; }
        public string AppServer { get; set; }
        public string ApiCompany { get; set; }
        public string ApiKey { get; set; }
        public string ApiUsername { get; set; }
        public string ApiPassword { get; set; }
        public string ApiPlant { get; set; }
        public bool? IsRW { get; set; }
    }
}
