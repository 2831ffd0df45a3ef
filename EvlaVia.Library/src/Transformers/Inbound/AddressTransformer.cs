using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Expressions;

namespace EvlaVia.Library.Transformers.Inbound
{
    /// <summary>
    /// Fills the ship-from address of a ship request from the site's primary From Address (the requests that bring their own,
    /// EDI, packing program and DataScope, keep it), and the ship-to from the ERP's ship-to settings, each a formula over the
    /// loaded order; a blank setting keeps what the order loading put there. The ship-to's country is then resolved.
    /// </summary>
    public class AddressTransformer
    {
        public void PopulateShipFromShipTo(ShipRequest shipRequest)
        {
            if (!shipRequest.IsEdiShipment && !shipRequest.IsPackingProgramShipment && !shipRequest.IsDataScopeShipment)
            {
                PopulateShipFrom(shipRequest);
            }
            var settings = Config.ERP.OrderOptions.GeneralSetup.ShipTo;
            shipRequest.ShipTo = shipRequest.ShipTo ?? new ShipTo();
            ShipTo shipTo = shipRequest.ShipTo;
            shipTo.Company = GetValue(settings.Company, shipRequest, shipTo.Company);
            shipTo.Attention = GetValue(settings.Contact, shipRequest, shipTo.Attention);
            shipTo.Address1 = GetValue(settings.Address1, shipRequest, shipTo.Address1);
            shipTo.Address2 = GetValue(settings.Address2, shipRequest, shipTo.Address2);
            shipTo.City = GetValue(settings.City, shipRequest, shipTo.City);
            shipTo.StateProvinceCounty = GetValue(settings.State, shipRequest, shipTo.StateProvinceCounty);
            shipTo.PostalCode = GetValue(settings.PostalCode, shipRequest, shipTo.PostalCode);
            shipTo.CountryName = GetValue(settings.Country, shipRequest, shipTo.CountryName);
            shipTo.Telephone = GetValue(settings.PhoneExt, shipRequest, shipTo.Telephone);
            shipRequest.CountryCode = new CountryCodeRepository().GetByERPCountry(shipTo.CountryName);
            PopulateShipToCountry(shipRequest);
        }

        /// <summary>
        /// Puts the request's country (found from the ship-to's ERP country as mapped on the Table Maintenance page, else its ISO
        /// code or name; or picked in the ship-to country window) on the ship-to. The request is international when the ship-to's
        /// and the ship-from's ISO codes are both known and differ; one that came marked international stays so.
        /// </summary>
        public void PopulateShipToCountry(ShipRequest shipRequest)
        {
            if (shipRequest.CountryCode != null)
            {
                shipRequest.ShipTo.CountryName = shipRequest.CountryCode.CountryName;
                shipRequest.ShipTo.CountryCodeIso = shipRequest.CountryCode.CountryCodeISO;
            }
            string toIso = shipRequest.ShipTo.CountryCodeIso, fromIso = shipRequest.ShipFrom?.CountryCodeIso;
            shipRequest.IsInternational |= !string.IsNullOrEmpty(toIso) && !string.IsNullOrEmpty(fromIso) && toIso != fromIso;
        }

        private static void PopulateShipFrom(ShipRequest shipRequest)
        {
            FromAddress fromAddress = new FromAddressRepository().GetPrimaryAddress();
            if (fromAddress == null)
            {
                return;
            }
            shipRequest.ShipFrom = shipRequest.ShipFrom ?? new SLShipFrom();
            SLShipFrom shipFrom = shipRequest.ShipFrom;
            shipFrom.Company = fromAddress.CompanyName;
            shipFrom.Attention = fromAddress.Contact;
            shipFrom.Address1 = fromAddress.Address1;
            shipFrom.Address2 = fromAddress.Address2;
            shipFrom.City = fromAddress.City;
            shipFrom.StateProvinceCounty = fromAddress.State;
            shipFrom.PostalCode = fromAddress.PostalCode;
            shipFrom.CountryName = fromAddress.CountryName;
            shipFrom.CountryCodeIso = new CountryCodeRepository().GetByERPCountry(fromAddress.CountryName)?.CountryCodeISO;
            shipFrom.Telephone = fromAddress.Phone;
            shipFrom.Ext = fromAddress.Ext;
            shipFrom.Email = fromAddress.Email;
            shipFrom.TaxIdNumber = fromAddress.TaxId;
        }

        /// <summary>A setting's formula evaluated over the request; a blank setting keeps the current value.</summary>
        internal static string GetValue(string rule, ShipRequest shipRequest, string currentValue)
        {
            if (string.IsNullOrWhiteSpace(rule))
            {
                return currentValue;
            }
            return FormulaHelper.GetStringResult(rule, shipRequest);
        }
    }
}
