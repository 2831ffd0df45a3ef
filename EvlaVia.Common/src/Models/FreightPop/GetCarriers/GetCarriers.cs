/*
 * Shapes a get-carriers response: a code and message wrapping Data, which lists carriers, each
 * with its services. The constructors start Data and every list empty rather than null, so new
 * objects can be iterated at once.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FreightPop.GetCarriers
{
    public class Carrier
    {
        public Carrier()
        {
            Services = new List<Service>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string AccountNickName { get; set; }
        public string CarrierType { get; set; }
        public List<Service> Services { get; set; }
    }
    public class GetCarriersResponse
    {
        public GetCarriersResponse()
        {
            Data = new Data();
        }

        public Data Data { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class Data
    {
        public Data()
        {
            Carriers = new List<Carrier>();
        }

        public List<Carrier> Carriers { get; set; }
    }
}
