using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models.Licensing
{
    public class LicenseConfig
    {
        public string SerialKey { get; set; }
        public bool IsTestSerialKey { get; set; }
        public bool? IsTrial { get; set; }
        public byte Product { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public DateTime? OfflineExpirationDate { get; set; }

        public int CustomerId { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string ContactName { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string CountryName { get; set; }
        public long? CustomerSiteId { get; set; }
        public int? NumberOfSites { get; set; }
        public int? NumberOfPCs { get; set; }

        public string ERPName { get; set; }
        public string IntegrationMode { get; set; }
        public bool IsEndOfDay { get; set; }
        public string EvlaViaCentralType { get; set; }
        public string EvlaViaCentralEndpoint { get; set; }
        public string SubDomain { get; set; }
        public string ConfigPassword { get; set; }
        public string UtilityPassword { get; set; }

        public bool? HasUPS { get; set; }
        public bool? HasFedEx { get; set; }
        public bool? HasDHL { get; set; }
        public bool? HasUSPStampDotCom { get; set; }
        public bool? HasPurolator_U { get; set; }
        public bool? HasBanyan { get; set; }
        public bool? HasFreightPOP { get; set; }
        public bool? HasFreightPOParcel { get; set; }
        public bool? HasSwanLeapParcel { get; set; }
        public bool? HasSpeeDee { get; set; }

        public CustomerPC CustomerPC { get; set; } = new CustomerPC();
        public List<CustomerPC> CustomerPCList { get; set; } = new List<CustomerPC>();
        public List<CustomerSite> CustomerSites { get; set; } = new List<CustomerSite>();
        public List<CustomerCompany> CustomerCompanies { get; set; } = new List<CustomerCompany>();
        public List<CustomerGroupModel> CustomerGroups { get; set; } = new List<CustomerGroupModel>();
        public CustomerSetting CustomerSetting { get; set; } = new CustomerSetting();
        public List<EvlaViaDataSource> EvlaViaDataSources { get; set; } = new List<EvlaViaDataSource>();
        public EvlaViaDataSource SLCDataSource { get; set; }
    }
}
