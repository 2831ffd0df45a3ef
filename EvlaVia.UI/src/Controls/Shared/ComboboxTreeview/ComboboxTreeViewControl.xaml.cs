using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using EvlaVia.Configuration;

namespace EvlaVia.UI.Controls.Shared.ComboboxTreeview
{
    /// <summary>
    /// The picker of a setting's source: a formula, a static value or an ERP / EvlaVia field. Its value is the path
    /// the formula invoker reads ("Formula.Name", "Static Values.X", "System Printers.X", "EvlaVia.ShipRequest.Field", "ERPName.Entity.Field").
    /// </summary>
    public partial class ComboboxTreeViewControl : UserControl
    {
        public const string FormulaNode = "Formula";
        public const string StaticValuesNode = "Static Values";
        private static readonly List<string> defaultStaticValues = new List<string> { "Today", "TimeStamp", "EmptyString" };

        public bool IsDisplayFormulaOnly { get; set; }
        public bool IsDisplayERPOnly { get; set; }
        public bool IsDisplayStaticValues { get; set; } = true;
        public bool IsNotDisplayEvlaVia { get; set; }
        /// <summary>Only formulas returning this type (and fields of it); null for any.</summary>
        public Type FormulaReturnType { get; set; }
        public string FormulaCategoryType { get; set; }
        public string DetailObjectType { get; set; }
        public List<string> StaticValuesList { get; set; }
        /// <summary>The name of the static values' node (e.g. "System Printers").</summary>
        public string StaticValueText { get; set; } = StaticValuesNode;
        /// <summary>Only these EvlaVia entities are shown, when set.</summary>
        public List<string> EvlaViaEntitiesDisplayList { get; set; }

        public ComboBoxTreeView ComboBox => comboBox;

        public ComboboxTreeViewControl()
        {
            InitializeComponent();
        }

        /// <summary>Fills the tree from the formulas, the static values and the entities' fields.</summary>
        public void Bind()
        {
            string selected = GetValueFromSelectedHierarchy();
            comboBox.Nodes = BuildNodes();
            SetSelectedItemFromValue(selected);
        }

        public List<SomeHierarchyViewModel> BuildNodes()
        {
            var nodes = new List<SomeHierarchyViewModel>();

            if (!IsDisplayERPOnly)
            {
                var formulaNode = new SomeHierarchyViewModel(FormulaNode);
                foreach (var formula in Config.FormulaList.Where(IsShownFormula).OrderBy(p => p.Name))
                    formulaNode.AddValue(formula.Name, FormulaNode + "." + formula.Name);
                nodes.Add(formulaNode);
            }

            // A given list of static values (printers, codes) shows also beside formulas only; the default ones do not.
            if (!IsDisplayERPOnly && (StaticValuesList != null || (IsDisplayStaticValues && !IsDisplayFormulaOnly)))
            {
                var staticNode = new SomeHierarchyViewModel(StaticValueText);
                foreach (string value in StaticValuesList ?? defaultStaticValues)
                    staticNode.AddValue(value, StaticValueText + "." + value);
                nodes.Add(staticNode);
            }

            if (IsDisplayFormulaOnly) return nodes;
            AddEntityNodes(nodes);
            return nodes;
        }

        /// <summary>The fields of the ERP and EvlaVia entities (from the shipping library's object getter).</summary>
        partial void AddEntityNodes(List<SomeHierarchyViewModel> nodes);

        private bool IsShownFormula(EvlaVia.Configuration.Entities.Formula formula)
        {
            if (formula.IsEnabled == false) return false;
            if (!string.IsNullOrEmpty(FormulaCategoryType) && formula.FormulaCategoryType != FormulaCategoryType) return false;
            if (FormulaReturnType != null && !string.IsNullOrEmpty(formula.DataType) && formula.DataType != FormulaReturnType.Name) return false;
            if (!string.IsNullOrEmpty(DetailObjectType) && !string.IsNullOrEmpty(formula.DetailObjectType) && formula.DetailObjectType != DetailObjectType) return false;
            return true;
        }

        /// <summary>Shows the stored value; a value no longer in the tree (a formula since renamed) is kept as it is.</summary>
        public void SetSelectedItemFromValue(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                comboBox.Select(null);
                return;
            }
            var node = Find(comboBox.Nodes, value) ?? new SomeHierarchyViewModel(value) { DisplayValuePath = value };
            comboBox.Select(node);
        }

        public string GetValueFromSelectedHierarchy()
        {
            return comboBox.SelectedItem?.DisplayValuePath ?? string.Empty;
        }

        private static SomeHierarchyViewModel Find(IEnumerable<SomeHierarchyViewModel> nodes, string value)
        {
            if (nodes == null) return null;
            foreach (var node in nodes)
            {
                if (node.DisplayValuePath == value) return node;
                var found = Find(node.Children, value);
                if (found != null) return found;
            }
            return null;
        }
    }
}
