/*
 * Maps the EODCustomField table, where each row pairs a table name and a field name with a field
 * value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("EODCustomField")]
    public class EODCustomField : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }

        [StringLength(100)]
        public string TableName { get; set; }

        [StringLength(200)]
        public string FieldValue { get; set; }

        [StringLength(100)]
        public string FieldName { get; set; }

        /// <summary>
        /// Nullable, so it holds three states: true, false, or not set.
        /// </summary>
        public bool? IsShipmentPackage { get; set; }
    }
}
