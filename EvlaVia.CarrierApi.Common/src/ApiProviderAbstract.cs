/*
 * Declares the abstract rate lookup a carrier provider overrides: origin, destination and box list
 * in, with an optional service filter, returning a RateResponseModel.
 */
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Common
{
    public abstract class ApiProviderAbstract
    {
        public abstract RateResponseModel GetRates(ShipFromModel FromAddress,
                                                        ShipToModel ToAddress,
                                                        List<ParcelModel> Boxes,
                                                        string Service = null);

    }
}
