/*
 * Converts Canadian and US address values (postal or ZIP code, region name or abbreviation) into
 * province or state names and codes, and checks whether a value belongs to either country. The
 * `type` argument, compared against `addressType` names, picks the conversion path. Postal and ZIP
 * codes are first reduced to a region code by the private helpers, then looked up through two
 * static repositories shared by every call. Lookups that find nothing give an empty string or
 * false rather than null.
 */
using System;
using EvlaVia.Common.Models;
using EvlaVia.Helpers;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration.Repository;
using EvlaVia.Common.Enums;
namespace EvlaVia.Configuration
{
    public class CountryUtils
    {
        static ProvinceRepository provinceRepository = new ProvinceRepository();
        static StateRepository stateRepository = new StateRepository();
        public static string ToCanProvName(string value, string type)
        {
            var data = "";
            // A value that is already a full name is returned unchanged, without upper-casing.
            if (type == addressType.state_province.ToString()) { return value; }
            value = value.ToUpper();

            // If the type is zip but the value fails the Canada check, the upper-cased zip itself
            // is looked up as a province code below.
            if (type == addressType.zipCode.ToString() && CountryHelper.IsCanadaZip(value))
            {
                value = GetProvinceCode(value);
            }

            var pro = provinceRepository.GetByProvinceCode(value);
            if (pro != null)
            {
                data = pro.ProvinceName;
            }
            return data;
        }

        public static string ToCanProvAbbr(string value, string type)
        {
            var data = "";

            // Any type other than abbreviation, name or a matching zip falls through and returns
            // an empty string.
            if (type == addressType.state_provinceAbbr.ToString()) { return value; }
            value = value.ToUpper();

            if (type == addressType.state_province.ToString())
            {
                // The name is looked up upper-cased, so matching depends on how the repository
                // compares case.
                var pro = provinceRepository.GetByProvinceName(value);
                if (pro != null)
                {
                    data = pro.ProvinceCode;
                }
            }

            if (type == addressType.zipCode.ToString() && CountryHelper.IsCanadaZip(value))
            {
                data = GetProvinceCode(value);
            }
            return data;
        }

        /// <summary>
        /// Assumes the value has at least three characters when it starts with X. For example,
        /// "X0B1A0" gives prefix "X0B" and so "NU", and "X1A2B3" gives "NT". Any other value is
        /// resolved from its first character through the repository.
        /// </summary>
        private static string GetProvinceCode(string value)
        {
            var code = "";
            if (value.StartsWith("X"))
            {
                var codeFsa = value.Substring(0, 3);
                if (codeFsa == "X0A" || codeFsa == "X0B" || codeFsa == "X0C")
                {
                    code = "NU";
                }
                else { code = "NT"; }
            }
            else
            {
                value = value.Substring(0, 1);
                var state = provinceRepository.GetByZipInitial(value);
                if (state != null)
                {
                    code = state.ProvinceCode;
                }
            }
            return code;
        }

        public static string ToUSStateName(string value, string type)
        {
            var name = "";
            // Unlike the Canadian version, the value is not upper-cased before the zip check; only
            // the code lookup below uses upper case.
            if (type == addressType.state_province.ToString()) { return value; }
            if (type == addressType.zipCode.ToString() && CountryHelper.IsUSZip(value))
            {
                value = GetStateCode(value);
            }

            var state = stateRepository.GetByStateCode(value.ToUpper());
            if (state != null)
            {
                name = state.StateName;
            }

            return name;
        }
        public static string ToUSStateAbbr(string value, string type)
        {
            var code = "";

            if (type == addressType.state_provinceAbbr.ToString()) { return value; }
            value = value.ToUpper();

            if (type == addressType.state_province.ToString())
            {
                var state = stateRepository.GetByStateName(value);
                if (state != null)
                {
                    code = state.StateCode;
                }
            }
            if (type == addressType.zipCode.ToString() && CountryHelper.IsUSZip(value))
            {
                code = GetStateCode(value);
            }
            return code;
        }

        /// <summary>
        /// Keeps the first five characters and parses them as an integer, so "12345-6789" becomes
        /// 12345 for the lookup. A leading zero is lost in the parse, and non-numeric input yields
        /// an empty string.
        /// </summary>
        private static string GetStateCode(string value)
        {
            var code = "";
            if (value.Length > 5)
            {
                value = value.Substring(0, 5);
            }

            var zipCode = 0;
            if (int.TryParse(value, out zipCode))
            {
                var state = stateRepository.GetByZipCode(zipCode);
                if (state != null)
                {
                    code = state.StateCode;
                }
            }
            return code;
        }

        public static bool IsUSState(string value, string type)
        {
            var data = false;
            value = value.ToUpper();
            // Types other than abbreviation or name are all treated as ZIP input, whatever the
            // type string is.
            if (type == addressType.state_provinceAbbr.ToString())
            {
                var state = stateRepository.GetByStateCode(value);
                if (state != null) { data = true; }
            }
            else if (type == addressType.state_province.ToString())
            {
                var state = stateRepository.GetByStateName(value);
                if (state != null) { data = true; }
            }
            else if (CountryHelper.IsUSZip(value))
            {
                value = GetStateCode(value);
                if (value != "") { data = true; }
            }

            return data;
        }

        /// <summary>
        /// Mirrors IsUSState for provinces. A zip counts only if its prefix resolves to a non-empty
        /// province code.
        /// </summary>
        public static bool IsCanadaProv(string value, string type)
        {
            var data = false;
            value = value.ToUpper();
            if (type == addressType.state_provinceAbbr.ToString())
            {
                var pro = provinceRepository.GetByProvinceCode(value);
                if (pro != null) { data = true; }
            }
            else if (type == addressType.state_province.ToString())
            {
                var pro = provinceRepository.GetByProvinceName(value);
                if (pro != null) { data = true; }
            }
            else if (CountryHelper.IsCanadaZip(value))
            {
                value = GetProvinceCode(value);
                if (value != "") { data = true; }
            }

            return data;
        }
    }
}
