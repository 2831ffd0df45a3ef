/*
 * Declares a WCF service contract whose single operation sends a pick ticket's line items.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace EvlaViaDynaChangeRules.Models
{
    [ServiceContract]
    public interface IDynaChangeService
    {
        [OperationContract]
        void Send(string pickTicketNumber, List<P21LineItem> lstLineItem);
    }
}
