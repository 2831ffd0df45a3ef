/*
 * Shows the parcel data sent to and received from the carrier for one ship request, in one of two
 * layouts. LoadParcels picks the layout from the parcel count. Either loader then fetches tables
 * through a LogViewerRepository into the shared parcelsLogViewer field. The default layout pads
 * both tables with blank rows until each has as many rows as there are field names, which keeps
 * the grids level with the field-name grid. Column-generation handlers set widths and headers
 * afterwards, and the alternative grid numbers its rows.
 */
namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    using EvlaVia.Configuration.Entities;
    using EvlaVia.UI.Controls.Shared.LoadingControl;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using EvlaVia.Configuration.Models;
    using System.Data;
    using EvlaVia.Configuration.Repository;

    /// <summary>
    /// Interaction logic for ParcelsControl.xaml
    /// </summary>
    public partial class ParcelsControl : UserControl
    {
        AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Holds the tables loaded last. The padding helpers change the tables in this field, so it
        /// must be assigned before they run.
        /// </summary>
        ParcelsLogViewer parcelsLogViewer = new ParcelsLogViewer();


        public ParcelsControl()
        {
            InitializeComponent();
        }

        public void LoadParcels(ShipRequest shipRequest, bool isDefaultView = true, bool isImportTransaction = false)
        {
            // Both panels are hidden first, so only the chosen layout ends up visible.
            this.scrollViewer.Visibility = this.spNewView.Visibility = Visibility.Collapsed;

            if (shipRequest.ShipmentInformation != null)
            {
                if (shipRequest.ShipmentInformation.NumberOfParcels.HasValue)
                {
                    // The alternative grids are used only when the count is above five. A null
                    // ShipmentInformation, a missing count, or a count of exactly 5 falls through
                    // to the default layout.
                    if (shipRequest.ShipmentInformation.NumberOfParcels.Value > 5)
                    {
                        this.spNewView.Visibility = Visibility.Visible;
                        this.LoadParcelsWithAlternativeView(shipRequest, isDefaultView, isImportTransaction);
                        return;
                    }


                }
            }

            this.scrollViewer.Visibility = Visibility.Visible;
            this.LoadParcelsWithDefault(shipRequest, isDefaultView, isImportTransaction);

        }

        private void LoadParcelsWithAlternativeView(ShipRequest shipRequest, bool isDefaultView = true, bool isImportTransaction = false)
        {


            LogViewerRepository repository = new LogViewerRepository();
            parcelsLogViewer = repository.LoadParcelsForAlternativeView(shipRequest, isDefaultView, isImportTransaction);


            // To Carrier
            this.dgToCarrierAlternative.ItemsSource = parcelsLogViewer.ToCarrier.DefaultView;

            // From Carrier
            this.dgFromCarrierAlternative.ItemsSource = parcelsLogViewer.FromCarrier.DefaultView;
        }

        private void LoadParcelsWithDefault(ShipRequest shipRequest, bool isDefaultView = true, bool isImportTransaction = false)
        {
            LogViewerRepository repository = new LogViewerRepository();
            parcelsLogViewer = repository.LoadParcels(shipRequest, isDefaultView, isImportTransaction);


            this.dgFields.ItemsSource = parcelsLogViewer.ListFieldNames;

            int rowCountToCarrier = parcelsLogViewer.ToCarrier.DefaultView.Count;
                

            // Pads ToCarrier up to the number of field names. With 8 names and 5 rows, the loop
            // runs for i = 1 to 3 and adds three rows. If the table already has that many rows or
            // more, the bound is zero or negative and nothing is added.
            for (int i = 1; i <= parcelsLogViewer.ListFieldNames.Count - rowCountToCarrier; i++)
            {
                this.AddNewRowToCarrier();
            }




            // To Carrier
            this.dgToCarrier.ItemsSource = parcelsLogViewer.ToCarrier.DefaultView;

            int rowCountFromCarrier = parcelsLogViewer.FromCarrier.DefaultView.Count;

            for (int i = 1; i <= parcelsLogViewer.ListFieldNames.Count - rowCountFromCarrier; i++)
            {
                this.AddNewRowFromCarrier();
            }

            // From Carrier
            this.dgFromCarrier.ItemsSource = parcelsLogViewer.FromCarrier.DefaultView;

            // The default view hides the outer vertical scrollbar and both grids' horizontal
            // scrollbars; any other view shows them.
            this.scrollViewer.VerticalScrollBarVisibility = this.dgToCarrier.HorizontalScrollBarVisibility = this.dgFromCarrier.HorizontalScrollBarVisibility = isDefaultView ? ScrollBarVisibility.Hidden : ScrollBarVisibility.Visible;
        }

        private void AddNewRowToCarrier()
        {
            // When the table has no rows, a column named "0" is added before the first blank row.
            // Later calls see that row and skip this step.
            if (this.parcelsLogViewer.ToCarrier.Rows.Count == 0)
                this.parcelsLogViewer.ToCarrier.Columns.Add("0");

            DataRow row = this.parcelsLogViewer.ToCarrier.NewRow();

            // Only the first three columns that exist get a single space. Any further columns stay
            // empty.
            if (this.parcelsLogViewer.ToCarrier.Columns.Count > 0)
            {
                row[0] = " ";
            }
            if (this.parcelsLogViewer.ToCarrier.Columns.Count > 1)
            {
                row[1] = " ";
            }
            if (this.parcelsLogViewer.ToCarrier.Columns.Count > 2)
            {
                row[2] = " ";
            }

            this.parcelsLogViewer.ToCarrier.Rows.Add(row);
        }

        private void AddNewRowFromCarrier()
        {
            if (this.parcelsLogViewer.FromCarrier.Rows.Count == 0)
                this.parcelsLogViewer.FromCarrier.Columns.Add("0");

            DataRow row = this.parcelsLogViewer.FromCarrier.NewRow();

            if (this.parcelsLogViewer.FromCarrier.Columns.Count > 0)
            {
                row[0] = " ";
            }
            if (this.parcelsLogViewer.FromCarrier.Columns.Count > 1)
            {
                row[1] = " ";
            }
            if (this.parcelsLogViewer.FromCarrier.Columns.Count > 2)
            {
                row[2] = " ";
            }

            this.parcelsLogViewer.FromCarrier.Rows.Add(row);
        }

        private void dgToCarrier_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
        }

        private void dgFromCarrier_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // The "0" column added by the padding helper is headed FROM CARRIER, and every other
            // generated column gets an empty header.
            if (e.Column.Header.ToString() == "0")
            {
                e.Column.Header = "FROM CARRIER";
                return;
            }


            e.Column.Header = "";
        }

        private void dgFromCarrier_AutoGeneratedColumns(object sender, EventArgs e)
        {
            // The first column is 100 wide and headed FROM CARRIER. The others are 77 wide with no
            // header. The last one then stretches to fill the remaining width, so with a single
            // column the first column is the one that stretches.
            this.dgFromCarrier.Columns[0].Width = 100;
            this.dgFromCarrier.Columns[0].Header = "FROM CARRIER";
            for (int i = 1; i < this.dgFromCarrier.Columns.Count; i++)
            {
                this.dgFromCarrier.Columns[i].Width = 77;
                this.dgFromCarrier.Columns[i].Header = "";
            }
            this.dgFromCarrier.Columns[this.dgFromCarrier.Columns.Count - 1].Width = new System.Windows.Controls.DataGridLength(1, System.Windows.Controls.DataGridLengthUnitType.Star);
        }

        private void dgToCarrier_AutoGeneratedColumns(object sender, EventArgs e)
        {
            // Every column is 84.5 wide, and only the first is headed TO CARRIER. The last column
            // stretches only when there are fewer than three columns, so with two columns the
            // second takes the rest of the width.
            this.dgToCarrier.Columns[0].Width = 84.5;
            this.dgToCarrier.Columns[0].Header = "TO CARRIER";
            for (int i = 1; i < this.dgToCarrier.Columns.Count; i++)
            {
                this.dgToCarrier.Columns[i].Width = 84.5;
                this.dgToCarrier.Columns[i].Header = "";
            }

            if (this.dgToCarrier.Columns.Count < 3)
                this.dgToCarrier.Columns[this.dgToCarrier.Columns.Count - 1].Width = new System.Windows.Controls.DataGridLength(1, System.Windows.Controls.DataGridLengthUnitType.Star);

        }

        private void DgToCarrierAlternative_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show the row index, which starts at zero.
            e.Row.Header = e.Row.GetIndex().ToString();
        }
    }
}
