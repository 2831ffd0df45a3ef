/*
 * Runs a SQL statement typed by the user against one of three local SQLite files and shows the
 * returned rows in a grid. Loaded sets the page title, hides the host window's save image and
 * focuses the SQL box. Picking a table writes a select-all statement and runs it through
 * btnExecute_Click; picking a config file reruns the query for the current table. The execute
 * handler requires a config and non-empty text, and refuses text that names the settings table.
 */
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Config = EvlaVia.Configuration;
using EvlaVia.Helpers.AdoDotNet;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for SQLiteViewerControl.xaml
    /// </summary>
    public partial class SQLiteViewerControl : UserControl
    {
        /// <summary>
        /// Replaced in UserControl_Loaded by the host window's save image, which is then collapsed.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Constructor
        /// </summary>
        public SQLiteViewerControl()
        {
            InitializeComponent();
        }

        #region Event

        /// <summary>
        /// All Initilization must process in this method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Window win = Window.GetWindow(this);
                // Without a host window the title and focus are left unset.
                if (win == null)
                    return;
                Label lblTitle = win.FindName("lblPageTitle") as Label;
                img = win.FindName("btnSave") as Image;
                img.Visibility = Visibility.Collapsed;
                lblTitle.Content = "SQLite Data Viewer";
                //
                txtSQL.Focus();
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        #region Commands

        private void btnExecute_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The item's Content text chooses which of the three SQLite paths the query uses.
                ComboBoxItem selectedItem = cmbConfig.SelectedValue as ComboBoxItem;
                if (selectedItem == null)
                {
                    EvlaViaMessageBox.Show("Please select Config", "Required", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (txtSQL.Text.Trim() == string.Empty)
                {
                    EvlaViaMessageBox.Show("Please enter SQL", "Required", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Lower-cases the whole text, so any mention in any letter case, even inside a
                // string or comment, is refused.
                if (txtSQL.Text.ToLower().Contains("evlaviasetting"))
                {
                    EvlaViaMessageBox.Show("System table: Access is denied", "Access is denied", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The finally block restores the cursor on every exit, including exceptions.
                Mouse.OverrideCursor = Cursors.Wait;
                string conString = "";
                if (selectedItem.Content.ToString() == "EvlaVia_Config")
                {
                    conString = "data source=" + Config.SQLitePath.Config;
                }
                else if (selectedItem.Content.ToString() == "EvlaVia_IN")
                {
                    conString = "data source=" + Config.SQLitePath.In;
                }
                else if (selectedItem.Content.ToString() == "EvlaVia_OUT")
                {
                    conString = "data source=" + Config.SQLitePath.Out;
                }
                DataTable dt = new DataTable();
                // Made visible before the query runs, so it stays shown even if the query fails.
                dgResults.Visibility = Visibility.Visible;
                using (SQLiteConnection con = new SQLiteConnection(conString))
                {
                    SQLiteCommand cmd = con.CreateCommand();
                    cmd.CommandText = txtSQL.Text;
                    con.Open();
                    // Load reads every row and closes the reader, and CloseConnection then closes
                    // the connection; the using block also disposes it.
                    dt.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                    dgResults.ItemsSource = dt.DefaultView;
                    lblRecordsFound.Content = dt.DefaultView.Count + " records found";
                }
            }
            catch (Exception ex)
            {
                // ex.ToString shows the full exception text, including its stack trace.
                EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }
        #endregion

        #endregion

        private void cmbConfig_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Enables the table picker once a config file is chosen; an already selected table is
            // queried again so the grid shows the new file's data.
            lblTableHeading.IsEnabled = cmbTables.IsEnabled = true;
            if (cmbTables.SelectedValue is ComboBoxItem)
                cmbTables_SelectionChanged(null,null);
        }

        private void cmbTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem selectedItem = cmbTables.SelectedValue as ComboBoxItem;
            // E.g. table "Orders" gives "Select * from Orders", which is executed at once with the
            // same checks as the button.
            txtSQL.Text = "Select * from "+selectedItem.Content?.ToString();
            btnExecute_Click(null,null);
        }

        private void dgResults_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row is headed "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
    }
}
