/*
 * Checks a column name, data type, optional size and nullability for the table given to the
 * constructor, then builds and runs one ALTER TABLE ... ADD statement against the central ERP
 * connection. The chosen data type decides which size boxes are enabled and which sizes
 * btnOK_Click demands, so both handlers must keep the same type lists.
 */
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.WPF.UserControls.Prompts;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for AddColumnWindow.xaml
    /// </summary>
    public partial class AddColumnWindow : Window
    {
        /// <summary>
        /// Inserted into the ALTER statement as given, without brackets, and shown in lblTableName
        /// on load.
        /// </summary>
        private string tableName { get; set; }

        public AddColumnWindow(string _tableName)
        {
            InitializeComponent();
            this.tableName = _tableName;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtColumnName.Text.Trim() == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter column name", "Add Column", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (cmbDataType.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select Data type", "Add Column", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The chosen item's caption, lowercased, becomes the SQL type name, so captions must
            // be valid type names.
            string dataType = (cmbDataType.SelectedItem as ComboBoxItem).Content.ToString().ToLower();
            bool needsSize2 = dataType == "decimal" || dataType == "numeric";
            // decimal and numeric need precision and scale, while char and varchar need only a
            // length; any other type takes no size and its boxes are not checked.
            bool needsSize1 = needsSize2 || dataType == "char" || dataType == "varchar";
            // 'max' passes the format check but is refused in either box for decimal or numeric,
            // so varchar with 'MAX' passes while decimal with '10' and 'max' fails.
            if ((needsSize1 && !IsValidSize(txtSize1.Text)) || (needsSize2 && !IsValidSize(txtSize2.Text))
                || (needsSize2 && ((txtSize1.Text ?? string.Empty).Trim().ToLower() == "max" || (txtSize2.Text ?? string.Empty).Trim().ToLower() == "max")))
            {
                EvlaViaMessageBox.Show("Please enter a valid size", "Add Column", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            string size = "";
            if (dataType == "char" || dataType == "varchar")
                size = "(" + txtSize1.Text + ")";
            else if (dataType == "decimal" || dataType == "numeric")
                size = "(" + txtSize1.Text + "," + txtSize2.Text + ")";
            string notNull = "NULL";
            if (chkNULL.IsChecked.Value == false)
                notNull = "NOT NULL";
            // Closing brackets in the column name are doubled so the name stays inside the [ ]
            // quoting. Example: Price, decimal, 10 and 2, box checked gives 'Alter table T Add
            // [Price] decimal (10,2) NULL'.
            string sql = string.Format("Alter table {0} Add [{1}] {2}", tableName, txtColumnName.Text.Replace("]", "]]"), dataType + " " + size + " " + notNull);
            // Run SQL
            SqlClientHelper sqlHelper = new SqlClientHelper(Config.ERP.EvlaViaCentral.GetADONetConnectionString(false));
            // If this throws, DialogResult is never set and the window stays open.
            sqlHelper.ExecuteNonQuery(sql);
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Accepts 'max' in any case, or a non-empty run of digits after trimming, with null
        /// treated as empty: ' 50 ' passes, '' and '5a' fail.
        /// </summary>
        private static bool IsValidSize(string text)
        {
            string value = (text ?? string.Empty).Trim();
            if (value.ToLower() == "max")
                return true;
            return value.Length > 0 && value.All(char.IsDigit);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog also closes it.
            this.DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtColumnName.Focus();
            lblTableName.Content = tableName;
            txtSize1.IsEnabled = txtSize2.IsEnabled = false;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void cmbDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string dataType = (cmbDataType.SelectedItem as ComboBoxItem).Content.ToString().ToLower();
            // Both boxes are disabled first, so switching from decimal to int leaves neither
            // enabled, and typed text left in them is ignored by btnOK_Click.
            txtSize1.IsEnabled = txtSize2.IsEnabled = false;
            if (dataType == "char" || dataType == "varchar")
                txtSize1.IsEnabled = true;
            else if (dataType == "decimal" || dataType == "numeric")
                txtSize1.IsEnabled = txtSize2.IsEnabled = true;
        }
    }
}
