/*
 * Shows the stored detail of one ship request in the log viewer and runs follow-up actions on it.
 * LoadDetail records the request key, the owning list control and the caller name.
 * LoadRequestDetail then reads the request and its result through the repository, fills the header
 * labels and decides which action buttons appear. Tables_MouseDown and BindData fill the grid or
 * child control for the tab whose text the parent's lblMenu label holds. Button handlers void,
 * release, cancel, reprint, export or import a transaction, or re-ship on a background thread that
 * btnReset_MouseDown can interrupt through the shared cancelShipment event. Navigation finds
 * sibling elements by name in the parent StackPanel.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Fedex;
using EvlaVia.Helpers.SpeeDee;
using EvlaVia.Helpers.UPS;
using EvlaVia.Library;
using EvlaVia.Library.Reporting;
using EvlaVia.Library.Shippers.FedEx;
using EvlaVia.Library.Shippers.UPS;
using EvlaVia.Library.Voiders;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.UI.Controls.Configuration.Support.LogViewer;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Validation;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for LogViewerDetailControl.xaml
    /// </summary>
    public partial class LogViewerDetailControl : UserControl
    {

        /// <summary>
        /// Key of the request being viewed. SaveChanges, the non-import re-ship reload and
        /// btnCancelImportTransaction_MouseDown use it even after an import has replaced
        /// shipRequest with an object whose Id is 0.
        /// </summary>
        private long shipRequestId;
        /// <summary>
        /// The request being shown and acted on. LoadRequestDetail loads it,
        /// btnImportTransaction_MouseDown replaces it, and btnShipEditedItem_MouseDown reloads it.
        /// The release, cancel and shipping workers change it from background threads.
        /// </summary>
        private ShipRequest shipRequest = null;
        /// <summary>
        /// Stored result for shipRequestId. It is read for the header and handed to the void,
        /// reprint, release and cancel actions. An import keeps the result of the request that was
        /// loaded before it.
        /// </summary>
        private ShipResult shipResult = null;
        /// <summary>
        /// Starts as a detached instance, so setting IsAdornerVisible never meets null.
        /// UserControl_Loaded swaps in the window's named loading overlay when the control is
        /// hosted in a window.
        /// </summary>
        private AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// List control passed to LoadDetail. It is cast to LogViewerControl to repopulate the list
        /// after a return, release or cancel.
        /// </summary>
        private UserControl logViewerControl;
        /// <summary>
        /// Caller name from LoadDetail. btnReturnToList_MouseDown compares it with "Shipments" and
        /// "AutoShipments" to choose how the list is refreshed.
        /// </summary>
        private string source;
        private PackingSlipReporter packingSlipReporter = new PackingSlipReporter();
        /// <summary>
        /// Shared repository, used both on the UI thread and on the shipping thread in
        /// PerformShipment and btnReset_MouseDown.
        /// </summary>
        private ShipRequestRepository repository = new ShipRequestRepository();
        /// <summary>
        /// Controls whether SaveChanges runs and whether BindData shows the editable carrier
        /// columns. LoadDetail resets it to false.
        /// </summary>
        private bool isEditMode;
        /// <summary>
        /// Set by any key press in an editable text box. SaveChanges and LoadDetail clear it, so
        /// pending edits are written once before the next tab switch, view switch or ship action.
        /// </summary>
        private bool isDataChange;
        /// <summary>
        /// Handed to the shipper or shipping manager in PerformShipment, and set by
        /// btnReset_MouseDown to signal the running shipment. ReShip replaces it with an
        /// unsignalled event for every run, because an AutoResetEvent stays set until a wait
        /// consumes it.
        /// </summary>
        private System.Threading.AutoResetEvent cancelShipment = new System.Threading.AutoResetEvent(false);
        /// <summary>
        /// True while a re-ship runs. Whichever sees it first, PerformShipment's finally block or
        /// btnReset_MouseDown, saves the request, clears the flag and re-enables navigation, so the
        /// other one skips that work.
        /// </summary>
        public bool IsTransactionInProgress { get; set; }
        /// <summary>
        /// When true, the tab loaders and PerformShipment work from the in-memory request read from
        /// an import file instead of from stored data.
        /// </summary>
        public bool IsImportTransaction { get; set; }

        public LogViewerDetailControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called by the owner each time a row is opened; _sender is kept as source. The method
        /// puts the read-only columns back, re-enables every child grid, leaves edit mode and drops
        /// pending changes, so each opened request starts read-only. It then reopens whichever tab
        /// the parent's lblMenu label names.
        /// </summary>
        public void LoadDetail(long _shipRequestId, UserControl ctrl, string _sender)
        {
            this.shipRequestId = _shipRequestId;
            this.logViewerControl = ctrl;
            this.source = _sender;

            // The read-only carrier columns are shown and their editable twins hidden; BindData
            // swaps them when isEditMode is true.
            this.ToCarrierCol.Visibility = Visibility.Visible;
            this.FromCarrierCol.Visibility = Visibility.Visible;

            this.ToCarrierColEditable.Visibility = Visibility.Hidden;
            this.FromCarrierColEditable.Visibility = Visibility.Hidden;

            btnReset.Visibility = Visibility.Hidden;

            // Chained assignments enable every child grid at once.
            orderDetailsControl.dgOrderDetails.IsEnabled = orderDetailsControl.dgOrder.IsEnabled = ordersControl.ordersDataGrid.IsEnabled = true;
            parcelsControl.dgToCarrier.IsEnabled = parcelsControl.dgToCarrierAlternative.IsEnabled = parcelsControl.dgFromCarrier.IsEnabled = parcelsControl.dgFromCarrierAlternative.IsEnabled = true;
            internationalGoodsControl.dgInternationalGoods.IsEnabled = true;
            isEditMode = false;
            isDataChange = false;
            // Must run before Tables_MouseDown, because BindData passes shipRequest to the child
            // loaders.
            LoadRequestDetail();
            // The event args are passed as null, which works because Tables_MouseDown only uses
            // sender.
            Tables_MouseDown(GetMenuSender(), null);
        }

        /// <summary>
        /// Maps the text of the parent's lblMenu label back to the matching tab label, so the tab
        /// chosen for a previous request opens again. Parent must be a StackPanel holding a Label
        /// named lblMenu. Any text not listed falls back to lblShipmentInformation.
        /// </summary>
        private Label GetMenuSender()
        {
            string sender = (((Parent) as StackPanel).FindName("lblMenu") as Label).Content.ToString();
            Label lbl = lblShipmentInformation;
            switch (sender)
            {
                case "SHIPMENT INFORMATION": lbl = lblShipmentInformation; break;
                case "ORDERS": lbl = lblOrders; break;
                case "PARCELS": lbl = lblParcel; break;
                case "INTERNATIONAL DOCUMENTS": lbl = lblInternationalDocumentations; break;
                case "INTERNATIONAL GOODS": lbl = lblInternationalGoods; break;
                case "SHIP TO": lbl = lblShipTo; break;
                case "SHIP FROM": lbl = lblShipFrom; break;
                case "ASN": lbl = lblASN; break;
                case "ERP ENTITIES": lbl = lblERPObject; break;
            }
            return lbl;
        }

        /// <summary>
        /// Numbers rows from one: row index 0 gets header "1", and index 4 gets "5".
        /// </summary>
        private void dgResults_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// Loads the request by key and, only when it exists, adds ERP entity names, loads the
        /// result and SLC objects, fills the header labels and sets the buttons. When the key is
        /// not found, nothing on the control changes and the previous request's values stay on
        /// screen.
        /// </summary>
        private void LoadRequestDetail()
        {
            shipRequest = repository.GetShipRequestByPK(shipRequestId);
            if (shipRequest != null)
            {
                // Only distinct names are added, each as an entity of ERP type: rows named A, A, B
                // add two entities, A and B. The names are appended to whatever ERPEntities
                // already holds.
                var erpEntitiesRepo = new LogViewerRepository();
                var erpEntities = erpEntitiesRepo.LoadERPEntities(shipRequestId);
                var distinctERPentities = erpEntities.Select(p => p.EntityName).Distinct().ToList();
                foreach(var item in distinctERPentities)
                {
                    shipRequest.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP) {
                        EntityName = item,
                    });
                }

                shipResult = repository.GetShipResultByPK(shipRequestId);

                // LoadSLCObjects reports its own failures and returns, so the header is still
                // filled from whatever was loaded.
                LoadSLCObjects(shipRequest);

                // PadOrderId pads the numeric id as text before it is shown.
                lblShipRequestId.Content = shipRequest.Id.ToString().PadOrderId(12);
                // The header date is the result's ship date when one is present, and the request's
                // creation date otherwise. When the ship date text does not parse, TryParse sets
                // createdDate to DateTime.MinValue, which shows as 01/01/0001.
                var createdDate = shipRequest.CreatedDate;
                if (shipResult.ShipmentInformation != null && !string.IsNullOrWhiteSpace(shipResult.ShipmentInformation.ShipDate))
                {
                    DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out createdDate);
                }
                lblDate.Content = string.Format("{0:MM/dd/yyyy}", createdDate);
                lblCarrier.Content = shipRequest.Carrier;
                // For the two postal carrier values, the literal "USPS - " is put in front of the
                // stored carrier name.
                if (shipRequest.Carrier == Carriers.USPS.ToString() || shipRequest.Carrier == Carriers.Endicia.ToString())
                {
                    lblCarrier.Content = "USPS - " + shipRequest.Carrier;
                }
                // Clears four labels so values from a previously viewed request do not remain when
                // the source chosen below lacks them.
                lblService.Content = lblMultiOrderId.Content = lblTotalWeight.Content = lblFreightPayTerms.Content = "";

                // The result's shipment information takes precedence; the request's own shipment
                // information is used only when the result has none.
                if (shipResult.ShipmentInformation != null)
                {
                    lblService.Content = shipResult.ShipmentInformation.ServiceName;
                    // Names longer than 20 characters are cut to their first 20 characters plus
                    // "..." and the full name goes in the tooltip. For example, a 26-character
                    // name shows as 23 characters.
                    if (!string.IsNullOrEmpty(shipResult.ShipmentInformation.ServiceName) && shipResult.ShipmentInformation.ServiceName.Length > 20)
                    {
                        lblService.Content = shipResult.ShipmentInformation.ServiceName.Substring(0, 20) + "...";

                        lblService.ToolTip = shipResult.ShipmentInformation.ServiceName;
                    }
                    // A missing parcel count shows as "00".
                    if (shipResult.ShipmentInformation.NumberOfParcels != null)
                        lblNumberOfParcels.Content = shipResult.ShipmentInformation.NumberOfParcels.Value.ToString().PadOrderId(2);
                    else
                        lblNumberOfParcels.Content = "00";

                    // F2 gives two decimals: a weight of 12.5 shows as "12.50 lbs". With no
                    // weight, the label stays empty.
                    if (shipResult.ShipmentInformation.ShipActualWeight != null)
                    {
                        lblTotalWeight.Content = string.Format("{0:F2}", shipResult.ShipmentInformation.ShipActualWeight) + " lbs";
                    }
                    else if (shipResult.ShipmentInformation != null && shipResult.ShipmentInformation.ShipActualWeight != null)
                    {
                        lblTotalWeight.Content = string.Format("{0:F2}", shipResult.ShipmentInformation.ShipActualWeight) + " lbs";
                    }
                    // Pay terms are cut at 20 characters the same way, but without a tooltip.
                    lblFreightPayTerms.Content = shipResult.ShipmentInformation.CarrierFreightPayTerms;
                    if (shipResult.ShipmentInformation.CarrierFreightPayTerms != null && shipResult.ShipmentInformation.CarrierFreightPayTerms.Length > 20)
                    {
                        lblFreightPayTerms.Content = shipResult.ShipmentInformation.CarrierFreightPayTerms.Substring(0, 20) + "...";
                    }
                }
                else if (shipRequest.ShipmentInformation != null)
                {
                    lblService.Content = shipRequest.ShipmentInformation.ServiceName;
                    if (!string.IsNullOrEmpty(shipRequest.ShipmentInformation.ServiceName) && shipRequest.ShipmentInformation.ServiceName.Length > 20)
                    {
                        lblService.Content = shipRequest.ShipmentInformation.ServiceName.Substring(0, 20) + "...";

                        lblService.ToolTip = shipRequest.ShipmentInformation.ServiceName;
                    }
                    if (shipRequest.ShipmentInformation.NumberOfParcels != null)
                        lblNumberOfParcels.Content = shipRequest.ShipmentInformation.NumberOfParcels.Value.ToString().PadOrderId(2);
                    else
                        lblNumberOfParcels.Content = "00";

                    // When the request has no weight, the result's weight is shown if it has one.
                    if (shipRequest.ShipmentInformation.ShipActualWeight != null)
                    {
                        lblTotalWeight.Content = string.Format("{0:F2}", shipRequest.ShipmentInformation.ShipActualWeight) + " lbs";
                    }
                    else if (shipResult.ShipmentInformation != null && shipResult.ShipmentInformation.ShipActualWeight != null)
                    {
                        lblTotalWeight.Content = string.Format("{0:F2}", shipResult.ShipmentInformation.ShipActualWeight) + " lbs";
                    }
                    lblFreightPayTerms.Content = shipRequest.ShipmentInformation.CarrierFreightPayTerms;
                    if (shipRequest.ShipmentInformation.CarrierFreightPayTerms != null && shipRequest.ShipmentInformation.CarrierFreightPayTerms.Length > 20)
                    {
                        lblFreightPayTerms.Content = shipRequest.ShipmentInformation.CarrierFreightPayTerms.Substring(0, 20) + "...";
                    }
                }

                if (shipRequest.IsMultiOrder)
                {
                    lblMultiOrder.Content = "YES";
                }
                else
                {
                    lblMultiOrder.Content = "NO";
                }

                // The two international tabs are enabled only for international requests.
                // Cross-border consolidation appends to the text, giving "YES / CrossBorder ".
                if (shipRequest.IsInternational)
                {
                    lblInternational.Content = "YES";
                    lblInternationalDocumentations.IsEnabled = lblInternationalGoods.IsEnabled = true;
                    if (shipRequest.IsFedExCrossBorderConsolidation)
                        lblInternational.Content += " / CrossBorder ";
                }
                else
                {
                    lblInternational.Content = "NO";
                    lblInternationalDocumentations.IsEnabled = lblInternationalGoods.IsEnabled = false;
                }

                // The header order number comes from ParentOrder whenever any orders exist, for
                // single-order and multi-order requests alike.
                if (shipRequest.Orders != null && shipRequest.Orders.Count > 0)
                {
                    lblMultiOrderId.Content = shipRequest.ParentOrder.SalesOrder;
                }

                // Sets default visibilities, then each helper below narrows them for this
                // request's status, carrier and license. The order matters: ShowHideEditShipButton
                // overrides the release button that LoadReleaseShipmentButton sets.
                btnReprintDocuments.Visibility = btnReleaseShipment.Visibility = btnExportTransaction.Visibility = btnVoidShipment.Visibility = Visibility.Visible;
                btnCancelImportTransaction.Visibility = btnShipEditedItem.Visibility = Visibility.Hidden;
                btnImportTransaction.Visibility = Visibility.Hidden;

                LoadReprintButton();

                ShowHideVoidButton();

                LoadReleaseShipmentButton();

                ShowHideEditShipButton();

                ShowHideExportButton();
            }
        }

        /// <summary>
        /// Fills the request's SLC objects through ShipmentInformationRepository, built with the
        /// IsNewSLC setting. Any exception is logged and shown with its inner message, then
        /// swallowed, so callers go on with a partly loaded request. PerformShipment also calls
        /// this method before shipping.
        /// </summary>
        private void LoadSLCObjects(ShipRequest shipRequest)
        {
            try {
                var shipmentInformationRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
                shipmentInformationRepository.LoadToShipRequest(shipRequest);
            }
            catch (Exception ex)
            {
                var message = "Exception in Logviewer detail page while loading SLC objects: " + ex.Message + Environment.NewLine;
                if (ex.InnerException != null)
                {
                    message += ex.InnerException.Message;
                }
                LogHelper.LogMessage(message);
                EvlaViaMessageBox.Show(message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reprint is enabled when the carrier is Carriers.Canpar, Carriers.Purolator_C or
        /// Carriers.Purolator_U, when the license is IsEndOfDay, or when the request is a bulk
        /// shipment. In every other case it stays disabled.
        /// </summary>
        private void LoadReprintButton()
        {
            btnReprintDocuments.IsEnabled = false;
            bool enableReprint = false;
            var isCarrierCanada = shipRequest.Carrier == Carriers.Canpar.ToString();
            var isCarrierPurolator = shipRequest.Carrier == Carriers.Purolator_C.ToString() || shipRequest.Carrier == Carriers.Purolator_U.ToString();
            if (isCarrierPurolator || isCarrierCanada)
            {
                enableReprint = true;
            }
            if ((isCarrierCanada || isCarrierPurolator) && shipRequest.IsInternational)
            {
                enableReprint = true;
            }
            if (Config.License.IsEndOfDay)
            {
                enableReprint = true;
            }
            if (shipRequest.IsBulkShipment)
            {
                enableReprint = true;
            }
            if (enableReprint)
            {
                btnReprintDocuments.IsEnabled = true;
            }
        }

        /// <summary>
        /// Toggles the import button: it is visible only under a test serial key license.
        /// </summary>
        private void ShowHideExportButton()
        {
            btnImportTransaction.Visibility = Visibility.Hidden;
            if (Config.License.IsTestSerialKey)
            {
                btnImportTransaction.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Void is offered only for a request that is completed and not already voided.
        /// </summary>
        private void ShowHideVoidButton()
        {
            btnVoidShipment.Visibility = Visibility.Hidden;
            if (shipRequest.Status == ShipmentStatus.Completed.ToString() && !shipRequest.IsVoid)
            {
                btnVoidShipment.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Release and cancel are offered only while the request is pending.
        /// </summary>
        private void LoadReleaseShipmentButton()
        {
            btnReleaseShipment.Visibility = btnCancelShipment.Visibility = Visibility.Hidden;
            if (shipRequest.Status == ShipmentStatus.Pending.ToString())
            {
                btnReleaseShipment.Visibility = btnCancelShipment.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Pending with another carrier: ship-edited is shown, release is hidden and the grid is
        /// read-only. Pending with Canpar: release is shown. Any other status hides both buttons
        /// and leaves the grid editable.
        /// </summary>
        private void ShowHideEditShipButton()
        {
            var isStatusPending = shipRequest.Status == ShipmentStatus.Pending.ToString();
            var isCarrierCanpar = shipRequest.Carrier == Carriers.Canpar.ToString();
            if (isStatusPending && !isCarrierCanpar)
            {
                btnShipEditedItem.Visibility = Visibility.Visible;
                dgResults.IsReadOnly = true;
                btnReleaseShipment.Visibility = Visibility.Hidden;
            }
            else if (isStatusPending && isCarrierCanpar)
            {
                btnShipEditedItem.Visibility = Visibility.Hidden;
                dgResults.IsReadOnly = false;
                btnReleaseShipment.Visibility = Visibility.Visible;
            }
            else
            {
                btnShipEditedItem.Visibility = Visibility.Hidden;
                dgResults.IsReadOnly = false;
                btnReleaseShipment.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Click handler for the nine tab labels, also called directly with GetMenuSender. Pending
        /// edits are saved first, because SaveChanges reads the current grid items and heading, and
        /// BindData and the heading update replace both.
        /// </summary>
        private void Tables_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (isEditMode && isDataChange)
            {
                SaveChanges();
            }

            var menu = sender as Label;
            // Writes the tab text to both lblHeading and the parent's lblMenu. GetMenuSender reads
            // lblMenu on the next LoadDetail, while the view toggles and SaveChanges read
            // lblHeading.
            lblHeading.Content = (((Parent) as StackPanel).FindName("lblMenu") as Label).Content = menu.Content;
            // All nine tab labels are reset to one unselected palette; the clicked label then gets
            // its own background, a white border and white text.
            lblParcel.Background = lblOrders.Background = lblShipmentInformation.Background = lblInternationalDocumentations.Background = lblInternationalGoods.Background = lblShipTo.Background = lblShipFrom.Background = lblASN.Background = lblERPObject.Background = new SolidColorBrush(Color.FromRgb(30, 133, 184));
            lblParcel.BorderBrush = lblOrders.BorderBrush = lblShipmentInformation.BorderBrush = lblInternationalDocumentations.BorderBrush = lblInternationalGoods.BorderBrush = lblShipTo.BorderBrush = lblShipFrom.BorderBrush = lblASN.BorderBrush = lblERPObject.BorderBrush = new SolidColorBrush(Color.FromRgb(114, 193, 232));
            lblParcel.Foreground = lblOrders.Foreground = lblShipmentInformation.Foreground = lblInternationalDocumentations.Foreground = lblInternationalGoods.Foreground = lblShipTo.Foreground = lblShipFrom.Foreground = lblASN.Foreground = lblERPObject.Foreground = new SolidColorBrush(Color.FromRgb(186, 225, 244));
            menu.Background = new SolidColorBrush(Color.FromRgb(23, 100, 139));
            menu.BorderBrush = new SolidColorBrush(Colors.White);
            menu.Foreground = new SolidColorBrush(Colors.White);

            BindData(menu.Content.ToString());
        }

        /// <summary>
        /// Hides every view, then shows the single one that matches the exact uppercase tab name;
        /// an unknown name leaves them all hidden. isDefaultView picks default or extended detail
        /// for the loaders that accept it, and decides which toggle image is drawn as on. The wait
        /// cursor covers the load.
        /// </summary>
        private void BindData(string tableName, bool isDefaultView = true)
        {
            this.Cursor = Cursors.Wait;

            LogViewerRepository repo = new LogViewerRepository();
            dgResults.Visibility = ordersControl.Visibility = orderDetailsControl.Visibility = parcelsControl.Visibility = internationalGoodsControl.Visibility = erpEntitiesControl.Visibility = Visibility.Hidden;
            imgDefaultView.Visibility = imgExtendedView.Visibility = Visibility.Visible;
            // Edit mode shows the editable columns. Otherwise the From column is shown again at a
            // width of 225, which undoes the single-column layout of an earlier tab.
            if (isEditMode)
            {
                this.FromCarrierColEditable.Visibility = Visibility.Visible;
                this.ToCarrierColEditable.Width = new DataGridLength(225);

                this.ToCarrierCol.Visibility = Visibility.Hidden;
                this.FromCarrierCol.Visibility = Visibility.Hidden;

                this.ToCarrierColEditable.Visibility = Visibility.Visible;
                this.FromCarrierColEditable.Visibility = Visibility.Visible;
            }
            else
            {
                this.FromCarrierCol.Visibility = Visibility.Visible;
                this.ToCarrierCol.Width = new DataGridLength(225);
            }

            // The images come from pack URIs in the EvlaVia.UI assembly; exactly one of the two
            // toggles is drawn in its on state.
            if (isDefaultView)
            {
                imgDefaultView.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-default-view-on-button.png"));
                imgExtendedView.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-expanded-view-off-button.png"));
            }
            else
            {
                imgDefaultView.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-default-view-off-button.png"));
                imgExtendedView.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-expanded-view-on-button.png"));
            }

            if (tableName == "PARCELS")
            {
                parcelsControl.Visibility = Visibility.Visible;
                parcelsControl.LoadParcels(shipRequest, isDefaultView, IsImportTransaction);
            }
            else if (tableName == "SHIPMENT INFORMATION")
            {
                dgResults.Visibility = Visibility.Visible;
                // All rows are loaded disabled, and then only Carrier and ServiceName are enabled,
                // the two fields that SaveChanges writes for this tab.
                List<LogViewerModel> shipmentInformations = repo.LoadShipmentInformations(shipRequest, isDefaultView, IsImportTransaction);
                foreach(var item in shipmentInformations)
                {
                    item.IsEnabled = false;
                }
                shipmentInformations.FirstOrDefault(p => p.FieldName == "Carrier").IsEnabled = true;
                shipmentInformations.FirstOrDefault(p => p.FieldName == "ServiceName").IsEnabled = true;
                dgResults.ItemsSource = shipmentInformations;
            }
            else if (tableName == "ORDERS")
            {
                // The orders views take no default or extended flag, so the view toggles are
                // hidden.
                imgDefaultView.Visibility = imgExtendedView.Visibility = Visibility.Hidden;
                if (shipRequest.IsMultiOrder)
                {
                    ordersControl.Visibility = Visibility.Visible;
                    ordersControl.LoadOrders(shipRequest, IsImportTransaction);
                }
                else
                {
                    // A single-order request shows its order details with the heading "Order ID "
                    // plus the sales order; lblMenu keeps "ORDERS", so reopening still lands on
                    // this tab.
                    lblHeading.Content = "Order ID " + shipRequest.ParentOrder.SalesOrder;
                    orderDetailsControl.Visibility = Visibility.Visible;
                    orderDetailsControl.LoadOrderDetailsByShipRequestId(shipRequest, IsImportTransaction);
                }
            }
            else if (tableName == "INTERNATIONAL DOCUMENTS")
            {
                // Single-column layout: the From column is hidden and the To column widened to
                // 450, twice the usual 225.
                imgDefaultView.Visibility = imgExtendedView.Visibility = Visibility.Hidden;
                if (isEditMode)
                {
                    this.FromCarrierColEditable.Visibility = Visibility.Hidden;
                    this.ToCarrierColEditable.Width = new DataGridLength(450);
                }
                else
                {
                    this.FromCarrierCol.Visibility = Visibility.Hidden;
                    this.ToCarrierCol.Width = new DataGridLength(450);
                }
                dgResults.Visibility = Visibility.Visible;
                List<LogViewerModel> selectInternationalDocs = repo.LoadInternationalDocumentations(shipRequest, IsImportTransaction);
                foreach (var item in selectInternationalDocs)
                {
                    item.IsEnabled = false;
                }
                dgResults.ItemsSource = selectInternationalDocs;
            }
            else if (tableName == "INTERNATIONAL GOODS")
            {
                imgDefaultView.Visibility = imgExtendedView.Visibility = Visibility.Hidden;
                internationalGoodsControl.Visibility = Visibility.Visible;
                internationalGoodsControl.LoadInternationalGoods(shipRequest, IsImportTransaction);
            }
            else if (tableName == "SHIP TO")
            {
                dgResults.Visibility = Visibility.Visible;
                // SHIP TO keeps both carrier columns, and its rows stay as the repository returned
                // them.
                dgResults.ItemsSource = repo.LoadShipTo(shipRequest, isDefaultView, IsImportTransaction);
            }
            else if (tableName == "SHIP FROM")
            {
                if (isEditMode)
                {
                    this.FromCarrierColEditable.Visibility = Visibility.Hidden;
                    this.ToCarrierColEditable.Width = new DataGridLength(450);
                }
                else
                {
                    this.FromCarrierCol.Visibility = Visibility.Hidden;
                    this.ToCarrierCol.Width = new DataGridLength(450);
                }

                dgResults.Visibility = Visibility.Visible;
                dgResults.ItemsSource = repo.LoadShipFrom(shipRequest, isDefaultView, IsImportTransaction);
            }
            else if (tableName == "ASN")
            {
                // SHIP FROM and ASN use the same single-column layout as INTERNATIONAL DOCUMENTS;
                // ASN rows are also all disabled.
                if (isEditMode)
                {
                    this.FromCarrierColEditable.Visibility = Visibility.Hidden;
                    this.ToCarrierColEditable.Width = new DataGridLength(450);
                }
                else
                {
                    this.FromCarrierCol.Visibility = Visibility.Hidden;
                    this.ToCarrierCol.Width = new DataGridLength(450);
                }

                dgResults.Visibility = Visibility.Visible;
                var asnContents = repo.LoadASN(shipRequest, isDefaultView, IsImportTransaction);
                foreach(var item in asnContents)
                {
                    item.IsEnabled = false;
                }

                dgResults.ItemsSource = asnContents;
            }
            else if (tableName == "ERP ENTITIES")
            {
                imgDefaultView.Visibility = imgExtendedView.Visibility = Visibility.Hidden;
                erpEntitiesControl.Visibility = Visibility.Visible;
                erpEntitiesControl.LoadERPEntities(shipRequest, IsImportTransaction);
            }

            this.Cursor = null;
        }

        /// <summary>
        /// Returns to the list. Clearing IsImportTransaction makes the next opened row load stored
        /// data. The worker waits 200 ms and then switches visibility on the UI thread, putting the
        /// parent's menu back to the shipment information tab. The overlay is shown before the
        /// start and hidden in RunWorkerCompleted. PerformShipment also calls this method with null
        /// arguments.
        /// </summary>
        private void btnReturnToList_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.IsImportTransaction = false;
            BackgroundWorker loadingButtons = new BackgroundWorker();
            loadingButtons.DoWork += (o, ea) =>
            {
                System.Threading.Thread.Sleep(200);
                this.Dispatcher.Invoke(() =>
                {
                    ((((Parent) as StackPanel).FindName("logViewer") as Control))
                    .Visibility = (((Parent) as StackPanel).FindName("gridPageTitle") as Grid).Visibility
                    = Visibility.Visible;
                    (((Parent) as StackPanel).FindName("logViewerDetail") as Control).Visibility = Visibility.Hidden;
                    (((Parent) as StackPanel).FindName("lblMenu") as Label).Content = "SHIPMENT INFORMATION";

                    // For "Shipments" the list is reloaded and its selection cleared. For
                    // "AutoShipments" SelectedIndex is set to -1 and then back to the same row, so
                    // the grid raises selection changes for that row again. Any other source
                    // leaves the list as it is.
                    if (this.source == "Shipments")
                    {
                        (this.logViewerControl as LogViewerControl).PopulateLogViewer();
                        (((Parent) as StackPanel).FindName("logViewerDataGrid") as DataGrid).SelectedIndex = -1;
                    }
                    else if (this.source == "AutoShipments")
                    {
                        // The index is read before clearing, because setting -1 loses the
                        // selection.
                        int globalIndex = (((Parent) as StackPanel).FindName("logViewerDataGrid") as DataGrid).SelectedIndex;
                        (((Parent) as StackPanel).FindName("logViewerDataGrid") as DataGrid).SelectedIndex = -1;
                        (((Parent) as StackPanel).FindName("logViewerDataGrid") as DataGrid).SelectedIndex = globalIndex;
                    }
                });
            };
            loadingButtons.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
            };
            loadingControl.IsAdornerVisible = true;
            loadingButtons.RunWorkerAsync();
        }

        /// <summary>
        /// Without a hosting window, the detached overlay created with the field is kept.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var parentWindow = Window.GetWindow(this);
            if (parentWindow == null)
            {
                return;
            }
            this.loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
        }

        /// <summary>
        /// Moves the parent grid's selection up one row; at row 0 the index becomes -1, which
        /// clears the selection.
        /// </summary>
        private void btnPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (((Parent) as StackPanel).FindName("logViewerDataGrid") as DataGrid).SelectedIndex -= 1;
        }

        /// <summary>
        /// Moves the parent grid's selection down one row.
        /// </summary>
        private void btnNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            (((Parent) as StackPanel).FindName("logViewerDataGrid") as DataGrid).SelectedIndex += 1;
        }

        /// <summary>
        /// Opens a modal reprint window with the current request and result, owned by this
        /// control's window.
        /// </summary>
        private void btnReprintDocuments_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var parentWindow = Window.GetWindow(this) as Window;

            var reprintWindow = new LogViewerReprintDocumentsWindow
            {
                shipRequest = this.shipRequest,
                shipResult = this.shipResult,
                Owner = parentWindow
            };
            reprintWindow.ShowDialog();
        }

        /// <summary>
        /// Re-renders the current tab in default view, saving edits first because BindData replaces
        /// the grid items.
        /// </summary>
        private void imgDefaultView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (isEditMode && isDataChange)
            {
                SaveChanges();
            }
            BindData(lblHeading.Content.ToString(), true);
        }

        /// <summary>
        /// The same, for the extended view.
        /// </summary>
        private void imgExtendedView_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (isEditMode && isDataChange)
            {
                SaveChanges();
            }
            BindData(lblHeading.Content.ToString(), false);
        }

        private void btnVoidShipment_MouseDown(object sender, MouseButtonEventArgs e)
        {
            PerformVoid();
        }

        /// <summary>
        /// Voids the current request through the carrier void repository and Voider. Exceptions are
        /// only logged; the user sees no message for them.
        /// </summary>
        private void PerformVoid()
        {
            try
            {
                LogHelper.LogMessage("Voiding the selected shipment with Id : " + this.shipRequest.Id);
                Voider voider = new Voider();
                var carrierVoidRepository = new CarrierVoidRepository();
                var voidInfo = carrierVoidRepository.CreateNewObject(this.shipRequest, this.shipResult, this.shipRequest.Carrier);
                // A void with the same tracking number and carrier is reported and logged, and the
                // method stops before Voider is called.
                if (carrierVoidRepository.IsAlreadyVoided(voidInfo, this.shipRequest.Carrier))
                {
                    var message = $"A carrier void with tracking number({voidInfo.TrackingNumber}) and Carrier({voidInfo.CarrierServiceName}) already exits.";
                    EvlaViaMessageBox.Show(message, "Log Viewer - Void Shipment", MessageBoxButton.OK, MessageBoxImage.Information);
                    LogHelper.LogMessage(message);
                    return;
                }

                // Voider takes a list; here it holds this single shipment.
                var voidShipments = new List<VoidShipment>() { new VoidShipment(voidInfo, shipRequest, shipResult) };
                voider.Void(voidShipments);

                // If the request is flagged cancelled once Void returns, the user is told to
                // reopen the shipment and the void button stays visible.
                if (this.shipRequest.IsCancelled)
                {
                    EvlaViaMessageBox.Show("Void Shipment has been canceled. Please reopen shipment details to void it.", "Log Viewer - Void Shipment", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                EvlaViaMessageBox.Show("Shipment has been marked as void.", "Log Viewer - Void Shipment", MessageBoxButton.OK, MessageBoxImage.Information);

                // After success only the void button is hidden; the rest of the header is not
                // reloaded.
                btnVoidShipment.Visibility = Visibility.Hidden;
                LogHelper.LogMessage($"Shipment {shipRequest.Id} has been voided successfully.");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Releases a pending shipment on a background worker while the overlay is shown.
        /// </summary>
        private void btnReleaseShipment_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker releaseShipment = new BackgroundWorker();
            releaseShipment.DoWork += (o, ea) =>
            {
                // The PreShip action formula runs while the status is Shipping. If the formula
                // leaves the request flagged pending or cancelled, the matching status is set and
                // the worker ends with no save and no message.
                this.shipRequest.Status = ShipmentStatus.Shipping.ToString();
                ActionFormulaHelper.Execute(ActionFormulaType.PreShip, this.shipRequest, this.shipResult);
                if (this.shipRequest.IsPending)
                {
                    this.shipRequest.Status = ShipmentStatus.Pending.ToString();
                    return;
                }
                else if (this.shipRequest.IsCancelled)
                {
                    this.shipRequest.Status = ShipmentStatus.Cancelled.ToString();
                    return;
                }

                // The ship date is the current local time in the default string format; the stored
                // request and SLC ship dates are then updated.
                this.shipResult.ShipmentInformation.ShipDate = DateTime.Now.ToString();
                var repository = new ShipRequestRepository();
                repository.UpdateShipDateForRelease(this.shipRequest);
                var shipmentInformationRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
                shipmentInformationRepository.UpdateShipDate(shipRequest.SLCShipmentInformation.Id);
                var resultsReporter = new ResultsReporter();
                // Documents are generated before the final UpdateShipRequest call saves the
                // request.
                resultsReporter.GenerateSLCDocuments(this.shipRequest, this.shipResult, null);
                repository.UpdateShipRequest(this.shipRequest);

                // List refresh, message and button changes touch UI objects, so they run through
                // the dispatcher.
                this.Dispatcher.Invoke(() =>
                {
                    (this.logViewerControl as LogViewerControl)?.PopulateLogViewer();
                    EvlaViaMessageBox.Show("Shipment has been successfully completed.", "Log Viewer - Release Shipment", MessageBoxButton.OK, MessageBoxImage.Information);
                    btnReleaseShipment.Visibility = btnCancelShipment.Visibility = Visibility.Hidden;
                    ShowHideVoidButton();
                });
            };
            // An exception thrown in DoWork arrives as ea.Error and is only logged; the overlay is
            // hidden either way.
            releaseShipment.RunWorkerCompleted += (o, ea) =>
            {
                this.loadingControl.IsAdornerVisible = false;
                if (ea.Error != null)
                {
                    LogHelper.LogMessage(ea.Error.ToString());
                }
            };
            this.loadingControl.IsAdornerVisible = true;
            releaseShipment.RunWorkerAsync();
        }

        /// <summary>
        /// Cancels a pending shipment after confirmation, on a local worker separate from the
        /// cancelShipment event field.
        /// </summary>
        private void btnCancelShipment_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!EvlaViaConfirmationBox.Show("Are you sure to cancel the shipment?", "EvlaVia Confirmation", "", 14, 150)) { return; }
            BackgroundWorker cancelShipment = new BackgroundWorker();
            cancelShipment.DoWork += (o, ea) =>
            {
                try
                {
                    // Order: PreCancel formula, SLC void, status set to Cancelled and saved, then
                    // PostCancel formula. A failure at any step skips the rest and is shown and
                    // logged on the UI thread.
                    ActionFormulaHelper.Execute(ActionFormulaType.PreCancel, shipRequest, this.shipResult);
                    new Voider().VoidSLC(shipRequest);
                    this.shipRequest.Status = ShipmentStatus.Cancelled.ToString();
                    var repository = new ShipRequestRepository();
                    repository.UpdateShipRequest(shipRequest);
                    ActionFormulaHelper.Execute(ActionFormulaType.PostCancel, shipRequest, shipResult);
                    this.Dispatcher.Invoke(() =>
                    {
                        (this.logViewerControl as LogViewerControl)?.PopulateLogViewer();
                        EvlaViaMessageBox.Show("The shipment has been successfully canceled.", "Log Viewer - Canceled Shipment", MessageBoxButton.OK, MessageBoxImage.Information);
                        btnReleaseShipment.Visibility = btnCancelShipment.Visibility = Visibility.Hidden;
                        ShowHideVoidButton();
                    });
                }
                catch (Exception ex)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message);
                        LogHelper.LogMessage(ex.ToString());
                    });
                }
            };
            cancelShipment.RunWorkerCompleted += (o, ea) =>
            {
                this.loadingControl.IsAdornerVisible = false;
            };
            this.loadingControl.IsAdornerVisible = true;
            cancelShipment.RunWorkerAsync();
        }

        private void btnEditAndReShip_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Starts a re-ship of the current request after saving pending edits.
        /// </summary>
        private void btnShipEditedItem_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (isEditMode && isDataChange)
            {
                SaveChanges();
            }
            if (IsImportTransaction)
            {
                // An imported request has no stored copy: the first imported shipment information
                // becomes the current one, and ToList makes Parcels a concrete list.
                shipRequest.ShipmentInformation = shipRequest.ShipmentInformations.FirstOrDefault();
                shipRequest.Parcels = shipRequest.Parcels.ToList();
            }
            else
            {
                // Any other request is reloaded by key, which drops in-memory changes and picks up
                // what SaveChanges has just written.
                shipRequest = this.repository.GetShipRequestByPK(this.shipRequestId, true);
            }
            // ASN gets an empty default only when missing, while InternationalCompliance is always
            // replaced with a new empty instance.
            if (this.shipRequest.ASN == null)
                this.shipRequest.ASN = new SLASN();
            this.shipRequest.InternationalCompliance = new InternationalCompliance();

            // While shipping, reset is shown and return, grid and ship are disabled.
            // PerformShipment's finally block or btnReset_MouseDown enables them again.
            this.btnReset.Visibility = Visibility.Visible;
            btnCancelImportTransaction.Visibility = Visibility.Hidden;
            btnReturnToList.IsEnabled = dgResults.IsEnabled = btnShipEditedItem.IsEnabled = false;
            ReShip();
        }

        private void ReShip()
        {
            // Set before the thread starts, so btnReset_MouseDown can act as soon as the work is
            // running.
            IsTransactionInProgress = true;

            this.cancelShipment = new System.Threading.AutoResetEvent(false);
            // PerformShipment gets this control's dispatcher for its UI calls. The thread is a
            // background thread, so it does not keep the process alive.
            System.Threading.Thread ShipWork = new System.Threading.Thread(() => PerformShipment(this.Dispatcher))
            {
                IsBackground = true,
            };
            // Must be called before Start. PerformShipment constructs a Window on this thread, and
            // WPF requires STA threads for UI objects.
            ShipWork.SetApartmentState(System.Threading.ApartmentState.STA);
            ShipWork.Start();
        }

        /// <summary>
        /// Runs on the ReShip thread. It ships through ShippingManager for imports, or through a
        /// carrier-specific shipper otherwise, marks success as Completed and returns to the list.
        /// Errors are stored on the request, and the finally block saves the request unless
        /// btnReset_MouseDown already has.
        /// </summary>
        private void PerformShipment(Dispatcher dispatcher)
        {
            try
            {

                // The cache is cleared first when the operator option asks for it.
                if (Config.SystemSetup.AdminOptions.OperatorOptions.IsClearCache)
                {
                    Config.EvlaViaCache.ClearAll();
                }
                // The placeholder is replaced with the real parent window, read on the UI thread
                // because this element belongs to it.
                Window parentWindow = new Window();
                this.Dispatcher.Invoke(() => {
                    parentWindow = Window.GetWindow(this);
                });

                var shipped = false;
                if (this.IsImportTransaction)
                {
                    // The import path marks the request as a re-ship and gives the manager the
                    // event, window and dispatcher.
                    this.shipRequest.IsReShip = true;
                    var shippingManager = new ShippingManager();
                    shipped = shippingManager.Ship(this.shipRequest, cancelShipment, parentWindow, dispatcher);
                }
                else
                {
                    Library.Shippers.Shipper shipper;
                    // Only two carriers get a shipper here; any other carrier shows an error and
                    // returns, and the finally block still saves and re-enables the controls.
                    if (shipRequest.Carrier == Carriers.UPS.ToString())
                        shipper = new UpsShipper(this.shipRequest, dispatcher, parentWindow);
                    else if (shipRequest.Carrier == Carriers.FedEx.ToString())
                        shipper = new FedExShipper(this.shipRequest, dispatcher);
                    else
                    {
                        EvlaViaMessageBox.Show("Carrier is not yet implemented.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    LogHelper.TimeLogMessage("Write date in SQLite config and IN start at " + DateTime.Now);
                    // The request is persisted between the two timing log lines, and its SLC
                    // objects are reloaded, before ShipToCarrier runs with the cancel event.
                    this.repository.LogViewerUpdate(shipRequest);
                    LogHelper.TimeLogMessage("Write date in SQLite config and IN stop at " + DateTime.Now);
                    LoadSLCObjects(shipRequest);
                    shipped = shipper.ShipToCarrier(cancelShipment);
                }

                // Only a successful ship changes the status; a failed or cancelled one leaves it
                // as loaded.
                if (shipped)
                {
                    this.shipRequest.Status = ShipmentStatus.Completed.ToString();
                }

                // Goes back to the list through the UI thread, which also hides this detail view.
                this.Dispatcher.Invoke(() =>
                {
                    btnReturnToList_MouseDown(null, null);
                });
            }
            catch (DbEntityValidationException dbEx)
            {
                // Entity validation errors are logged with their details. Only the message is
                // stored on the request, while other exceptions store their full text.
                LogHelper.LogEntityValidationException(dbEx);
                this.shipRequest.ErrorMessage = dbEx.Message;
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(dbEx.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                this.shipRequest.ErrorMessage = ex.ToString();
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
            finally
            {
                // Skipped when btnReset_MouseDown has already saved the request and cleared the
                // flag.
                if (IsTransactionInProgress)
                {
                    this.repository.UpdateShipRequest(this.shipRequest);
                    this.IsTransactionInProgress = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        btnReset.Visibility = Visibility.Hidden;
                        btnReturnToList.IsEnabled = dgResults.IsEnabled = btnShipEditedItem.IsEnabled = true;
                    });
                }
            }
        }

        private void btnCancelEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Any key press counts as a change, even one that leaves the text the same.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            isDataChange = true;
        }

        /// <summary>
        /// Writes edits from the current grid for the tab named in lblHeading. Shipment information
        /// sends the ToCarrier values of its Carrier and ServiceName rows; SHIP TO and SHIP FROM
        /// send all rows. On other tabs nothing is written, but the change flag is still cleared.
        /// </summary>
        private void SaveChanges()
        {
            LogViewerRepository logViewerRepo = new LogViewerRepository();
            var models = dgResults.ItemsSource as List<LogViewerModel>;

            var tableName = lblHeading.Content.ToString();
            if (tableName == "SHIPMENT INFORMATION")
            {
                var newCarrier = models.FirstOrDefault(p => p.FieldName == "Carrier").ToCarrier;
                var newServiceName = models.FirstOrDefault(p => p.FieldName == "ServiceName").ToCarrier;
                logViewerRepo.UpdateShipmentInformation(shipRequestId, newCarrier, newServiceName);
            }
            else if (tableName == "SHIP TO")
            {
                logViewerRepo.UpdateShipTo(shipRequestId, models);
            }
            else if (tableName == "SHIP FROM")
            {
                logViewerRepo.UpdateShipFrom(shipRequestId, models);
            }
            isDataChange = false;
        }

        private void btnReset_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Does nothing unless a re-ship is running.
            if (this.IsTransactionInProgress)
            {
                // Picks the screen helper for the request's carrier and resets that carrier's
                // desktop application; for carriers not listed, no reset happens.
                if (this.shipRequest.Carrier == Carriers.UPS.ToString())
                {
                    LogHelper.LogMessage("Reset UPS Worldship started.");
                    new UpsScreenTwiddler().ResetCarrierApplication(Config.SystemSetup.AdminOptions.CarrierOptions.CloseImportBoxAfterReset);
                    LogHelper.LogMessage("Reset UPS Worldship ended.");
                }
                else if (this.shipRequest.Carrier == Carriers.FedEx.ToString())
                {
                    LogHelper.LogMessage("Reset FedEx Ship Manager started.");
                    new FedexScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI).ResetCarrierApplication();
                    LogHelper.LogMessage("Reset FedEx Ship Manager ended.");
                }
                else if (this.shipRequest.Carrier == Carriers.USPS.ToString() || this.shipRequest.Carrier == Carriers.Endicia.ToString())
                {
                    EvlaVia.Helpers.Carriers.UspsScreenSimulator simulator;
                    // The USPS branch picks its helper from the configured carrier application.
                    // Both helpers get a window title, but one gets the raw automation setting and
                    // the other a flag that is true only for "FLAUI".
                    if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
                    {
                        simulator = new EvlaVia.Helpers.Carriers.Endicia.EndiciaScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI, Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle);
                    }
                    else
                    {
                        simulator = new EvlaVia.Helpers.StampsDotCom.StampsScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI", Config.Carrier.USPS.SpecialService.General.StampsWindowTitle);
                    }
                    simulator.ResetCarrierApplication();
                }
                else if (this.shipRequest.Carrier == Carriers.DHL.ToString())
                {
                    new EvlaVia.Helpers.DHL.DhlScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI").ResetCarrierApplication();
                }
                else if (this.shipRequest.Carrier == Carriers.SpeeDee.ToString())
                {
                    var screenAutomation = Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI";
                    var speeDeeSimulator = new SpeeDeeSimulator(screenAutomation)
                    {
                        SpeeDeeWindowTitle = Config.Carrier.SpeeDee.SpecialServices.General.SpeeDeeWindowTitle
                    };
                    speeDeeSimulator.ResetCarrierApplication();
                }
                // Saves the request and clears IsTransactionInProgress here, so PerformShipment's
                // finally block skips its own save. The event is then signalled for the shipping
                // thread.
                LogHelper.LogMessage("UpdateShipRequest is called.");
                this.repository.UpdateShipRequest(this.shipRequest);
                LogHelper.LogMessage("UpdateShipRequest is ended.");
                IsTransactionInProgress = false;
                btnReset.Visibility = Visibility.Hidden;
                btnReturnToList.IsEnabled = dgResults.IsEnabled = btnShipEditedItem.IsEnabled = true;

                if (cancelShipment != null)
                {
                    LogHelper.LogMessage("cancelShipment is being set.");
                    this.cancelShipment.Set();
                    LogHelper.LogMessage("cancelShipment is set.");
                }
            }
        }

        private void btnExportTransaction_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Discards the imported request by reloading the stored one for shipRequestId.
        /// </summary>
        private void btnCancelImportTransaction_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsImportTransaction = false;
            btnCancelImportTransaction.Visibility = btnShipEditedItem.Visibility = Visibility.Hidden;
            LoadDetail(shipRequestId, logViewerControl, source);
        }

        /// <summary>
        /// Loads a transaction file, replaces shipRequest with its contents and shows it in import
        /// mode. A cancelled dialog changes nothing, since ShowDialog returns a nullable bool.
        /// </summary>
        private void btnImportTransaction_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            if (openFileDialog.ShowDialog() == true)
            {
                btnReprintDocuments.Visibility = btnReleaseShipment.Visibility = btnImportTransaction.Visibility = btnExportTransaction.Visibility = btnVoidShipment.Visibility = Visibility.Hidden;
                btnCancelImportTransaction.Visibility = btnShipEditedItem.Visibility = Visibility.Visible;
                // The whole file is parsed as JSON in the layout written by
                // btnExportTransaction_MouseDown and mapped key by key into TransactionModel.
                var dict = EvlaVia.Helpers.Serialization.JsonSerializationHelper.DeserializeExpandoObject(File.ReadAllText(openFileDialog.FileName)) as Dictionary<string, object>;
                var transactionModel = EvlaVia.Helpers.Serialization.DictionaryToClassMapper.Map<TransactionModel>(dict);
                shipRequest = transactionModel.ShipRequest;
                // The id is set to 0, so the header shows a zero id instead of the exported
                // request's id.
                shipRequest.Id = 0;
                shipRequest.Orders = transactionModel.Orders;
                shipRequest.ShipmentInformations = transactionModel.ShipmentInformations;
                shipRequest.Parcels = transactionModel.Parcels;
                shipRequest.ShipTos = transactionModel.ShipTos;
                // The file's ERPEntities section goes to Entities, not ERPEntities.
                shipRequest.Entities = transactionModel.ERPEntities;
                lblShipRequestId.Content = shipRequest.Id.ToString().PadOrderId(12);
                var createdDate = shipRequest.CreatedDate;
                lblDate.Content = string.Format("{0:MM/dd/yyyy}", createdDate);
                lblCarrier.Content = shipRequest.Carrier;
                if (shipRequest.Carrier == Carriers.USPS.ToString() || shipRequest.Carrier == Carriers.Endicia.ToString())
                {
                    lblCarrier.Content = "USPS - " + shipRequest.Carrier;
                }
                // The header is filled as in LoadRequestDetail, but only from the imported
                // request's own shipment information. The weight fallback still reads shipResult
                // from the previously loaded request.
                lblService.Content = lblMultiOrderId.Content = lblTotalWeight.Content = lblFreightPayTerms.Content = "";
                if (shipRequest.ShipmentInformation != null)
                {
                    lblService.Content = shipRequest.ShipmentInformation.ServiceName;
                    if (!string.IsNullOrEmpty(shipRequest.ShipmentInformation.ServiceName) && shipRequest.ShipmentInformation.ServiceName.Length > 20)
                    {
                        lblService.Content = shipRequest.ShipmentInformation.ServiceName.Substring(0, 20) + "...";

                        lblService.ToolTip = shipRequest.ShipmentInformation.ServiceName;
                    }
                    if (shipRequest.ShipmentInformation.NumberOfParcels != null)
                        lblNumberOfParcels.Content = shipRequest.ShipmentInformation.NumberOfParcels.Value.ToString().PadOrderId(2);
                    else
                        lblNumberOfParcels.Content = "00";

                    if (shipRequest.ShipmentInformation.ShipActualWeight != null)
                    {
                        lblTotalWeight.Content = string.Format("{0:F2}", shipRequest.ShipmentInformation.ShipActualWeight) + " lbs";
                    }
                    else if (shipResult.ShipmentInformation != null && shipResult.ShipmentInformation.ShipActualWeight != null)
                    {
                        lblTotalWeight.Content = string.Format("{0:F2}", shipResult.ShipmentInformation.ShipActualWeight) + " lbs";
                    }
                    lblFreightPayTerms.Content = shipRequest.ShipmentInformation.CarrierFreightPayTerms;
                    if (shipRequest.ShipmentInformation.CarrierFreightPayTerms != null && shipRequest.ShipmentInformation.CarrierFreightPayTerms.Length > 20)
                    {
                        lblFreightPayTerms.Content = shipRequest.ShipmentInformation.CarrierFreightPayTerms.Substring(0, 20) + "...";
                    }
                }

                if (shipRequest.IsMultiOrder)
                {
                    lblMultiOrder.Content = "YES";
                }
                else
                {
                    lblMultiOrder.Content = "NO";
                }

                if (shipRequest.IsInternational)
                {
                    lblInternational.Content = "YES";
                    lblInternationalDocumentations.IsEnabled = lblInternationalGoods.IsEnabled = true;
                    if (shipRequest.IsFedExCrossBorderConsolidation)
                        lblInternational.Content += " / CrossBorder ";
                }
                else
                {
                    lblInternational.Content = "NO";
                    lblInternationalDocumentations.IsEnabled = lblInternationalGoods.IsEnabled = false;
                }

                if (shipRequest.Orders != null && shipRequest.Orders.Count > 0)
                {
                    lblMultiOrderId.Content = shipRequest.ParentOrder.SalesOrder;
                }
                // Set before Tables_MouseDown, so the tab loaders read the imported data.
                IsImportTransaction = true;
                Tables_MouseDown(GetMenuSender(), null);
            }
        }

        /// <summary>
        /// Writes the current request and its stored related records as one JSON text file, then
        /// previews it. Any failure is logged and shown.
        /// </summary>
        private void btnExportTransaction_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var logViewerRepository = new LogViewerRepository();
                // Three members are detached before serializing, so the ShipRequest section holds
                // only the request's own fields, and are put back right after. Orders and parcels
                // are exported separately from the repository by id.
                var slcShipmentInformation = shipRequest.SLCShipmentInformation;
                var orders = shipRequest.Orders;
                var parcels = shipRequest.Parcels;
                shipRequest.SLCShipmentInformation = null;
                shipRequest.Orders = null;
                shipRequest.Parcels = null;
                var shipRequestJsonString = EvlaVia.Helpers.Serialization.JsonSerializationHelper.SerializeExpandoObject(shipRequest);
                shipRequest.SLCShipmentInformation = slcShipmentInformation;
                shipRequest.Orders = orders;
                shipRequest.Parcels = parcels;
                var ordersJsonString = EvlaVia.Helpers.Serialization.JsonSerializationHelper.SerializeExpandoObject(repository.GetOrdersByShipRequestId(shipRequest.Id));
                var erpEntitiesJsonString = EvlaVia.Helpers.Serialization.JsonSerializationHelper.SerializeExpandoObject(logViewerRepository.LoadERPEntities(shipRequest.Id));
                var shipInfoJsonString = EvlaVia.Helpers.Serialization.JsonSerializationHelper.SerializeExpandoObject(repository.GetShipmentInformationsByShipRequestId(shipRequest.Id));
                var parcelsJsonString = EvlaVia.Helpers.Serialization.JsonSerializationHelper.SerializeExpandoObject(repository.GetParcelsByShipRequestId(shipRequest.Id));
                var shipTosJsonString = EvlaVia.Helpers.Serialization.JsonSerializationHelper.SerializeExpandoObject(repository.GetShipTosByRequestId(shipRequest.Id));
                // Files go to AppData\Exports under the application base directory, which is
                // created when missing.
                var exportPath = AppDomain.CurrentDomain.BaseDirectory + "\\AppData\\Exports";
                if (!Directory.Exists(exportPath))
                {
                    Directory.CreateDirectory(exportPath);
                }
                // Request 42 gives ShipRequest-42.txt; WriteAllText overwrites a file from an
                // earlier export of the same request.
                var fileName = Path.Combine(exportPath, $"ShipRequest-{shipRequest?.Id ?? 0}.txt");
                // Six already-serialized parts are joined into one object, with the keys that the
                // import reads.
                var finalJsonString = "{ \"ShipRequest\": " + shipRequestJsonString
                    + ", \"Orders\": " + ordersJsonString
                    + ", \"ShipmentInformations\": " + shipInfoJsonString
                    + ", \"Parcels\": " + parcelsJsonString
                    + ", \"ShipTos\": " + shipTosJsonString
                    + ", \"ERPEntities\": " + erpEntitiesJsonString + " }";
                File.WriteAllText(fileName, finalJsonString);
                // The preview shows the name after the last backslash and keeps the full path in
                // Tag; the delete icon is made visible.
                var preview = new SupportPreviewWindow(null)
                {
                    lblFileName = { Content = fileName.Substring(fileName.LastIndexOf("\\") + 1), Tag = fileName },
                    imgDelete = { Visibility = Visibility.Visible }
                };
                preview.ShowDialog();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show("Failed to export transaction." + Environment.NewLine + ex.Message, "Export Transaction", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
