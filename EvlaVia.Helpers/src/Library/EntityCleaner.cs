using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace EvlaVia.Helpers.Library
{
    public static class EntityCleaner
    {
        /// <summary>Cuts the entity's strings to the maximum lengths of its columns in the context's model, so saving it does not fail validation.</summary>
        public static void TrimEntityStringsToEf6Max(DbContext db, object entity)
        {
            if (entity == null)
                return;
            var clrType = ObjectContext.GetObjectType(entity.GetType());
            var workspace = ((IObjectContextAdapter)db).ObjectContext.MetadataWorkspace;
            var entityType = workspace.GetItems<EntityType>(DataSpace.CSpace).FirstOrDefault(t => t.Name == clrType.Name);
            if (entityType == null)
                return;

            foreach (var property in entityType.Properties.Where(p => p.PrimitiveType?.ClrEquivalentType == typeof(string) && p.MaxLength.HasValue))
            {
                var clrProperty = clrType.GetProperty(property.Name);
                if (clrProperty == null || !clrProperty.CanWrite)
                    continue;
                var value = clrProperty.GetValue(entity) as string;
                if (value != null && value.Length > property.MaxLength.Value)
                    clrProperty.SetValue(entity, value.Substring(0, property.MaxLength.Value));
            }
        }
    }
}
