/*
 * Looks up a Canadian province row by postal-code start, province code or upper-cased name, within
 * the scope picked by the licensed PC's ConfigMode. Each of the three lookups builds the same
 * scope filter, then takes the first row that matches, or null when none does. Every call opens
 * and disposes its own context, so the returned row is no longer tracked.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using System.Data.Entity;
using System.Linq;

namespace EvlaVia.Configuration.Repository
{
    internal class ProvinceRepository
    {
        internal CanadaProvince GetByZipInitial(string zipInit)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // If ConfigMode matches none of the four names, no scope filter is added and all
                // provinces are searched.
                var result = context.CanadaProvinces.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    result = result.Where(p => p.PCId == Config.License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    result = result.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    result = result.Where(p => p.CompanyId == Config.License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    result = result.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                // ZipStarts must equal the argument exactly, and no ordering is applied, so if
                // several rows in scope match, which one comes back is not fixed.
                return result.FirstOrDefault(p => p.ZipStarts == zipInit);
            }
        }

        internal CanadaProvince GetByProvinceCode(string provinceCode)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var result = context.CanadaProvinces.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    result = result.Where(p => p.PCId == Config.License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    result = result.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    result = result.Where(p => p.CompanyId == Config.License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    result = result.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                // The province code is compared as passed, and null is returned when no row in
                // scope has it.
                return result.FirstOrDefault(p => p.ProvinceCode == provinceCode);
            }
        }

        internal CanadaProvince GetByProvinceName(string provinceName)
        {
            using (EvlaViaDBContext context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var result = context.CanadaProvinces.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    result = result.Where(p => p.PCId == Config.License.CustomerPC.Id);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                    result = result.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                    result = result.Where(p => p.CompanyId == Config.License.CompanyId);
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                    result = result.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                // Only the stored name is upper-cased and the argument is compared as given, so
                // for a stored name of Quebec the converted value it is compared against is
                // QUEBEC.
                return result.FirstOrDefault(p => p.ProvinceName.ToUpper() == provinceName);
            }
        }
    }
}
