/*
 * Static Syteline helpers for bill-of-lading numbering, EDI eligibility, the site reference and
 * the choice of version-specific attribute types. BOL numbers and EDI flags come from Dapper
 * repositories created on each call. The site reference is read from the primary ERP connection,
 * and SetSiteRef passes it to setsitesp on the given connection.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Syteline.Library.Attributes;
using EvlaVia.Syteline.Library.Repository;
using System;
using System.Data.SqlClient;

namespace EvlaVia.Syteline.Library.Helpers
{
    public static class SytelineHelper
    {
        public static string GetBolNumber(string carrier)
        {
            BolRepositoryDapper bolRepository = new BolRepositoryDapper();
            if (!string.IsNullOrWhiteSpace(carrier))
            {
                // Only the first character of the carrier, uppercased, becomes the prefix, and a
                // blank carrier uses "U".
                carrier = carrier.Substring(0, 1).ToUpper();
            }
            else
            {
                carrier = "U";
            }

            string bolNumber = carrier + "001234";
            long maxBOLNumber = Convert.ToInt64(bolRepository.GetMaxBolNumber());
            // When the stored maximum is above zero, the next number follows it: carrier "fedex"
            // with a maximum of 5000 gives "F5001". Otherwise the fixed default suffix is kept.
            if (maxBOLNumber > 0)
            {
                maxBOLNumber += 1;
                bolNumber = carrier + maxBOLNumber.ToString();
            }

            return bolNumber;
        }

        public static bool IsEDIQualified(string orderId)
        {
            bool isQualified = false;
            EdiRepositoryDapper ediRepository = new EdiRepositoryDapper();
            // Only a Gen_Asn value of exactly 1 qualifies the order.
            if (ediRepository.GetGen_Asn(orderId) == 1) { isQualified = true; }
            return isQualified;
        }

        public static string GetSiteRef()
        {
            return new ERPDataSourceRepository().GetPrimaryConnection().ERPCompany;
        }

        public static void SetSiteRef(SqlConnection connection)
        {
            string siteRef = SytelineHelper.GetSiteRef();
            var cmd = new SqlCommand("declare @siteref sitetype,@infobar infobartype; select @siteref= @siteRefValue; exec setsitesp @siteref,@infobar;", connection);
            // A null site reference is sent as an empty string.
            cmd.Parameters.AddWithValue("@siteRefValue", (object)siteRef ?? string.Empty);
            // The method opens the connection itself, so the caller must pass it closed, and it is
            // left open afterwards.
            connection.Open();
            cmd.ExecuteNonQuery();
        }

        internal static Type GetSytelineTableVersion()
        {
            // Any configured version other than Nine falls back to the version eight attribute.
            return ((SytelineVersions)Config.ERP.Syteline.Version == SytelineVersions.Nine) ? typeof(VersionNineTableAttribute) : typeof(VersionEightTableAttribute);
        }

        internal static Type GetSytelineColumnVersion()
        {
            return ((SytelineVersions)Config.ERP.Syteline.Version == SytelineVersions.Nine) ? typeof(VersionNineColumnAttribute) : typeof(VersionEightColumnAttribute);
        }
    }
}
