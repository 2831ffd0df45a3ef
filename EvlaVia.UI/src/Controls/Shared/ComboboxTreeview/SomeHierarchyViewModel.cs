using System.Collections.Generic;

namespace EvlaVia.UI.Controls.Shared.ComboboxTreeview
{
    /// <summary>
    /// A node of the picker's tree: a group (formulas, static values, an entity) or a value.
    /// DisplayValuePath is the value a setting stores ("Formula.Name", "Static Values.Today", "EvlaVia.ShipRequest.Field"); empty for a group.
    /// </summary>
    public class SomeHierarchyViewModel
    {
        public string Name { get; set; }
        public string DisplayValuePath { get; set; } = string.Empty;
        public SomeHierarchyViewModel Parent { get; set; }
        public List<SomeHierarchyViewModel> Children { get; set; } = new List<SomeHierarchyViewModel>();

        public SomeHierarchyViewModel(string name, SomeHierarchyViewModel parent = null)
        {
            Name = name;
            Parent = parent;
            if (parent != null) parent.Children.Add(this);
        }

        public SomeHierarchyViewModel AddValue(string name, string valuePath)
        {
            return new SomeHierarchyViewModel(name, this) { DisplayValuePath = valuePath };
        }

        public override string ToString() => DisplayValuePath;
    }
}
