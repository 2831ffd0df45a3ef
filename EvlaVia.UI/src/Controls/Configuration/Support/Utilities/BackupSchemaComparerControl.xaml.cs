/*
 * Compares one table's columns in two SQLite backup databases side by side and lets the user run
 * SQL through BackupRestoreRepository, then rereads the columns. The constructor reads the table
 * list from the source database alone. Each table selection rebuilds both column lists by opening
 * each database, reading its column schema and filtering it to the chosen table. On load the
 * control sets the host window's title and hides its Save image.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for BackupSchemaComparerControl.xaml
    /// </summary>
    public partial class BackupSchemaComparerControl : UserControl
    {
        #region Declarations

        /// <summary>
        /// These file paths go into 'Data Source=' connection strings, and only source supplies the
        /// table list.
        /// </summary>
        private string source = SQLitePath.Backup_Source;
        private string destination = SQLitePath.Backup_Destination;
        /// <summary>
        /// Replaced on load by the host window's Save image, which this page hides.
        /// </summary>
        Image img = new Image();

        #endregion

        public BackupSchemaComparerControl()
        {
            InitializeComponent();
            LoadTables();
        }

        #region Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                Window MyWindow = Window.GetWindow(this);
                if (MyWindow == null)
                    return;
                Label lblPageTitle = MyWindow.FindName("lblPageTitle") as Label;
                img = (MyWindow.FindName("btnSave") as Image);
                // If a host element is missing, the exception is logged and the rest of the setup,
                // including focus, is skipped.
                img.Visibility = Visibility.Hidden;
                lblPageTitle.Content = "Backup Schema Comparer";
                this.txtSQL.Focus();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "UserControl_Loaded");
            }
        }


        #endregion

        private void LoadTables()
        {
            var factory = DbProviderFactories.GetFactory("System.Data.SQLite");
            using (var cnn = factory.CreateConnection())
            {
                cnn.ConnectionString = "Data Source=" + source;
                cnn.Open();
                DataTable schema = cnn.GetSchema("Tables");
                // The filter drops SQLite system tables, and the sort lists tables by TABLE_ID,
                // highest first.
                schema.DefaultView.RowFilter = "TABLE_TYPE<>'SYSTEM_TABLE'";
                schema.DefaultView.Sort = "TABLE_ID desc";
                cmbTables.ItemsSource = schema.DefaultView;
                cmbTables.DisplayMemberPath = "TABLE_NAME";
                cmbTables.SelectedValuePath = "TABLE_NAME";
                // Selecting the first table raises SelectionChanged, whose handler loads both
                // column lists. With no tables, nothing is selected and the lists stay empty.
                if (schema.DefaultView.Count > 0)
                    cmbTables.SelectedIndex = 0;
            }
        }

        private void LoadSchema()
        {
            lstSource.ItemsSource = LoadColumns(source);
            lstDestination.ItemsSource = LoadColumns(destination);
        }

        /// <summary>
        /// Reads column metadata for every table at dbPath, adds display columns for nullability
        /// and a key icon, and returns a view filtered to the table chosen in cmbTables. The view
        /// stays usable after the connection closes because its DataTable holds the rows in memory.
        /// </summary>
        private DataView LoadColumns(string dbPath)
        {
            var factory = DbProviderFactories.GetFactory("System.Data.SQLite");
            using (var cnn = factory.CreateConnection())
            {
                cnn.ConnectionString = "Data Source=" + dbPath;
                cnn.Open();
                DataTable schema = cnn.GetSchema("Columns");
                schema.Columns.Add("IS_NULLABLE_STR");
                schema.Columns.Add("PRIMARY_KEY_STR");
                foreach (DataRow row in schema.Rows)
                {
                    // Appends the maximum length to the type name, so varchar with length 50
                    // becomes 'varchar(50)'.
                    row["DATA_TYPE"] = row["DATA_TYPE"]?.ToString() + "(" + row["CHARACTER_MAXIMUM_LENGTH"]?.ToString() + ")";
                    if (Convert.ToBoolean(row["IS_NULLABLE"].ToString()))
                        row["IS_NULLABLE_STR"] = "NULL";
                    else
                        row["IS_NULLABLE_STR"] = "NOT NULL";
                    // PRIMARY_KEY_STR holds an image pack URI only for key columns and stays empty
                    // for the rest.
                    if (Convert.ToBoolean(row["PRIMARY_KEY"].ToString()))
                        row["PRIMARY_KEY_STR"] = "/EvlaVia.UI;component/Images/primary_key.png";
                }
                // Single quotes in the table name are doubled for DataView filter syntax, and
                // cmbTables must already have a selection.
                schema.DefaultView.RowFilter = "TABLE_NAME='" + cmbTables.SelectedValue.ToString().Replace("'", "''") + "'";
                schema.DefaultView.Sort = "TABLE_NAME asc";
                return schema.DefaultView;
            }
        }

        private void btnExecute_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (txtSQL.Text.Trim() == string.Empty)
                {
                    EvlaViaMessageBox.Show("Please enter SQL", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                var backupRepository = new BackupRestoreRepository();
                // On success the SQL box is cleared and both column lists are reread, so schema
                // changes show at once. On failure the text stays and the full exception is shown.
                backupRepository.ExecuteSQL(txtSQL.Text);
                this.txtSQL.Text = "";
                LoadSchema();
            }
            catch (Exception ex)
            {
                EvlaViaMessageBox.Show("Error: "+ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void cmbTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadSchema();
        }
    }
}
