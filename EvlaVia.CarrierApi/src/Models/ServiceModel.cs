/*
 * Serializable record naming one carrier service by carrier, code and an optional display name.
 */
using System;

namespace EvlaVia.CarrierApi.Models
{
    [Serializable()]
    public class ServiceModel
    {
        public ServiceModel()
        { }

        public string CarrierName;
        public string ServiceCode;
        public string ServiceName = "";
    }
}
