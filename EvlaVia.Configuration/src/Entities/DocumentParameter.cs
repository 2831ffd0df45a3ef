/*
 * Maps the DocumentParameter table, where each row holds a parameter name, a value and a mapped
 * field name of up to 200 characters each.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("DocumentParameter")]
    public class DocumentParameter : ConfigBaseEntity
    {
        [Key]
        public Int32 Id {  get; set; }
        /// <summary>
        /// Nullable, so a parameter may carry no report id, and the context configures no
        /// relationship on it.
        /// </summary>
        public Nullable<Int32> CustomerReporting_Id {  get; set; }

        [StringLength(200)]
        public string ParameterName {  get; set; }

        [StringLength(200)]
        public string ParameterValue {  get; set; }

        [StringLength(200)]
        public string MappedFieldName {  get; set; }
    }
}
