/*
 * Looks up US state rows by zip code, state code or state name, limited to the rows that belong to
 * the current license's configuration scope. Each method builds the same filter: the ConfigMode
 * string on the licensed PC picks whether rows are matched by PC id, site id, company id or group
 * id. If ConfigMode matches none of these four names, no scope filter is applied and the search
 * covers every row. The final match then runs on the filtered query, returning the first hit or
 * null.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.SQLite;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;

namespace EvlaVia.Configuration.Repository
{
    internal class StateRepository
    {
        /// <summary>
        /// Finds the state whose zip range contains the given code, after applying the scope filter
        /// below.
        /// </summary>
        internal USState GetByZipCode(int zipCode)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                // Select(item => item) turns the set into a query that the scope branches can
                // narrow by reassigning it.
                var query = Context.USStates.Select(item => item);
                // ConfigMode is kept as a string, so each branch compares against the enum name
                // produced by ToString.
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);                    
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);                    
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);                    
                }
                // Both range bounds are inclusive: for a row covering 100 to 199, zip codes 100,
                // 150 and 199 all match, while 200 does not; if ranges overlap, the first row
                // returned wins.
                return query.FirstOrDefault(p => zipCode >= p.ZipStarts && zipCode <= p.ZipEnds);
            }
        }

        /// <summary>
        /// Finds a state by exact StateCode within the same license scope, returning null when
        /// nothing matches.
        /// </summary>
        internal USState GetByStateCode(string stateCode)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = Context.USStates.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                // The comparison is exact, so the case of stateCode must match the stored code.
                return query.FirstOrDefault(p => p.StateCode == stateCode);
            }
        }


        /// <summary>
        /// Finds a state by name within the license scope, comparing against the stored name in
        /// upper case.
        /// </summary>
        internal USState GetByStateName(string stateName)
        {
            using (EvlaViaDBContext Context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                var query = Context.USStates.Select(item => item);
                if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                {
                    query = query.Where(p => p.PCId == Config.License.CustomerPC.Id);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Site.ToString())
                {
                    query = query.Where(p => p.SiteId == Config.License.CustomerPC.CustomerSiteId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Company.ToString())
                {
                    query = query.Where(p => p.CompanyId == Config.License.CompanyId);
                }
                else if (Config.License.CustomerPC.ConfigMode == ConfigMode.Group.ToString())
                {
                    query = query.Where(p => p.GroupId == Config.License.CustomerPC.GroupId);
                }
                // Only the stored name is upper-cased, so stateName must already be upper case to
                // match; a mixed-case argument such as a capitalised name finds nothing.
                return query.FirstOrDefault(p => p.StateName.ToUpper() == stateName);
            }
        }
    }
}
