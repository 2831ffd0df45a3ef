using System;

namespace EvlaVia.Configuration.Entities
{
    [Serializable]
    public class EntityProperty
    {
        public string EntityName { get; set; }
        public string PropertyName { get; set; }
        public Type PropertyType { get; set; }
    }
}
