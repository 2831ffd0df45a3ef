/*
 * Stores the ship-from party of a shipment: company, up to four address lines, city, region,
 * postal code, country data, phone, airport and tax identifiers, email and attention, all linked
 * to its owning shipment record.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities.SLC
{
    public class SLShipFrom
    {
            public int Id { get; set; }

            //SLCShipmentInformation_Id es FK
            public long SLCShipmentInformation_Id { get; set; }

            /// <summary>
            /// Kept separately on this address record, and this class does not keep it in step with
            /// the parcel's TrackingNumber.
            /// </summary>
            public string TrackingNumber { get; set; }

            public string CustomerNumber { get; set; }

            /// <summary>
            /// Address fields are free text with no format or length checks here.
            /// </summary>
            public string Company { get; set; }

            public string Address1 { get; set; }

            public string Address2 { get; set; }

            public string Address3 { get; set; }

            public string Address4 { get; set; }

            public string City { get; set; }

            public string StateProvinceCounty { get; set; }

            public string PostalCode { get; set; }

            public string CountryName { get; set; }

            public string CountryCodeIso { get; set; }

            public string CountryCallingCode { get; set; }

            public string Telephone { get; set; }

            public string AirportCode { get; set; }

            public string TaxIdNumber { get; set; }

            public string Ext { get; set; }

            public string Email { get; set; }

            public string Attention { get; set; }

        //Mostrar las Relaciones
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
    }   
}
