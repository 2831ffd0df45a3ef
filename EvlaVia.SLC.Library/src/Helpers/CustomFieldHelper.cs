/*
 * Finds the first custom field entry whose table and field names match and evaluates its stored
 * formula against the ship request and result. It returns an empty string when the list is null or
 * empty or nothing matches.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.SLC.Library.Helpers
{
    internal static class CustomFieldHelper
    {
        internal static string GetCustomFieldValue(string tableName, string fieldName, ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            string result = string.Empty;
            if (lstEODCustomField == null)
                return result;
            if (lstEODCustomField.Count < 1)
                return result;
            // Matching is exact string equality on both names, and with duplicates the first entry
            // in list order wins.
            var eodCustomField = lstEODCustomField.FirstOrDefault(p => p.TableName == tableName && p.FieldName == fieldName);
            if (eodCustomField == null)
                return result;

            result = FormulaHelper.GetStringResult(eodCustomField.FieldValue, shipRequest, shipResult);
            return result;
        }
    }
}
