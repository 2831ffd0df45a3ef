/*
 * Compares the columns of the table picked in the combo, as read from the central ADO.NET
 * database, with the field list that SchemaComparerHelper returns for the matching entity, and
 * shows both lists side by side. On load it hides the host window's save image, sets the page
 * title and calls PerformComparer, which fills the combo from the schema manager's per-table
 * brushes and sets the status icon and text. Each selection runs LoadColumns before
 * LoadEntitiesColumns, because the first sets the shared pkColumnName field that the second reads.
 * Comparer then flags added, changed and deleted columns on both lists. A successful add-column
 * dialog reruns the whole comparison.
 */
using EvlaVia.SLC.Library.Helpers;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Linq;
using System.Windows.Input;
using EvlaVia.Helpers.AdoDotNet;
using System.Diagnostics;
using EvlaVia.Library.SLC;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for SLCSchemaComparerControl.xaml
    /// </summary>
    public partial class SLCSchemaComparerControl : UserControl
    {
        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's save image, which is then collapsed.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Primary key of the selected table; set by LoadColumns and read by LoadEntitiesColumns,
        /// so it is empty until the first table is loaded.
        /// </summary>
        string pkColumnName = "";
        /// <summary>
        /// Constructor
        /// </summary>
        public SLCSchemaComparerControl()
        {
            InitializeComponent();
        }

        #region Event

        #region Initialize User Control

        /// <summary>
        /// All Initilization must process in this method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // GetWindow is null while the control is not yet in a window; the title is then
                // left unset and no comparison runs.
                Window win = Window.GetWindow(this);
                if (win == null)
                    return;
                Label lblTitle = win.FindName("lblPageTitle") as Label;
                // Both lookups use "as", so a host without these names causes a null reference
                // that the catch below logs.
                img = win.FindName("btnSave") as Image;
                img.Visibility = Visibility.Collapsed;
                lblTitle.Content = "EvlaViaCentral Schema Comparer";
                //
                PerformComparer();
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void PerformComparer()
        {
            // With no central connection string, the status icon and label are hidden and the
            // table combo stays as it was.
            if (EvlaVia.Configuration.Config.ERP.EvlaViaCentral.GetConnectionString() == string.Empty)
            {
                imgStatus.Visibility = lblStatus.Visibility = Visibility.Hidden;
                return;
            }
            SLCSchemaManager schemaManager = new SLCSchemaManager();
            // Keys are table names and each brush colours its combo entry; a red brush marks a
            // table whose schema needs synchronizing.
            Dictionary<string, Brush> SchemaStatus = schemaManager.GetSchemaSynchronizedDetails();

            #region add tables into cmb
            // Kept before Clear so a refresh, such as after adding a column, reselects the same
            // table.
            int previousIndex = cmbTables.SelectedIndex;
            cmbTables.Items.Clear();
            foreach (var item in SchemaStatus)
                cmbTables.Items.Add(new ComboBoxItem() { Content = item.Key,Foreground= item.Value });
            #endregion

            #region check status
            // Compares brush references with Brushes.Red; one red entry is enough to show the
            // warning.
            if (SchemaStatus.Count(p => p.Value == Brushes.Red) > 0)
            {
                imgStatus.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/warning.png"));
                lblStatus.Content = "EOD Tables Schema needs to be synchronized.";
            }
            else
            {
                imgStatus.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/tick.png"));
                lblStatus.Content = "EOD Tables Schema is synchronized.";
            }
            #endregion

            // Setting SelectedIndex raises cmbTables_SelectionChanged, which loads both column
            // lists. On first load previousIndex is -1, so 0 is chosen; a saved index of 5 with
            // only 3 tables also falls back to 0.
            cmbTables.SelectedIndex = previousIndex >= 0 && previousIndex < cmbTables.Items.Count ? previousIndex : 0; // set auto click
        }

        private void cmbTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Null when nothing is selected, for example while PerformComparer clears the combo.
            if (cmbTables.SelectedValue == null)
                return;
            //
            DataView dtEvlaViaCentralColumns = LoadColumns(EvlaVia.Configuration.Config.ERP.EvlaViaCentral.GetADONetConnectionString(false));
            // Must follow LoadColumns, which sets pkColumnName used here to mark the key field.
            List<FieldList> entityProperties = LoadEntitiesColumns();
            // Flags are written onto the entity items and onto the rows of the view's table, so
            // both bound lists show them.
            Comparer(entityProperties, dtEvlaViaCentralColumns.Table);
            lstSource.ItemsSource = entityProperties;
            lstDestination.ItemsSource = dtEvlaViaCentralColumns;
        }

        #endregion

        #region Commands
        #endregion

        #endregion

        #region Methods
        /// <summary>
        /// Pluralizes the table name before asking for the entity's fields: "X" becomes "Xs", and
        /// "SLShipTo" alone becomes "SLShipToes". Each field's type is then mapped to a SQL name
        /// and suffixed with its length, e.g. a String with Max_Length 50 gives "varchar(50)".
        /// </summary>
        List<FieldList> LoadEntitiesColumns()
        {
            SchemaComparerHelper schemaHelper = new SchemaComparerHelper();
            List<FieldList> entityProperties = new List<FieldList>();
            string Name = (cmbTables.SelectedValue as ComboBoxItem).Content + "s";
            if ((cmbTables.SelectedValue as ComboBoxItem).Content.ToString() == "SLShipTo")
            {
                Name = (cmbTables.SelectedValue as ComboBoxItem).Content + "es";
            }
            entityProperties = schemaHelper.GetColums(Name);
            foreach (FieldList item in entityProperties)
            {
                if (item.FieldName == pkColumnName)
                {
                    item.PRIMARY_KEY_STR = "/EvlaVia.UI;component/Images/primary_key.png";
                }
                item.DATA_TYPE = GetDataType(item.DATA_TYPE);
                if (item.Max_Length != null)
                    item.DATA_TYPE += "(" + item.Max_Length.Value.ToString() + ")";

            }
            return entityProperties;
        }

        /// <summary>
        /// A field with no row of the same COLUMN_NAME gets IsAdd; when both sides have a length
        /// and they differ, e.g. 50 against 100, it gets IsChange. A row that matches no field gets
        /// IsDelete. Data types and nullability are not compared.
        /// </summary>
        void Comparer(List<FieldList> lstEntitiesProperties, DataTable dtEvlaViaCentralColumns)
        {
            foreach (FieldList item in lstEntitiesProperties)
            {
                DataRow[] rows = dtEvlaViaCentralColumns.Select("COLUMN_NAME='" + item.FieldName + "'");
                if (rows.Length == 0 ) // new column
                {
                    item.IsAdd = true;
                }
                else if (item.Max_Length != null && rows[0]["CHARACTER_MAXIMUM_LENGTH"].ToString().Trim()!=string.Empty)
                {
                    // check max length
                    if (item.Max_Length.Value != Convert.ToInt32(rows[0]["CHARACTER_MAXIMUM_LENGTH"].ToString()))
                    item.IsChange = true;
                }
            }
            // IsDelete exists only because LoadColumns added it to this table.
            foreach (DataRow dr in dtEvlaViaCentralColumns.Rows)
            {
                if (lstEntitiesProperties.FirstOrDefault(p => p.FieldName == dr["COLUMN_NAME"].ToString()) == null)
                {
                    dr["IsDelete"] = true;
                }
            }
        }



        /// <summary>
        /// Maps by substring of the type name: "Int32" gives "int", "String" gives "varchar".
        /// "Int64" matches none of the later tests, so it keeps "bigint"; an unmatched name gives
        /// an empty string.
        /// </summary>
        private string GetDataType(string type)
        {
            string result = "";
            if (type.Contains("Int64"))
                result = "bigint";
            if (type.Contains("Int32"))
                result = "int";
            else if (type.Contains("String"))
                result = "varchar";
            else if (type.Contains("Boolean"))
                result = "bit";
            else if (type.Contains("DateTime"))
                result = "datetime";
            else if (type.Contains("Decimal"))
                result = "decimal";
            else if (type.Contains("Binary"))
                result = "image";
            return result;
        }

        /// <summary>
        /// Besides returning the view, this sets pkColumnName for the selected table.
        /// </summary>
        DataView LoadColumns(string connectionString)
        {
            string tableName = (cmbTables.SelectedValue as ComboBoxItem).Content.ToString();
            SqlClientHelper helper = new SqlClientHelper(connectionString);
            pkColumnName = helper.GetPrimaryKeyColumnName(tableName);

            DataTable dt = helper.GetColumnsSchema(tableName);
            dt.Columns.Add("IS_NULLABLE_STR");
            dt.Columns.Add("PRIMARY_KEY_STR");
            // Left as DBNull until Comparer sets it to true for rows with no matching field.
            dt.Columns.Add("IsDelete", Type.GetType("System.Boolean"));
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["COLUMN_NAME"].ToString() == pkColumnName)
                {
                    dr["PRIMARY_KEY_STR"] = "/EvlaVia.UI;component/Images/primary_key.png";
                }
                if (dr["CHARACTER_MAXIMUM_LENGTH"].ToString().Trim() != string.Empty)
                {
                    // E.g. DATA_TYPE "nvarchar" with length 50 becomes "nvarchar(50)"; rows with
                    // an empty length are left unchanged.
                    dr["DATA_TYPE"] += "(" + dr["CHARACTER_MAXIMUM_LENGTH"].ToString() + ")";
                }
                if (dr["IS_NULLABLE"].ToString() == "YES")
                {
                    dr["IS_NULLABLE_STR"] = "NULL";
                }
                else
                {
                    dr["IS_NULLABLE_STR"] = "NOT NULL";
                }
            }
            return dt.DefaultView;
        }
        #endregion

        /// <summary>
        /// Opens the add-column dialog modally for the selected table; a true result reruns
        /// PerformComparer, which reselects the same index and so reloads both lists.
        /// </summary>
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AddColumnWindow addColumnWindow = new AddColumnWindow(((ComboBoxItem)cmbTables.SelectedValue).Content.ToString());
            addColumnWindow.Owner = Window.GetWindow(this);
            bool? result = addColumnWindow.ShowDialog();
            if (result.Value)
            {
                PerformComparer();
            }
            
        }

        /// <summary>
        /// Opens a fixed download page through the shell's default handler.
        /// </summary>
        private void BtnDownloadScript_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://software.example/Resources/Download?resourceId=/n8GVB5vLow=");
        }
    }
}
