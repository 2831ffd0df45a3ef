/*
 * Collects several orders into one shipment on the shared ShipRequest passed in by the caller. The
 * user types an id and presses Enter or the add controls, which run a duplicate check and then
 * AddOrder. AddOrder turns the typed id into one or more order ids according to the ERP
 * configuration and loads each through OrderManager. The first order loaded becomes the parent,
 * and later lookups are made against ShipRequest.ParentOrder. Removing from the list also removes
 * the matching order from ShipRequest.Orders. OK requires at least one order and then runs the
 * exit formula.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pick;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;


namespace EvlaVia.UI.Windows
{
    public partial class MultipleOrdersWindow : Window
    {
        /// <summary>
        /// Lower-case noun used in the empty-input and duplicate prompts; LoadERPLabels replaces it
        /// for SYSPRO and Prinetra, and every other ERP keeps this default.
        /// </summary>
        private string orderIdTitle = "Order Number";
        
        private readonly ShipRequest shipRequest;
        private OrderManager orderManager = new OrderManager();
        private PickRepositoryDapper pickRepositoryDapper = new PickRepositoryDapper();

        /// <summary>
        /// The parent order id, if there is one, is listed first. Multiple selection lets
        /// btnRemove_Click take out several orders in one click.
        /// </summary>
        public MultipleOrdersWindow(ShipRequest shipRequest)
        {
            InitializeComponent();

            this.shipRequest = shipRequest;

            if (this.shipRequest.ParentOrder != null)
            {
                listBoxOrders.Items.Add(this.shipRequest.ParentOrder.OrderId);
            }

            listBoxOrders.SelectionMode = System.Windows.Controls.SelectionMode.Multiple;
            txtOrderNumber.Text = "";
            txtOrderNumber.Focus();

            LoadERPLabels();
        }

        /// <summary>
        /// Sets the heading, page title and prompt noun from the licensed ERP name and its mode.
        /// For JustWMS the order box is narrowed so that the release box, made visible here, fits
        /// beside it.
        /// </summary>
        private void LoadERPLabels()
        {
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
                {
                    orderIdTitle = "dispatch number";
                    lblOrderNumberHeading.Content = $"Dispatch Number";
                    tbPageTitle.Text = "Multiple Dispatches";
                }
                else
                {
                    orderIdTitle = "sales order";
                    lblOrderNumberHeading.Content = $"Order Number";
                    tbPageTitle.Text = "Multiple Orders";
                }
            }
            else if (Config.License.ERPName == ERPName.Prinetra.GetEnumDescription()
                || Config.License.ERPName == ERPName.Prinetra.GetEnumDescription())
            {
                if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
                {
                    orderIdTitle = "pick ticket number";
                    lblOrderNumberHeading.Content = $"Pick Ticket Number";
                    tbPageTitle.Text = "Multiple Pick Tickets";
                }
                else
                {
                    orderIdTitle = "transfer number";
                    lblOrderNumberHeading.Content = $"Transfer Number";
                    tbPageTitle.Text = "Multiple Transfer Number";
                }
            }
            else if (Config.License.ERPName == ERPName.JustWMS.GetEnumDescription())
            {
                txtOrderNumber.Width = 187;
                lblOrderRelease.Visibility = txtOrderRelease.Visibility = Visibility.Visible;
            }
            else
            {
                lblOrderNumberHeading.Content = $"Order Number";
                tbPageTitle.Text = "Multiple Orders";
            }
        }

        /// <summary>
        /// Expands the typed id into the order ids to load, then loads and appends each one to
        /// ShipRequest.Orders and the list box. Exceptions are left to the caller,
        /// imgAdd_MouseDown, which reports them.
        /// </summary>
        private void AddOrder(string orderId)
        {
            string rawOrderId = orderId;
            List<string> orderIds = new List<string>();
            // Expands a pick list id into one order id per reference number, so pick list 42 with
            // ref nums 7 and 9 gives "42-7" and "42-9". Convert.ToInt32 throws on non-numeric
            // input.
            if (Config.ERP.Syteline.Mode == SytelineConfigMode.Prophet_21
                && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.JD_Edwards)
            {
                var pick = pickRepositoryDapper.GetPickListById(Convert.ToInt32(rawOrderId));
                if (pick == null)
                {
                    LogHelper.LogMessage($"Pick List ID: {rawOrderId} is not found.", "", "AddOrder");
                    EvlaViaMessageBox.Show($"Pick List ID: {rawOrderId} is not found.", $"{Branding.SystemName} Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                var refNums = new List<dynamic>();
                refNums = pickRepositoryDapper.GetAllRefNumsByPickListId(Convert.ToInt32(rawOrderId));
                // Only a null result stops the add. An empty list adds no ids, yet the load
                // formula below still runs.
                if (refNums == null)
		{
                    LogHelper.LogMessage($"No ref num found under Pick List Id: {rawOrderId}", "", "AddOrder");
                    EvlaViaMessageBox.Show($"No ref num found under Pick List Id: {rawOrderId}", $"{Branding.SystemName} Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
		}
                foreach (var refNum in refNums)
                {                     
                        orderIds.Add($"{rawOrderId}-{refNum.ref_num}");
                }
            }
            else
            {
                // JustWMS order ids carry a release suffix taken from the release box.
                if (Config.License.ERPName == ERPName.JustWMS.GetEnumDescription())
                {
                    rawOrderId = ComposeOrderReleaseNumber(rawOrderId, txtOrderRelease.Text.Trim());
                    orderIds.Add(rawOrderId);
                }
                else
                    orderIds.Add(rawOrderId);
            }

            foreach (var theOrderId in orderIds)
            {
                // A new OrderManager is made for each id, and its IsOrderLoaded is read right
                // after that single lookup.
                var orderManager = new OrderManager();
                Order order;
                if (shipRequest.Orders.Count == 0)
                {
                    order = orderManager.GetOrderByOrderId(theOrderId);
                }
                else
                {
                    order = orderManager.GetOrderByOrderId(theOrderId, shipRequest.ParentOrder);
                }

                // Ids loaded earlier in this call stay added, and the OnLoadMultipleOrders formula
                // is skipped.
                if (!orderManager.IsOrderLoaded)
                {
                    return;
                }

                // Only the order added to an empty collection is flagged as parent.
                order.IsParent = shipRequest.Orders.Count == 0;
                shipRequest.Orders.Add(order);
                listBoxOrders.Items.Add(order.OrderId);
            }
            
            // Runs once per call, after every expanded id has been added.
            ActionFormulaHelper.Execute(ActionFormulaType.OnLoadMultipleOrders, shipRequest);
        }

        /// <summary>
        /// "5000" with release "2" gives "5000-2". An id that already contains a dash, such as
        /// "5000-1", is returned unchanged and the release is ignored.
        /// </summary>
        private string ComposeOrderReleaseNumber(string parentOrderId, string orderReleaseNumber)
        {
            if (parentOrderId.Contains("-"))
            {
                return parentOrderId;
            }
            return $"{parentOrderId}-{orderReleaseNumber}";
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Also reached from the Enter key and Button_Click with null arguments, which this handler
        /// never reads.
        /// </summary>
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var orderId = txtOrderNumber.Text.Trim();
            if (string.IsNullOrWhiteSpace(orderId))
            {
                EvlaViaMessageBox.Show($"Please enter a {orderIdTitle}", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Leading zeros are ignored, so typing "123" matches a loaded "00123".
            if (shipRequest.Orders.Count(p => p.OrderId.TrimStart(new char[] { '0' }) == orderId.TrimStart(new char[] { '0' })) > 0)
            {
                // Capitalises the first letter, so "sales order" becomes "Sales order is already
                // loaded".
                EvlaViaMessageBox.Show($"{orderIdTitle.First().ToString().ToUpper() + orderIdTitle.Substring(1)} is already loaded", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                AddOrder(orderId);
            }
            catch (Exception ex)
            {
                EvlaViaMessageBox.Show($"Error adding order:  {ex.Message}", $"{Branding.SystemName} Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Clears and refocuses the input whether the add succeeded, stopped or threw.
                txtOrderNumber.Text = "";
                txtOrderNumber.Focus();
            }
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (listBoxOrders.SelectedItems.Count == 0)
            {
                EvlaViaMessageBox.Show("Please select any order(s) to remove.", "", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // Removing the selected item from Items also drops it from SelectedItems, so the count
            // falls each pass until the loop ends.
            while (listBoxOrders.SelectedItems.Count > 0)
            {
                string orderId = listBoxOrders.SelectedItem.ToString();
                int index = listBoxOrders.Items.IndexOf(listBoxOrders.SelectedItem);
                listBoxOrders.Items.RemoveAt(index);
                RemoveOrder(orderId);
            }
        }

        /// <summary>
        /// Matches the exact displayed string and removes only the first match. The break leaves
        /// the loop straight after the removal.
        /// </summary>
        private void RemoveOrder(string orderId)
        {
            foreach (var order in shipRequest.Orders)
            {
                if (order.OrderId == orderId)
                {
                    shipRequest.Orders.Remove(order);
                    break;
                }
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (shipRequest.Orders.Count == 0)
            {
                EvlaViaMessageBox.Show($"You must have at least one order in your shipment", $"{Branding.SystemName} Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            DialogResult = true;
            Close();

            // The exit formula runs after Close has been called.
            ActionFormulaHelper.Execute(ActionFormulaType.OnExitMultipleOrders, shipRequest);
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }

        /// <summary>
        /// Asks for confirmation only when orders are present. Cancelling does not take back orders
        /// already added to the shared ShipRequest.
        /// </summary>
        private void Cancel()
        {
            if (shipRequest.Orders.Count == 0)
            {
                Close();
                return;
            }
            var answer = EvlaViaMessageBox.Show("Are you sure you want to cancel ? ", "",
                MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (answer == MessageBoxResult.Yes)
            {
                Close();
            }
        }

        private void txtOrderNumber_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                e.Handled = true;
                imgAdd_MouseDown(null, null);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            imgAdd_MouseDown(null, null);
        }

        /// <summary>
        /// For JustWMS every keystroke in the order box resets the release to "1", so a different
        /// release must be entered after the order number.
        /// </summary>
        private void txtOrderNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if(Config.License.ERPName == ERPName.JustWMS.GetEnumDescription())
            {
                txtOrderRelease.Text = "1";
            }
        }
    }
}
