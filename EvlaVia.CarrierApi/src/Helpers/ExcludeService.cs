/*
 * Collects carrier services to exclude and hands them back through Result. Reading Result copies
 * the pending list and then clears it, so each read drains the collection. A second read returns
 * an empty list until Add is called again.
 */
using EvlaVia.CarrierApi.Helpers;
using EvlaVia.CarrierApi.Models;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.CarrierApi.Helpers
{
    public class ExcludeService
    {
        List<ServiceModel> ExcludedServices = new List<ServiceModel>();
        public void Add(string carrierName, string serviceCode, string serviceName = "")
        {
            var model = new ServiceModel { CarrierName = carrierName, ServiceCode = serviceCode, ServiceName = serviceName };
            ExcludedServices.Add(model);
        }
        public List<ServiceModel> Result
        {
            get
            {
                var list = ExcludedServices.ToList();
                // Clearing happens after the copy, so the returned list keeps the entries while
                // the stored one starts empty.
                Flush();
                return list;
            }
        }
        private void Flush()
        {
            ExcludedServices.Clear();
        }

    }
}
