/*
 * Maps a numeric or letter service code to a FedEx service type name through one exact-match
 * string switch. Callers get an empty string, not an exception or null, when no case matches.
 */
using System.Linq.Expressions;

namespace EvlaVia.CarrierApi.Common.Helpers
{
    public class FedexHelper
    {
        public static string GetServiceType(string serviceCode)
        {
            // Starts empty so that any code outside the listed cases, including null, returns ""
            // after the switch.
            string service = "";
            // Matching is exact and case-sensitive: "3" gives FEDEX_2_DAY but "03" gives "", and
            // "01" gives PRIORITY_OVERNIGHT but "1" gives "".
            switch (serviceCode)
            {
                case "01":
                    service = "PRIORITY_OVERNIGHT";
                    break;                
                case "20":
                    service = "FEDEX_EXPRESS_SAVER";
                    break;
                case "3":
                    service = "FEDEX_2_DAY";
                    break;
                case "49":
                    service = "FEDEX_2_DAY_AM";
                    break;
                case "5":
                    service = "STANDARD_OVERNIGHT";
                    break;
                case "6":
                    service = "FIRST_OVERNIGHT";
                    break;
                case "70":
                    service = "FEDEX_1_DAY_FREIGHT";
                    break;
                case "80":
                    service = "FEDEX_2_DAY_FREIGHT";
                    break;
                case "83":
                    service = "FEDEX_3_DAY_FREIGHT";
                    break;
                case "90":
                    service = "GROUND_HOME_DELIVERY";
                    break;
                case "92":
                    service = "FEDEX_GROUND";
                    break;
                case "95":
                    service = "SMART_POST";
                    break;
                case "E1":
                    service = "FEDEX_PRIORITY_OVERNIGHT_EXTRA_HOURS";
                    break;
                case "E5":
                    service = "FEDEX_STANDARD_OVERNIGHT_EXTRA_HOURS";
                    break;
            }
            return service;
        }
    }
}
