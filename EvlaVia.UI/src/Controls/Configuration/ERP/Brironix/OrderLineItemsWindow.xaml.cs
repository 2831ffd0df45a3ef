/*
 * Lists every detail line of every order in a ship request so the user can tick which lines to
 * ship. LoadData reads warehouse, ship-to and ship-via values from each detail's "OrderRel" ERP
 * entity, writes them onto the detail itself and copies them into the grid rows. On OK, at least
 * one row must be ticked, and all ticked rows must share one warehouse, ship-to and ship-via.
 * Unticked rows are then removed from the request's orders, and the parent order takes the
 * ship-via code of the first ticked row. The passed ShipRequest is edited in place, and LoadData's
 * write-back happens even if the user cancels.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix {
    
    
    /// <summary>
    /// OrderLineItemsWindow
    /// </summary>
    public partial class OrderLineItemsWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        /// <summary>
        /// Request passed in by the caller; btnOK_Click removes details from its orders directly
        /// rather than from a copy.
        /// </summary>
        private EvlaVia.Configuration.Entities.ShipRequest shipRequest;

        /// <summary>
        /// One grid row per order detail, in order then detail sequence; LoadData replaces this
        /// collection on each call.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<EvlaVia.Configuration.Models.OrderLineItemModel> LineItems = new System.Collections.ObjectModel.ObservableCollection<EvlaVia.Configuration.Models.OrderLineItemModel>();

        public OrderLineItemsWindow(EvlaVia.Configuration.Entities.ShipRequest shipRequest)
        {
            this.InitializeComponent();
            this.shipRequest = shipRequest;
            txtOrderNumber.Text = shipRequest.ParentOrder.OrderId;
            LoadData();
        }

        private void LoadData()
        {
            LineItems = new System.Collections.ObjectModel.ObservableCollection<EvlaVia.Configuration.Models.OrderLineItemModel>();
            foreach (var order in shipRequest.Orders)
            {
                foreach (var item in order.OrderDetails)
                {
                    // Lines with no OrderRel entity keep empty strings, so several such lines
                    // compare equal to each other in the OK validation.
                    string warehouseCode = "";
                    string shipTo = "";
                    string ShipViaCode = "";
                    // Only the first entity named "OrderRel" is read.
                    var orderRel = item.ERPEntities.FirstOrDefault(p => p.EntityName == "OrderRel")?.EntityObject;
                    if (orderRel != null)
                    {
                        warehouseCode = (string)EvlaVia.Helpers.Library.SLLib.GetDynamicFieldValue(orderRel, "WarehouseCode");
                        shipTo = (string)EvlaVia.Helpers.Library.SLLib.GetDynamicFieldValue(orderRel, "ShipToNum");
                        ShipViaCode = (string)EvlaVia.Helpers.Library.SLLib.GetDynamicFieldValue(orderRel, "ShipViaCode");
                    }
                    // Written back so btnOK_Click can match each grid row to its detail:
                    // ItemCustom1 carries the ship-via code and ItemCustom2 carries the ship-to
                    // number.
                    item.Warehouse = warehouseCode;
                    item.ItemCustom1 = ShipViaCode;
                    item.ItemCustom2 = shipTo;
                    LineItems.Add(new EvlaVia.Configuration.Models.OrderLineItemModel()
                    {
                        Id = item.Id,
                        LineNumber = item.LineNumber,
                        PartNumber = item.PartNumber,
                        PartDesc = item.PartDesc,
                        Warehouse = warehouseCode,
                        ShipTo = shipTo,
                        ShipViaCode = ShipViaCode,
                    });
                }
            }
            dgLineItems.ItemsSource = LineItems;
        }

        private void imgClose_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // BooleanFlag holds each row's tick state.
            if (LineItems.Count(p => p.BooleanFlag) == 0)
            {
                EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Please select at least one line item to Ship.", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                return;
            }
            #region validate all lines have same values of WareHouseCode, ShipToNum and ShipViaCode.
            // With one ticked row there is nothing to compare. For example, ticked rows (W1, S1,
            // V1) and (W1, S2, V1) are rejected because the ship-to differs.
            if (LineItems.Count(p => p.BooleanFlag) > 1)
            {
                var tupleList = new List<Tuple<string, string, string>>();
                foreach (var item in LineItems.Where(p => p.BooleanFlag).ToList())
                {
                    tupleList.Add(Tuple.Create(item.Warehouse, item.ShipTo, item.ShipViaCode));
                }
                var dynamicFields1 = tupleList.First().Item1;
                var dynamicFields2 = tupleList.First().Item2;
                var dynamicFields3 = tupleList.First().Item3;
                bool allLinesAreEqual1 = tupleList.All(x => x.Item1 == dynamicFields1);
                bool allLinesAreEqual2 = tupleList.All(x => x.Item2 == dynamicFields2);
                bool allLinesAreEqual3 = tupleList.All(x => x.Item3 == dynamicFields3);
                if (!allLinesAreEqual1 || !allLinesAreEqual2 || !allLinesAreEqual3)
                {
                    EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("All lines must have same WareHouseCode, ShipToNum and ShipViaCode.", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Stop);
                    return;
                }
            }
            #endregion

            // Each unticked row is matched on line number, part, description and the three
            // written-back fields. Only the first matching detail is removed, and the break stops
            // the search after it, so one row removes at most one detail across all orders.
            foreach (var lineItem in LineItems.Where(p => !p.BooleanFlag).ToList())
            {
                foreach (var order in shipRequest.Orders)
                {
                    var orderDetail = order.OrderDetails.FirstOrDefault(p => p.LineNumber == lineItem.LineNumber && p.PartNumber == lineItem.PartNumber && p.PartDesc == lineItem.PartDesc && p.Warehouse == lineItem.Warehouse && p.ItemCustom1 == lineItem.ShipViaCode && p.ItemCustom2 == lineItem.ShipTo);
                    if (orderDetail != null)
                    {
                        order.OrderDetails.Remove(orderDetail);
                        break;
                    }
                }
            }
            // The checks above ensure at least one row is ticked, so FirstOrDefault returns a row
            // here. When more than one row is ticked, they all share this ship-via code.
            shipRequest.ParentOrder.ShipViaCode = LineItems.Where(p => p.BooleanFlag).FirstOrDefault().ShipViaCode;
            DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Event Handler for CheckedChanged of Grid Header CheckBox.
        /// </summary>
        private void CheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkBox = sender as System.Windows.Controls.CheckBox;
            foreach (var Item in LineItems)
            {
                // The header box sets every row to its own state, ticked or unticked; Refresh
                // makes the grid re-read the rows so their boxes show the new flag.
                Item.BooleanFlag = checkBox.IsChecked.Value;
            }
            dgLineItems.Items.Refresh();
        }

        /// <summary>
        /// Event Handler for CheckedChanged of Selected Checkbox.
        /// </summary>
        private void chkSelect_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkBox = sender as System.Windows.Controls.CheckBox;
            // Each row checkbox's DataContext is the OrderLineItemModel bound to that row.
            EvlaVia.Configuration.Models.OrderLineItemModel currentItem = (sender as System.Windows.Controls.CheckBox).DataContext as EvlaVia.Configuration.Models.OrderLineItemModel;
            currentItem.BooleanFlag = checkBox.IsChecked.Value;
        }

        private void OnDragMoveWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Moves the window with the mouse while the button is held down.
            this.DragMove();
        }
    }
}

#pragma warning restore 1591
