using System.Collections.Generic;
using System.Linq;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Library.Objects;

namespace EvlaVia.UI.Controls.Shared.ComboboxTreeview
{
    public partial class ComboboxTreeViewControl
    {
        partial void AddEntityNodes(List<SomeHierarchyViewModel> nodes)
        {
            foreach (var entity in new ObjectGetter().GetAllProperties(FormulaReturnType, DetailObjectType).Where(p => p.IsDefaultDisplay))
            {
                bool isERP = entity.EntityType == EvlaViaEntityType.ERP || entity.EntityType == EvlaViaEntityType.Dynamic;
                if (IsDisplayERPOnly && !isERP) continue;
                if (!isERP && IsNotDisplayEvlaVia) continue;
                if (!isERP && EvlaViaEntitiesDisplayList != null && !EvlaViaEntitiesDisplayList.Contains(entity.EntityName)) continue;

                string prefix = (isERP ? Config.License.ERPName : "EvlaVia") + "." + entity.EntityName;
                var entityNode = new SomeHierarchyViewModel(prefix);
                foreach (var property in entity.EntityProperties)
                    entityNode.AddValue(property.PropertyName, prefix + "." + property.PropertyName);
                nodes.Add(entityNode);
            }
        }
    }
}
