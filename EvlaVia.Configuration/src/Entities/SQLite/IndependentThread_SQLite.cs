using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("IndependentThread")]
    public class IndependentThread_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string EndedTime { get; set; }
        public string FormulaName { get; set; }
        public string Interval { get; set; }
        public int? IntervalInHrsMins { get; set; }
        public bool IsExcludeWeekend { get; set; }
        public bool IsScheduled { get; set; }
        public string StartTime { get; set; }
    }
}
