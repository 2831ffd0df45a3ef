using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.Models
{
    /// <summary>
    /// The table-maintenance page's data: the countries, the ERP's aliases of one country (-1: of all) and the
    /// currencies with their ERP names.
    /// </summary>
    public class CountryCodeViewModel
    {
        public List<CountryCode> CountryCodes { get; set; }
        public ObservableCollection<ERPCountryCodeModel> ERPCountryCodes { get; set; }
        public ObservableCollection<ERPCurrencyModel> Currency { get; set; }

        public CountryCodeViewModel(long countryCodeId)
        {
            CountryCodes = new CountryCodeRepository().GetAll();
            ERPCountryCodes = new ObservableCollection<ERPCountryCodeModel>(new ERPCountryCodeRepository().GetByCountryCodeId(countryCodeId).Select(p => new ERPCountryCodeModel
            {
                Id = p.Id,
                CountryCode_Id = p.CountryCode_Id,
                ERPCountryName = p.ERPCountryName,
                IsEvlavia = p.IsEvlavia
            }));
            Currency = new ObservableCollection<ERPCurrencyModel>(new CurrencyRepository().GetAll().Select(p => new ERPCurrencyModel
            {
                Id = p.Id,
                ISOCurrency = p.ISOCurrency,
                ERPCurrency = p.ERPCurrency
            }));
        }
    }
}
