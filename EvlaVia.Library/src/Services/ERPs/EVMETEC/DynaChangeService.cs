/*
 * Hosts a WCF endpoint on a local named pipe through which another process hands over a pick
 * ticket number and its line items. Send stores both on the shared PickTicketNotify instance,
 * which is where other code reads them. StartService must succeed before any call can arrive, and
 * StopService closes the host only for the Prinetra ERP.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaViaDynaChangeRules.Models;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace EvlaVia.Library.Services.ERPs.EVMETEC
{
    // Service class which implements the service contract
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class DynaChangeService : IDynaChangeService
    {
        /// <summary>
        /// Null until StartService opens a host, and set back to null when opening fails.
        /// </summary>
        private ServiceHost ascServiceHost = null;
        private string address = "net.pipe://localhost/DynaChange";
        public void Send(string pickTicketNumber, List<P21LineItem> lstLineItem)
        {
            PickTicketNotify.Instance.P21LineItemList = lstLineItem;
            PickTicketNotify.Instance.PickTicketNumber = pickTicketNumber;
        }

        public bool StartService()
        {
            try
            {
                // Create the ServiceHost.
                ascServiceHost = new ServiceHost(typeof(DynaChangeService));

                NetNamedPipeBinding nb = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
                // Add a Service endpoint
                ascServiceHost.AddServiceEndpoint(typeof(IDynaChangeService), nb, address);

                // Start the ServiceHost
                ascServiceHost.Open();


            }
            catch (Exception ex)
            {
                LogHelper.LogMessage($"{ex.ToString()}", "", System.Reflection.MethodInfo.GetCurrentMethod().Name);
                // Abort is used rather than Close because the host may be faulted or only partly
                // opened.
                ascServiceHost?.Abort();
                ascServiceHost = null;
                return false;
            }
            return true;
        }
        public void StopService()
        {
            // For any other ERP name the method returns at once and the host stays open.
            if (Config.License.ERPName != (ERPName.Prinetra).GetEnumDescription())
            {
                return;
            }

            if (ascServiceHost != null)
            {
                ascServiceHost.Close();
            }
        }
    }
}
