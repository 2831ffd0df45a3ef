/*
 * Maps the Account configuration table. Each row is one carrier account with a company name,
 * account number, carrier, description, and cross-border and consolidation flags, and inherits its
 * scoping and audit columns from ConfigBaseEntity.
 */
using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace EvlaVia.Configuration.Entities
{    
    [Table("Account")]
    public class Account : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        [StringLength(300)]
        public string CompanyName { get; set; }
        [StringLength(9)]
        public string AccountNumber { get; set; }
        [StringLength(1000)]
        public string Description { get; set; }
        [StringLength(15)]
        public string Carrier { get; set; }
        public bool IsCrossBorder { get; set; }
        public bool IsEvlaViaConsolidation { get; set; }
    }
}
