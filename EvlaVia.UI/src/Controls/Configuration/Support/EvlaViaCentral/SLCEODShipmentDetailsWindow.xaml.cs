/*
 * Shows a read-only detail window for one shipment-information record. The constructor loads
 * everything once, using the record id it is given. LoadData builds three repositories that all
 * take the same IsNewSLC setting. It fills a name/value grid for the record's header fields, a
 * grid of shipment orders and a grid of detail lines. The two image handlers close the window and
 * report false or true as the dialog result.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.SLC.Library.Repository;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for SLCEODShipmentDetailsWindow.xaml
    /// </summary>
    public partial class SLCEODShipmentDetailsWindow : Window
    {
        public SLCEODShipmentDetailsWindow(long shipmentInformationId)
        {
            InitializeComponent();
            LoadData(shipmentInformationId);
        }


        /// <summary>
        /// The header grid, the page title and the shipment-orders grid are filled only when the
        /// record is found. The details grid is bound in every case, so a missing header still
        /// shows any detail rows stored under that id.
        /// </summary>
        private void LoadData(long shipmentInformationId)
        {
            ShipmentInformationRepository shipmentInformationRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
            ShipmentDetailRepository shipmentDetailRepository = new ShipmentDetailRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
            ShipmentByOrderRepository shipmentByOrderRepository = new ShipmentByOrderRepository(Config.ERP.EvlaViaCentral.IsNewSLC);

            SLCShipmentInformation eODShipmentInformation = shipmentInformationRepository.GetByPK(shipmentInformationId);
            if (eODShipmentInformation != null)
            {
                lblPageTitle.Content = "Order ID " + eODShipmentInformation.ParentOrderId;
                dgOrder.ItemsSource = this.LoadShipmentInformationVertical(eODShipmentInformation);

                // The orders lookup takes both the shipment-information id and the record's
                // ParentOrderId, so it can only run after the header record has loaded.
                List<SLCShipmentByOrder> shipmentByOrdersList = shipmentByOrderRepository.LoadShipmentOrdersByShipmentInformationId(shipmentInformationId, eODShipmentInformation.ParentOrderId);
                dgShipmentOrders.ItemsSource = shipmentByOrdersList;
            }

            List<SLCShipmentDetail> shipmentDetails = shipmentDetailRepository.LoadByShipmentInformationId(shipmentInformationId);
            dgOrderDetails.ItemsSource = shipmentDetails;
        }

        /// <summary>
        /// Turns the record's properties into one row per field, so the grid shows the record
        /// vertically as label/value pairs instead of as one wide row.
        /// </summary>
        private List<LogViewerModel> LoadShipmentInformationVertical(SLCShipmentInformation eODShipmentInformation)
        {
            List<LogViewerModel> logViewerModelList = new List<LogViewerModel> {
                 new LogViewerModel{FieldName = "StationId",FieldValue = eODShipmentInformation.StationId },

                 new LogViewerModel{FieldName = "Parent OrderId",FieldValue = eODShipmentInformation.ParentOrderId },
                 new LogViewerModel{FieldName = "Ship Date",FieldValue = string.Format("{0:MM/dd/yyyy HH:mm}", eODShipmentInformation.ShipDate) },
                 new LogViewerModel{FieldName = "Tracking Number",FieldValue = eODShipmentInformation.TrackingNumber },
                 new LogViewerModel{FieldName = "Pro Number",FieldValue = eODShipmentInformation.ProNumber }
                };
            // A missing weight shows as an empty cell. A weight of 12.5 is formatted with two
            // decimals as "12.50".
            string weight = "";
            if (eODShipmentInformation.Weight.HasValue)
            {
                weight = eODShipmentInformation.Weight.Value.ToString("F2");
            }
            logViewerModelList.Add(new LogViewerModel { FieldName = "Weight", FieldValue = weight });
            logViewerModelList.Add(new LogViewerModel { FieldName = "Carrier Name", FieldValue = eODShipmentInformation.CarrierName });
            logViewerModelList.Add(new LogViewerModel { FieldName = "Service Name", FieldValue = eODShipmentInformation.CarrierServiceName });
            logViewerModelList.Add(new LogViewerModel { FieldName = "Bol Number", FieldValue = eODShipmentInformation.BolNumber });
            logViewerModelList.Add(new LogViewerModel { FieldName = "Warehouse", FieldValue = eODShipmentInformation.Warehouse });
            logViewerModelList.Add(new LogViewerModel { FieldName = "Record Status", FieldValue = eODShipmentInformation.RecordStatus });
            logViewerModelList.Add(new LogViewerModel { FieldName = "LoadId", FieldValue = eODShipmentInformation.LoadId });
            logViewerModelList.Add(new LogViewerModel { FieldName = "FreightTerms", FieldValue = eODShipmentInformation.FreightPayTerms });
            logViewerModelList.Add(new LogViewerModel { FieldName = "LTLStatus", FieldValue = eODShipmentInformation.LTLStatus });
            logViewerModelList.Add(new LogViewerModel { FieldName = "TruckId", FieldValue = eODShipmentInformation.TruckId }); 
            return logViewerModelList;
        }

        /// <summary>
        /// Closing here reports false, while btnReturnToList_MouseDown reports true, so the code
        /// that opened the dialog can tell the two exits apart.
        /// </summary>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // Lets the user move the window by dragging. WPF's DragMove only works while the left
            // mouse button is held down.
            DragMove();
        }

        private void btnReturnToList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
