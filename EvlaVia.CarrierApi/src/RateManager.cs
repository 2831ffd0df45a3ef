/*
 * Builds carrier API address and parcel models from the configuration-side ship-from, ship-to and
 * parcel objects. It asks each registered provider for rates and logs every provider's rates as
 * indented JSON before returning them. Providers are queried in list order with one response each,
 * so the result list lines up with ApiProviders. An empty provider list yields an empty result.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.FedEx;
using EvlaVia.CarrierApi.UPS;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.Configuration.Entities;
using System.Collections.Generic;
using Newtonsoft.Json;
namespace EvlaVia.CarrierApi
{
    public class RateManager
    {
        public List<ApiProviderAbstract> ApiProviders { get; set; }
        protected LogHelper logHelper = new LogHelper();
        public RateManager()
        {
            ApiProviders = new List<ApiProviderAbstract>();
        }
        /// <summary>
        /// Only the assigned fields are copied, and IsResidential is carried over for the
        /// destination alone. A null boxes list throws in the foreach below. An empty one sends an
        /// empty parcel list to every provider.
        /// </summary>
        public List<RateResponseModel> GetRatesNew(SLShipFrom ShipFrom, ShipTo ShipTo, List<Parcel> boxes, string service = null)
        {
            ShipFromModel shipFrom = new ShipFromModel();
            ShipToModel shipTo = new ShipToModel();
            List<ParcelModel> boxesModel = new List<ParcelModel>();
            shipFrom.Address1 = ShipFrom.Address1;
            shipFrom.City = ShipFrom.City;
            shipFrom.StateProvinceCounty = ShipFrom.StateProvinceCounty;
            shipFrom.PostalCode = ShipFrom.PostalCode;
            shipFrom.CountryCodeIso = ShipFrom.CountryCodeIso;
            shipFrom.Telephone = ShipFrom.Telephone;
            shipFrom.Company = ShipFrom.Company;
            shipFrom.Attention = ShipFrom.Attention;
            shipTo.Address1 = ShipTo.Address1;
            shipTo.City = ShipTo.City;
            shipTo.StateProvinceCounty = ShipTo.StateProvinceCounty;
            shipTo.PostalCode = ShipTo.PostalCode;
            shipTo.CountryCodeIso = ShipTo.CountryCodeIso;
            shipTo.Telephone = ShipTo.Telephone;
            shipTo.Company = ShipTo.Company;
            shipTo.Attention = ShipTo.Attention;
            shipTo.IsResidential = ShipTo.IsResidential;
            foreach (var item in boxes)
            {
                ParcelModel parcel = new ParcelModel();
                 
                parcel.ParActualWeight = item.ParActualWeight;
                parcel.Length = item.Length;
                parcel.Width = item.Width;
                parcel.Height = item.Height;                
                boxesModel.Add(parcel);
            }
            List<RateResponseModel> responseList = new List<RateResponseModel>();
            
            foreach (var item in ApiProviders)
            {
                RateResponseModel response = new RateResponseModel();
                // Every provider receives the same shipFrom, shipTo and parcel list instances
                // along with the unchanged service filter, so a provider that alters them affects
                // later providers.
                response = item.GetRates(shipFrom, shipTo, boxesModel, service);
                responseList.Add(response);
            }

            // The log gets this header line followed by one JSON block per provider response.
            logHelper.LogCarrierApiServices("---------Rate APIs Services Data----------------");
            foreach (var item in responseList)
            {
                // Only the Rates member of each response is serialized, so other response data
                // never reaches this log.
                string jsonResult = JsonConvert.SerializeObject(item.Rates, Formatting.Indented);
                logHelper.LogCarrierApiServices(jsonResult);
            }              
                               
            return responseList;
        }
        public void GetTimeInTransit()
        {

        }
        public void ValidateAddress()
        {

        }
 
    }
}
