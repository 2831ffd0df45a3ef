/*
 * Holds fixed identifiers for the library, including a user name built from licensing data.
 */
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using System.Linq;

namespace EvlaVia.Prinetra.Library
{
    internal static class Constants
    {
        internal static string NotepadClassId { get { return "SLST"; } }

        internal static string EvlaViaUser
        {
            get
            {
                // For example, a first site named North and a licensed PC with AID 42 give
                // "SL-North-42". With no sites and no PC the result is just "SL".
                string evlaViaUser = "SL";

                var firstSite = Config.License.CustomerSites.FirstOrDefault();
                if (firstSite != null)
                {
                    evlaViaUser += "-" + firstSite.SiteName;
                }
                
                if(Config.License.CustomerPC != null)
                {
                    evlaViaUser = evlaViaUser + "-" + Config.License.CustomerPC.AID;
                }
                

                return evlaViaUser;
            }
        }
    }
}
