/*
 * Static pass-throughs that answer continent questions about an ISO country code, creating a new
 * CountryCodeRepository on every call and returning its answer unchanged.
 */
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.Helpers
{
    public class CountryHelper
    {
        public static bool IsEuropeanContinent(string countryCodeIso)
        {
            CountryCodeRepository countryRepos = new CountryCodeRepository();
            return countryRepos.IsEuropeanContinent(countryCodeIso);
        }

        public static string GetContinent(string countryCodeIso)
        {
            CountryCodeRepository countryRepos = new CountryCodeRepository();
            return countryRepos.GetContinent(countryCodeIso);
        }
    }
}
