using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("IndependentThread")]
    public class IndependentThread : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string EndedTime { get; set; }
        public string FormulaName { get; set; }
        public string Interval { get; set; }
        public int? IntervalInHrsMins { get; set; }
        public bool IsExcludeWeekend { get; set; }
        public bool IsScheduled { get; set; }
        public string StartTime { get; set; }
    }
}
