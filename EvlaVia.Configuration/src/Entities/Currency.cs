/*
 * Entity Framework maps this type to the Currency table: an integer key plus the ISOCurrency and
 * ERPCurrency strings, each limited to 50 characters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("Currency")]
    public  class Currency
    {
        [Key]
        public Int32 Id { get; set; }

        [StringLength(50)]
        public string ISOCurrency { get; set; }

        [StringLength(50)]
        public string ERPCurrency { get; set; }
    }
}
