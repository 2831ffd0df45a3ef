/*
 * A Syteline workstation window that sets the order-number label from the licensed ERP name and
 * the Syteline mode, and loads orders into the shared ship request. In the Pick step of
 * pick-pack-ship mode, the entered number is a pick list ID that expands into one order ID per
 * reference number. Otherwise the entered text is loaded as a single order. The first order added
 * becomes the parent, and later ones are loaded against it.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pick;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;

namespace EvlaVia.UI.Windows.Workstation
{
    public class SytelineWorkstationWindow : BaseWorkstationWindow
    {
        #region private fields

        /// <summary>
        /// Created with the window and used only for the pick list lookups in AddParentOrder.
        /// </summary>
        PickRepositoryDapper pickRepositoryDapper = new PickRepositoryDapper();

        #endregion
        #region Constructor

        public SytelineWorkstationWindow()
        {
            InitializeWorkstationScreen();
        }

        #endregion

        #region Overriden

        protected override void InitializeWorkstationScreen()
        {
            // The licensed ERP name may be stored as the enum name or its description, so both
            // match; with any other name the heading is left unchanged.
            if (Config.License.ERPName == ERPName.Syteline.ToString() ||
                Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.Syteline))
            {
                lblOrderNumberHeading.Content = "Order Number";
                if (Config.ERP.Syteline.Mode == SytelineConfigMode.TRO)
                {
                    lblOrderNumberHeading.Content = "Transfer Order Number";
                }
                else if (Config.ERP.Syteline.Mode == SytelineConfigMode.SRO)
                {
                    lblOrderNumberHeading.Content = "Service Order Number";
                }
            }
            chkMultipleOrders.Content = "Multiple Orders";

            lblErpDBValue.Content = "Syteline Database Value";
            DisableControlsForPickPackShip();
        }

        /// <summary>
        /// Nothing Syteline-specific happens when the screen is activated.
        /// </summary>
        protected override void ActivateERPScreen()
        {
            
        }

        protected override bool AddParentOrder()
        {
            if (IsInvalidInput()) return false;
            string orderId = txtOrderNumber.Text.Trim();
            List<string> orderIdList = new List<string>();
            if(Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pick)
            {
                // Convert.ToInt32 throws if the entered text is not an integer.
                var ret = pickRepositoryDapper.GetPickListById(Convert.ToInt32(orderId));
                if (ret == null)
                {
                    LogHelper.LogMessage($"Pick List ID: {orderId} is not found.", "", "AddParentOrder");
                    EvlaViaMessageBox.Show($"Pick List ID: {orderId} is not found.", "EvlaVia Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                List<dynamic> refnums = new List<dynamic>();
                refnums = pickRepositoryDapper.GetAllRefNumsByPickListId(Convert.ToInt32(orderId));
                if(refnums == null)
                {
                    LogHelper.LogMessage($"No ref num found under Pick List Id: {orderId}", "", "AddParentOrder");
                    EvlaViaMessageBox.Show($"No ref num found under Pick List Id: {orderId}", "EvlaVia Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }

                // Each reference number becomes "ID-ref", e.g. pick list 42 with ref nums 1001 and
                // 1002 gives "42-1001" and "42-1002"; an empty list adds no orders and the method
                // still returns true.
                foreach(dynamic refNum in refnums)
                {
                    orderIdList.Add($"{orderId}-{refNum.ref_num}");
                }
            }
            else
            {
                orderIdList.Add(orderId);
            }
            foreach(string orderIdItem in orderIdList)
            {
                OrderManager orderManager = new OrderManager();
                Order parentOrder;
                // The first order is looked up on its own; later ones are passed the current
                // parent order.
                if (shipRequest.Orders.Count == 0)
                {
                    parentOrder = orderManager.GetOrderByOrderId(orderIdItem);
                }
                else
                {
                    parentOrder = orderManager.GetOrderByOrderId(orderIdItem, shipRequest.ParentOrder);
                }
                // Stops at the first order that fails to load and returns false.
                if (!orderManager.IsOrderLoaded) return false;// The order is not loaded successfully
                // Only an order added while the list is empty is marked as the parent.
                parentOrder.IsParent = shipRequest.Orders.Count == 0;

                shipRequest.Orders.Add(parentOrder);
            }
            return true;
        }
        

        #endregion
    }
}
