/*
 * Builds a shipment from XML shipment details that arrive through the Translution named-pipe
 * service. Initialize starts or stops the pipe service. It also adds or removes a handler on the
 * ShipmentDetailNotify singleton, so each property change there starts BeginTransaction with the
 * singleton's current details. BeginTransaction turns the root element into one parent order and
 * each child node into one parcel. It then marks the pipe service busy and hands the request to
 * the workstation window.
 */
using System.ComponentModel;
using System.Windows;
using System.Xml;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Library.Services.PackingIntegration;
using EvlaVia.Library.Services.Translution;
using EvlaVia.UI.Windows.Workstation;

namespace EvlaVia.UI.AppCode.Managers.Syspro
{
    class TranslutionManager
    {
        readonly TranslutionNamePipeService cadacusService = new TranslutionNamePipeService();
        private ShipRequest shipRequest;
        private SysproWorkstationWindow sysproWorkstationWindow = null;
        /// <summary>
        /// Kept so the exact delegate can be removed again later.
        /// </summary>
        private PropertyChangedEventHandler shipmentDetailChangedHandler;
        
        internal TranslutionManager(ShipRequest shipRequest,Window window )
        {
            this.shipRequest = shipRequest;
            this.sysproWorkstationWindow = window as SysproWorkstationWindow;
        }

        internal void Initialize(bool isEnabled)
        {
            if (isEnabled)
            {
                this.cadacusService.StartService();
                // Removing any earlier handler first stops a second Initialize(true) from
                // subscribing twice and shipping each detail twice.
                if (this.shipmentDetailChangedHandler != null)
                {
                    ShipmentDetailNotify.Instance.PropertyChanged -= this.shipmentDetailChangedHandler;
                }
                // The sender and event arguments are ignored; every property change re-reads the
                // singleton's current ShipmentDetails.
                this.shipmentDetailChangedHandler = (epc, opc) =>
                {
                    BeginTransaction(ShipmentDetailNotify.Instance.ShipmentDetails);
                };
                ShipmentDetailNotify.Instance.PropertyChanged += this.shipmentDetailChangedHandler;
            }
            else
            {
                if (this.shipmentDetailChangedHandler != null)
                {
                    ShipmentDetailNotify.Instance.PropertyChanged -= this.shipmentDetailChangedHandler;
                    this.shipmentDetailChangedHandler = null;
                }
                this.cadacusService.StopService();
            }
        }

        private void BeginTransaction(string shipmentDetails)
        {
            // Details that arrive while a shipment is running are dropped.
            if (this.sysproWorkstationWindow.IsTransactionInProgress)
            {
                return;
            }

            this.shipRequest = new ShipRequest();
            this.shipRequest.InitializeObjects();

            OrderManager orderManager = new OrderManager();

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while parsing.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(shipmentDetails);
            // The document's first child node is taken as the shipment element, and its ShipmentId
            // attribute serves as the order id.
            XmlNode xml = xmlDoc.ChildNodes[0]; 
            string orderId = xml.Attributes["ShipmentId"].Value;

            Order order = orderManager.GetOrderByOrderId(orderId);

            // An unknown order ends the request with no message.
            if (!orderManager.IsOrderLoaded)
            {
                return;
            }

            // The request holds only this order, so it is always the parent.
            order.IsParent = this.shipRequest.Orders.Count == 0;
            this.shipRequest.Orders.Add(order);

            // Every child node becomes a parcel: two child elements give two parcels. Unparsable
            // values leave the Parcel defaults in place.
            foreach (XmlNode rowBox in xml.ChildNodes)
            {
                Parcel parcel = new Parcel();

                double value;
                if (double.TryParse(rowBox.Attributes["ParcelWidth"].Value, out value))
                {
                    parcel.Width = value;
                }

                if (double.TryParse(rowBox.Attributes["ParcelHeight"].Value, out value))
                {
                    parcel.Height = value;
                }

                if (double.TryParse(rowBox.Attributes["ParcelLength"].Value, out value))
                {
                    parcel.Length = value;
                }

                if (double.TryParse(rowBox.Attributes["ParcelMass"].Value, out value))
                {
                    parcel.ParActualWeight = value;
                }

                this.shipRequest.Parcels.Add(parcel);
            }

            this.shipRequest.IsPackingProgramShipment = true;

            // Marks the pipe service as busy before shipping.
            this.SetServiceInProcess(true);

            this.sysproWorkstationWindow.txtOrderNumber.Text = this.shipRequest.ParentOrder.OrderId;
            this.sysproWorkstationWindow.txtBoxes.Text = this.shipRequest.Parcels.Count.ToString();

            this.sysproWorkstationWindow.EnabledDisabledControls(false);
            this.sysproWorkstationWindow.GainFocus();
            this.sysproWorkstationWindow.Ship(this.shipRequest);

        }

        public void SetServiceInProcess(bool isInProcess)
        {
            // IsInProcess is set through the type, so it is a static flag shared by every
            // BaseNamePipeService, not just this manager's service.
            BaseNamePipeService.IsInProcess = isInProcess;
        }
    }
}
