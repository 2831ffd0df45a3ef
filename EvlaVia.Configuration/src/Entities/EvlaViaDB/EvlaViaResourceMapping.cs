/*
 * Maps the EvlaViaResourceMapping table, where each row binds one resource to a value and a config
 * field name for a given EvlaViaPC_Id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities.EvlaViaDB
{
    [Table("EvlaViaResourceMapping")]
    public class EvlaViaResourceMapping
    {
        [Key]
        public int Id { get; set; }

        public int EvlaViaResource_Id { get; set; }
        /// <summary>
        /// A plain int with no navigation property, so no relationship is declared for it here.
        /// </summary>
        public int EvlaViaPC_Id { get; set; }
        public string ResourceValue { get; set; }
        public string ConfigFieldName { get; set; }

        /// <summary>
        /// EvlaViaResource_Id is the foreign key, and InverseProperty pairs this reference with
        /// EvlaViaResource.EvlaViaResourceMappings.
        /// </summary>
        [ForeignKey("EvlaViaResource_Id")]
        [InverseProperty("EvlaViaResourceMappings")]
        public virtual EvlaViaResource EvlaViaResource { get; set; }
    }
}
