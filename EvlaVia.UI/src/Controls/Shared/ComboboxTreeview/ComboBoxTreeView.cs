using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace EvlaVia.UI.Controls.Shared.ComboboxTreeview
{
    /// <summary>
    /// A combo box whose drop-down is a tree; picking a value closes it and raises OnTreeViewClicked.
    /// </summary>
    public class ComboBoxTreeView : ComboBox
    {
        private readonly TreeView treeView = new TreeView { MinHeight = 150, MaxHeight = 350 };
        private readonly ComboBoxItem host;

        public event RoutedEventHandler OnTreeViewClicked;

        /// <summary>The picked value (a node with a DisplayValuePath), or null.</summary>
        public new SomeHierarchyViewModel SelectedItem { get; private set; }

        public ComboBoxTreeView()
        {
            IsEditable = true;
            IsReadOnly = true;
            var template = new HierarchicalDataTemplate(typeof(SomeHierarchyViewModel)) { ItemsSource = new Binding(nameof(SomeHierarchyViewModel.Children)) };
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding(nameof(SomeHierarchyViewModel.Name)));
            template.VisualTree = text;
            treeView.ItemTemplate = template;
            treeView.SelectedItemChanged += TreeView_SelectedItemChanged;
            host = new ComboBoxItem { Content = treeView, Focusable = false };
            Items.Add(host);
            SelectionChanged += (s, e) => { if (base.SelectedIndex != -1) { base.SelectedIndex = -1; Text = SelectedItem?.DisplayValuePath ?? string.Empty; } };
        }

        public List<SomeHierarchyViewModel> Nodes
        {
            get => treeView.ItemsSource as List<SomeHierarchyViewModel>;
            set => treeView.ItemsSource = value;
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (!(e.NewValue is SomeHierarchyViewModel node) || node.Children.Any()) return;
            Select(node);
            IsDropDownOpen = false;
            OnTreeViewClicked?.Invoke(this, new RoutedEventArgs());
        }

        /// <summary>Shows a node as the picked value (null clears it).</summary>
        public void Select(SomeHierarchyViewModel node)
        {
            SelectedItem = node;
            Text = node?.DisplayValuePath ?? string.Empty;
        }
    }
}
