/*
 * Describes one configurable entity by name, with its type, a list of property descriptions, an
 * untyped object and a display flag that starts true under either constructor.
 */
using EvlaVia.Common.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Serializable]
    public class EvlaViaEntity
    {
        [Key()]
        public string EntityName { get; set; }
        public dynamic EntityObject { get; set; }
        public EvlaViaEntityType EntityType { get; set; }
        public List<EntityProperty> EntityProperties { get; set; }
        public bool IsDefaultDisplay { get; set; } = true;

        public EvlaViaEntity() { }
        /// <summary>
        /// Only this constructor creates EntityProperties; the parameterless one leaves it null.
        /// </summary>
        public EvlaViaEntity(EvlaViaEntityType entityType)
        {
            EntityType = entityType;
            EntityProperties = new List<EntityProperty>();
        }
    }
}
