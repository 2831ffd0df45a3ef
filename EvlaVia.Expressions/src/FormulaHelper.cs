/*
 * Turns formula results from FormulaInvoker into the shapes callers need: trimmed and
 * length-limited strings, raw dynamic values, booleans or nullable doubles. Blank input and
 * unparseable output map to empty, false or null rather than throwing.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using System;
using EvlaVia.Expressions.Compilation;

namespace EvlaVia.Expressions
{
    public static class FormulaHelper
    {
        /// <summary>
        /// One invoker is shared by every call; it has no fields, so concurrent calls share no
        /// state through it.
        /// </summary>
        static FormulaInvoker formulaInvoker = new FormulaInvoker();

        public static string GetStringResult(string fieldValue, ShipRequest shipRequest = null, ShipResult shipResult = null, int? maxLength = null, bool isTrimDoubleQuotes = true, ActionFormulaType? type = null, bool isConvertToUpper = false, bool alwaysUseTextBlob = false)
        {
            if (string.IsNullOrWhiteSpace(fieldValue)) return string.Empty;

            string result = Convert.ToString(formulaInvoker.Invoke(fieldValue, shipRequest, shipResult, type)) ?? "";

            //A text blob (such as HTML content) is kept whole, as the formula returned it
            if (alwaysUseTextBlob) return result;

            // Steps run in order: upper-case, quotes to apostrophes, cut to maxLength, then trim
            // trailing whitespace. With maxLength 5, `ab "cd" e` becomes `ab 'cd' e` and then `ab
            // 'c`. A cut that ends in a space is trimmed further, so the result can be shorter
            // than maxLength.
            if (isConvertToUpper)
            {
                result = result.ToUpper();
            }

            if (isTrimDoubleQuotes)
            {
                result = result.Replace("\"", "'");
            }

            //Gets only up to the maximum number of characters whats configured
            if (maxLength != null && !String.IsNullOrWhiteSpace(result) && result.Length > maxLength)
            {
                result = result.Substring(0, (int)maxLength);
            }

            return result.TrimEnd();
        }

        public static string GetFormulaResult(string fieldValue, ShipRequest shipRequest, ShipResult shipResult = null, bool isDoubleQuotes = false, ActionFormulaType? type = null)
        {
            if (string.IsNullOrWhiteSpace(fieldValue)) return string.Empty;

            // The dynamic result is converted to string at run time, so a formula returning a
            // non-string such as a number throws to the caller here instead of being formatted.
            string result = formulaInvoker.Invoke(fieldValue, shipRequest, shipResult, type);

            result = result ?? string.Empty;

            if (isDoubleQuotes) return result;
            else return result.Replace("\"", "'");
        }

        public static dynamic GetDynamicResult(string fieldValue, ShipRequest shipRequest, ShipResult shipResult)
        {
            if (string.IsNullOrWhiteSpace(fieldValue)) return null;
            // No formula type is passed, so a cancelled request yields null here; the boolean and
            // double helpers behave the same way.
            return formulaInvoker.Invoke(fieldValue, shipRequest, shipResult);
        }

        public static bool GetBooleanResult(string fieldValue, ShipRequest shipRequest, ShipResult shipResult = null)
        {
            bool returnValue = false;

            if (string.IsNullOrWhiteSpace(fieldValue)) return false;

            string result = Convert.ToString(formulaInvoker.Invoke(fieldValue, shipRequest, shipResult));
            if (string.IsNullOrWhiteSpace(result)) return false;

            // bool.TryParse accepts only "true" or "false" in any letter case, with surrounding
            // whitespace allowed; text such as "1" or "yes" gives false.
            if (!bool.TryParse(result, out returnValue)) return false;
            else
                return returnValue;

        }

        public static double? GetNullableDoubleResult(string fieldValue, ShipRequest shipRequest, ShipResult shipResult = null)
        {
            if (string.IsNullOrWhiteSpace(fieldValue)) return null;

            string result = Convert.ToString(formulaInvoker.Invoke(fieldValue, shipRequest, shipResult));
            if (string.IsNullOrWhiteSpace(result)) return null;
            double returnValue = 0.00;
            // Parsing uses the current culture, so the decimal separator follows it; text that
            // fails to parse gives null rather than zero.
            if (!double.TryParse(result, out returnValue)) return null;
            return returnValue;
        }
    }
}
