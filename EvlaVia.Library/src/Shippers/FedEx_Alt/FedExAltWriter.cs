/*
 * Builds a single-line shipment record for a FedEx print file from a ShipRequest and writes it to
 * disk. Process holds an instance-wide write lock while it creates or overwrites the target file
 * and writes the record, which PrepareFileContents assembles. The record is a chain of
 * number,"value" pairs in a fixed order, opening with field 0 and closing with field 99.
 * GetFieldData formats each pair and drops empty values. ConvertBoolean maps T/F style flags to
 * Y/N, and FormatDate rewrites dashed ISO dates. Per-parcel and per-goods-line fields get a "-n"
 * suffix taken from the item's position in its list.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Threading;

namespace EvlaVia.Library.Shippers.FedEx_Alt
{
    internal class FedExAltWriter
    {
        private readonly string tcpIP;
        private readonly int tcpPort;
        /// <summary>
        /// Per-instance lock, so concurrent Process calls on the same writer take turns writing;
        /// separate FedExAltWriter instances do not block each other.
        /// </summary>
        private ReaderWriterLockSlim locker = new ReaderWriterLockSlim();

        internal FedExAltWriter()
        {

        }

        internal FedExAltWriter(string tcpIP, int tcpPort)
        {
            this.tcpIP = tcpIP;
            this.tcpPort = tcpPort;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file at filePath, so each call leaves exactly one
        /// record in the file. FileShare.ReadWrite lets other processes open the file while it is
        /// being written.
        /// </summary>
        internal void Process(ShipRequest shipRequest, string filePath)
        {
            try
            {
                // The lock is released in the finally block, so an exception from file creation or
                // from PrepareFileContents still frees it for the next caller.
                locker.EnterWriteLock();
                //write FedEx print file to folder
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter file = new StreamWriter(fs))
                    {
                        // WriteLine adds a line terminator after the record, so the file holds the
                        // record followed by one newline.
                        file.WriteLine(PrepareFileContents(shipRequest));
                        file.Close();
                    }
                    fs.Close();
                }
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Pairs are appended directly with no separator between them, e.g.
        /// 0,"020"1,"ORD1"4,"Acme". Any field whose value is null or whitespace disappears
        /// entirely, so the same number can be present in one record and absent in another.
        /// Per-parcel numbers such as 2461-2 are always derived from list position, not from any
        /// parcel Id.
        /// </summary>
        public string PrepareFileContents(ShipRequest shipRequest)
        {
            //Header Data
            string returnData = "0,\"020\"";
            returnData += GetFieldData("1", shipRequest.ParentOrder.OrderId, maxLength: 30);

            //ShipFrom Data
            returnData += GetFieldData("4", shipRequest.ShipFrom.Company, maxLength: 35);
            returnData += GetFieldData("5", shipRequest.ShipFrom.Address1, maxLength: 35);
            returnData += GetFieldData("6", shipRequest.ShipFrom.Address2, maxLength: 35);
            returnData += GetFieldData("7", shipRequest.ShipFrom.City, maxLength: 35);
            // With maxLength 2 a state value longer than two characters is cut, e.g. "Texas"
            // becomes "Te"; the code expects codes rather than names here.
            returnData += GetFieldData("8", shipRequest.ShipFrom.StateProvinceCounty, maxLength: 2);
            returnData += GetFieldData("9", shipRequest.ShipFrom.PostalCode, maxLength: 10);
            returnData += GetFieldData("32", shipRequest.ShipFrom.Attention, maxLength: 35);
            returnData += GetFieldData("117", shipRequest.ShipFrom.CountryCodeIso, maxLength: 2);
            returnData += GetFieldData("183", shipRequest.ShipFrom.Telephone, maxLength: 15);
            // The second ASN email and its exception flag are written in the ship-from block,
            // while the first pair is written with the ship-to fields below.
            returnData += GetFieldData("1201", shipRequest.ASN.EmailAddress2, maxLength: 60);
            returnData += GetFieldData("1961", ConvertBoolean(shipRequest.ASN.IsExceptionNotify2Str), maxLength: 1);
            
            //ShipTo Data
            returnData += GetFieldData("11", shipRequest.ShipTo.Company, maxLength: 35);
            returnData += GetFieldData("12", shipRequest.ShipTo.Attention, maxLength: 35);
            returnData += GetFieldData("13", shipRequest.ShipTo.Address1, maxLength: 35);
            returnData += GetFieldData("14", shipRequest.ShipTo.Address2, maxLength: 35);
            returnData += GetFieldData("15", shipRequest.ShipTo.City, maxLength: 35);
            returnData += GetFieldData("16", shipRequest.ShipTo.StateProvinceCounty, maxLength: 2);
            returnData += GetFieldData("17", shipRequest.ShipTo.PostalCode, maxLength: 10);
            returnData += GetFieldData("18", shipRequest.ShipTo.Telephone, maxLength: 15);
            returnData += GetFieldData("50", shipRequest.ShipTo.CarrierCountryCode, maxLength: 2);
            returnData += GetFieldData("118", shipRequest.ShipTo.TaxIdNumber, maxLength: 18);
            returnData += GetFieldData("1202", shipRequest.ASN.EmailAddress1, maxLength: 60);
            returnData += GetFieldData("1962", ConvertBoolean(shipRequest.ASN.IsExceptionNotify1Str), maxLength: 1);
            returnData += GetFieldData("2944", shipRequest.ShipTo.Address3, maxLength: 35);

            //ShipmentInformation Data
            if (!String.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.ShipDate))
            {
                // Both fields carry the same yyyyMMdd value; when ShipDate is blank neither is
                // written.
                returnData += GetFieldData("24", FormatDate(shipRequest.ShipmentInformation.ShipDate), maxLength: 0);
                returnData += GetFieldData("5545", FormatDate(shipRequest.ShipmentInformation.ShipDate), maxLength: 0);
            }

            // Fixed value, written on every record regardless of the request.
            returnData += GetFieldData("1273", "1", maxLength: 0);
            returnData += GetFieldData("1274", shipRequest.ShipmentInformation.ServiceCode, maxLength: 0);

            if (shipRequest.ShipmentInformation.NumberOfParcels.HasValue)
            {
                // NumberOfParcels.ToString() on the nullable gives the digits of the value, capped
                // at 4 characters; the same count is repeated later as field 5004 without a cap.
                returnData += GetFieldData("116", shipRequest.ShipmentInformation.NumberOfParcels.ToString(), maxLength: 4);
            }

            //Parcel Data
            var weightFields = "";
            // Numbering starts at 1 and advances for every parcel, including ones that write no
            // weight field, so suffixes keep matching list positions.
            var parcelNumber = 1;
            double totalWeight = 0;
            double totalValue = 0;
            foreach (var parcel in shipRequest.Parcels)
            {
                if (parcel.ParActualWeight.HasValue)
                {
                    // Weight is sent in hundredths with no decimal point, using invariant
                    // formatting: 2.5 becomes "250". With three parcels where the second has no
                    // weight, the output holds 2461-1 and 2461-3 but no 2461-2.
                    weightFields += GetFieldData("2461-" + parcelNumber, (parcel.ParActualWeight.Value * 100).ToString("F0", CultureInfo.InvariantCulture), maxLength: 12);
                }
                
                // Parcels without a weight add nothing to the total, and parcels without a
                // declared value add nothing to totalValue.
                if (parcel.ParActualWeight.HasValue)
                    totalWeight += parcel.ParActualWeight.Value;
                if (parcel.DvAmount.HasValue)
                    totalValue += parcel.DvAmount.Value;

                parcelNumber++;
            }

            returnData += weightFields.TrimEnd(',');
            // Total weight uses the same hundredths scaling: parcels of 2.5 and 1.25 give 3.75,
            // written as "375".
            returnData += GetFieldData("2460", (totalWeight * 100).ToString("F0", CultureInfo.InvariantCulture), maxLength: 13);

            string weightUnit = "KGS";
            // The comparison is exact and case-sensitive, so only lowercase "lbs" or "lb" select
            // LBS. Anything else, including null or "LB", falls back to KGS.
            if (shipRequest.ShipmentInformation.ShipmentWeightUom == "lbs" || shipRequest.ShipmentInformation.ShipmentWeightUom == "lb")
            {
                weightUnit = "LBS";
            }
            returnData += GetFieldData("75", weightUnit, maxLength: 3);
            // Unlike the weights, the declared value is not scaled, only rounded to a whole
            // number: 49.6 becomes "50".
            returnData += GetFieldData("26", totalValue.ToString("F0"), maxLength: 11);

            //InternationalDocumentation Data
            if (shipRequest.InternationalDocumentation.InvoiceChargesOther != null)
            {
                // Scaled by 100 through Convert.ToString, which uses the current culture. The same
                // amount is written again as field 534 with a shorter cap.
                returnData += GetFieldData("119", Convert.ToString(shipRequest.InternationalDocumentation.InvoiceChargesOther.Value * 100), maxLength: 14);
            }
            // International shipments take the currency from the customs data; every other
            // shipment writes the fixed "EUR".
            if (shipRequest.IsInternational)
            {
                returnData += GetFieldData("68", shipRequest.InternationalDocumentation.CustomsValCurrCode, maxLength: 3);
            }
            else
            {
                returnData += GetFieldData("68", "EUR", maxLength: 3);
            }

            // FirstOrDefault returns null for an empty list, so both references are skipped when
            // there are no parcels. A null list has already failed in the foreach above.
            if (shipRequest.Parcels.FirstOrDefault() != null)
            {
                returnData += GetFieldData("25", shipRequest.Parcels.FirstOrDefault().Reference1, maxLength: 35);
                returnData += GetFieldData("38", shipRequest.Parcels.FirstOrDefault().Reference3, maxLength: 35);
            }

            //Dimensions
            var lengthfields = string.Empty;
            var widthfields = string.Empty;
            var heightfields = string.Empty;
            // The counter is reset so dimension suffixes restart at 1 and line up with the weight
            // suffixes for the same parcel.
            parcelNumber = 1;
            foreach (var parcel in shipRequest.Parcels)
            {
                if (parcel.Height.HasValue)
                {
                    // Each field is written only for parcels that have that measurement, so one
                    // parcel can produce 57-1 and 59-1 without 58-1.
                    lengthfields += GetFieldData("57-" + parcelNumber, parcel.Height.Value.ToString(), maxLength: 3);
                }
                if (parcel.Width.HasValue)
                {
                    widthfields += GetFieldData("58-" + parcelNumber, parcel.Width.Value.ToString(), maxLength: 3);
                }
                if (parcel.Length.HasValue)
                {
                    heightfields += GetFieldData("59-" + parcelNumber, parcel.Length.Value.ToString(), maxLength: 3);
                }
                parcelNumber++;
            }

            // Dimension fields are grouped by kind: every 57-n, then every 58-n, then every 59-n,
            // rather than interleaved parcel by parcel.
            if (!string.IsNullOrWhiteSpace(lengthfields))
            {
                returnData += lengthfields.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(widthfields))
            {
                returnData += widthfields.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(heightfields))
            {
                returnData += heightfields.TrimEnd(',');
            }

            //ShipmentInformation Data
            returnData += GetFieldData("27", ConvertBoolean(shipRequest.ShipmentInformation.IsCODStr), maxLength: 1);
            // The COD amount is sent as Convert.ToString produces it, with no scaling and no
            // length cap.
            if (shipRequest.ShipmentInformation.CODAmount != null)
            {
                returnData += GetFieldData("53", Convert.ToString(shipRequest.ShipmentInformation.CODAmount), maxLength: 0);
            }
            returnData += GetFieldData("1200", ConvertBoolean(shipRequest.ShipmentInformation.IsSundayPickupStr), maxLength: 1);
            returnData += GetFieldData("1266", ConvertBoolean(shipRequest.ShipmentInformation.IsSaturdayDelStr), maxLength: 1);
            returnData += GetFieldData("440", ConvertBoolean(shipRequest.ShipmentInformation.IsResidentialStr), maxLength: 1);
            // Delivery confirmation is passed through as given and cut to its first character.
            returnData += GetFieldData("2399", shipRequest.ShipmentInformation.DelConfirmationOption, maxLength: 1);
            returnData += GetFieldData("190", "N", maxLength: 0);
            returnData += GetFieldData("113", "Y", maxLength: 0);

            //CN22/EEI Info
            var description = string.Empty;
            var countryOfOrigin = string.Empty;
            var commodity = string.Empty;
            var units = string.Empty;
            var weightPerUnit = string.Empty;
            var UOM = string.Empty;
            var valuePerUnit = string.Empty;
            var licenseNumber = string.Empty;
            var markings = string.Empty;
            // Goods lines reuse the parcel counter, so "-n" here is the position in
            // InternationalGoods, not a parcel index.
            parcelNumber = 1;
            foreach (var si in shipRequest.InternationalGoods)
            {
                // Descriptions shorter than three characters are dropped, so a goods line can send
                // tariff or unit data with no 79-n field.
                if (!string.IsNullOrWhiteSpace(si.DescOfGood) && si.DescOfGood.Length >= 3)
                {
                    description += GetFieldData("79-" + parcelNumber, si.DescOfGood, maxLength: 35);
                }
                if (!string.IsNullOrWhiteSpace(si.InvNAFTACOCN22CountryOrigin))
                {
                    countryOfOrigin += GetFieldData("80-" + parcelNumber, si.InvNAFTACOCN22CountryOrigin, maxLength: 2);
                }
                if (!string.IsNullOrWhiteSpace(si.InvNAFTACN22TariffCode))
                {
                    commodity += GetFieldData("81-" + parcelNumber, si.InvNAFTACN22TariffCode, maxLength: 20);
                }
                if (!string.IsNullOrWhiteSpace(si.InvoiceCN22Units))
                {
                    units += GetFieldData("82-" + parcelNumber, si.InvoiceCN22Units, maxLength: 7);
                }
                if (si.EEICOGrossWeight != null)
                {
                    // Gross weight is multiplied by 1,000,000 before conversion, e.g. 0.25 becomes
                    // "250000".
                    weightPerUnit += GetFieldData("4129-" + parcelNumber, Convert.ToString(si.EEICOGrossWeight.Value * 1000000), maxLength: 16);
                }
                if (!string.IsNullOrWhiteSpace(si.InvoiceCN22UOM))
                {
                    UOM += GetFieldData("414-" + parcelNumber, si.InvoiceCN22UOM, maxLength: 3);
                }
                if (si.InvoiceEEICN22UnitPrice != null)
                {
                    // A unit price of exactly zero sends the fixed string "100" instead of a
                    // scaled value; other prices are multiplied by 1,000,000.
                    if (si.InvoiceEEICN22UnitPrice == 0)
                    {
                        valuePerUnit += GetFieldData("1030-" + parcelNumber, "100", maxLength: 15);
                    }
                    else
                    {
                        valuePerUnit += GetFieldData("1030-" + parcelNumber, Convert.ToString(si.InvoiceEEICN22UnitPrice.Value * 1000000), maxLength: 15);
                    }
                }
                if (!string.IsNullOrWhiteSpace(si.EEILicenseNumber))
                {
                    licenseNumber += GetFieldData("83-" + parcelNumber, si.EEILicenseNumber, maxLength: 11);
                }
                if (!string.IsNullOrWhiteSpace(si.InvoiceEEICOMarksNumbers))
                {
                    markings += GetFieldData("120-" + parcelNumber, si.InvoiceEEICOMarksNumbers, maxLength: 15);
                }
                parcelNumber++;
            }
            if (!string.IsNullOrWhiteSpace(description))
            {
                returnData += description;
            }
            if (!string.IsNullOrWhiteSpace(countryOfOrigin))
            {
                returnData += countryOfOrigin.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(commodity))
            {
                returnData += commodity.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(units))
            {
                returnData += units.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(weightPerUnit))
            {
                returnData += weightPerUnit.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(UOM))
            {
                returnData += UOM.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(valuePerUnit))
            {
                returnData += valuePerUnit.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(licenseNumber))
            {
                returnData += licenseNumber.TrimEnd(',');
            }
            if (!string.IsNullOrWhiteSpace(markings))
            {
                returnData += markings.TrimEnd(',');
            }

            //ShipmentInformation Data
            returnData += GetFieldData("72", shipRequest.InternationalDocumentation.InvTermsOfSale, maxLength: 1);
            // Field 4099 is added only when the terms-of-sale code is "9", and it repeats that
            // code.
            if (shipRequest.InternationalDocumentation.InvTermsOfSale == "9")
            {
                returnData += GetFieldData("4099", shipRequest.InternationalDocumentation.InvTermsOfSale, maxLength: 3);
            }
            if (shipRequest.InternationalDocumentation.InvChargesFreight != null)
            {
                // Freight and insurance charges are scaled by 100 like the other charges, with a
                // 9-character cap that cuts longer results from the right.
                returnData += GetFieldData("532", Convert.ToString(shipRequest.InternationalDocumentation.InvChargesFreight.Value * 100), maxLength: 9);
            }
            if (shipRequest.InternationalDocumentation.InvChargesInsurance != null)
            {
                returnData += GetFieldData("533", Convert.ToString(shipRequest.InternationalDocumentation.InvChargesInsurance.Value * 100), maxLength: 9);
            }
            if (shipRequest.InternationalDocumentation.InvoiceChargesOther != null)
            {
                returnData += GetFieldData("534", Convert.ToString(shipRequest.InternationalDocumentation.InvoiceChargesOther.Value * 100), maxLength: 9);
            }
            returnData += GetFieldData("1681", "N", maxLength: 1);
            returnData += GetFieldData("418", shipRequest.InternationalDocumentation.InvAdditionalComments, maxLength: 0);

            returnData += GetFieldData("23", shipRequest.ShipmentInformation.CarrierFreightPayTerms, maxLength: 1);
            // Fields 20 and 71 both carry FreightPayAccount, so one account number serves both.
            returnData += GetFieldData("20", shipRequest.ShipmentInformation.FreightPayAccount, maxLength: 9);
            returnData += GetFieldData("71", shipRequest.ShipmentInformation.FreightPayAccount, maxLength: 9);
            returnData += GetFieldData("70", shipRequest.ShipmentInformation.BillDutyTaxTo, maxLength: 1);

            //ASN formatting
            returnData += GetFieldData("1203", shipRequest.ASN.Memo, maxLength: 100);
            // Fixed value, written on every record.
            returnData += GetFieldData("1462", "EN", maxLength: 0);
            // This block repeats the ship-from address with no length caps, unlike the truncated
            // copies in fields 4 to 183.
            returnData += GetFieldData("1486", shipRequest.ShipFrom.Company, maxLength: 0);
            returnData += GetFieldData("1487", shipRequest.ShipFrom.Address1, maxLength: 0);
            returnData += GetFieldData("1488", shipRequest.ShipFrom.Address2, maxLength: 0);
            returnData += GetFieldData("1489", shipRequest.ShipFrom.City, maxLength: 0);
            returnData += GetFieldData("1490", shipRequest.ShipFrom.StateProvinceCounty, maxLength: 0);
            returnData += GetFieldData("1491", shipRequest.ShipFrom.PostalCode, maxLength: 0);
            returnData += GetFieldData("1492", shipRequest.ShipFrom.Telephone, maxLength: 0);
            returnData += GetFieldData("1960", ConvertBoolean(shipRequest.ASN.IsExceptionNotify3Str), maxLength: 0);
            returnData += GetFieldData("2414", shipRequest.InternationalDocumentation.EEIFilingMethod, maxLength: 0);
            returnData += GetFieldData("3021", shipRequest.ShipmentInformation.SpecialInstructionsForDelivery, maxLength: 90);

            if (shipRequest.ShipmentInformation.NumberOfParcels.HasValue)
            {
                // Uses .Value.ToString(), which gives the same digits as field 116 but without the
                // 4-character cap.
                returnData += GetFieldData("5004", shipRequest.ShipmentInformation.NumberOfParcels.Value.ToString(), maxLength: 0);
            }

            // The record ends with field 99 and an empty quoted value; GetFieldData would drop an
            // empty value, so it is appended directly.
            returnData += "99,\"\"";

            return returnData;
        }
        /// <summary>
        /// Returns number,"value", or an empty string when the value is null or whitespace, so
        /// callers can append the result without checking it. A maxLength of 0 means no truncation.
        /// </summary>
        private string GetFieldData(string fieldNumber, string value, int maxLength = 0)
        {
            // Double quotes inside values become single quotes, so a value cannot close its own
            // quoted field: a value of 5" Box is written as 5' Box.
            value = value?.Replace("\"", "'");
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }
            else if (maxLength != 0 && value.Length > maxLength)
            {
                // Truncation keeps the leftmost characters: GetFieldData("8", "Texas", 2) returns
                // 8,"Te".
                return fieldNumber + ",\"" + value.Substring(0, maxLength) + "\"";
            }
            else
            {
                return fieldNumber + ",\"" + value + "\"";
            }
        }

        /// <summary>
        /// Only the exact strings "T" and "True" map to "Y", and "F" and "False" map to "N".
        /// Anything else, such as "true", "Y" or null, is returned unchanged and then goes through
        /// GetFieldData as is.
        /// </summary>
        private string ConvertBoolean(string value)
        {
            if (value == "T" || value == "True")
            {
                value = "Y";
            }
            else if (value == "F" || value == "False")
            {
                value = "N";
            }

            return value;
        }

        //Converts E10 date format yyyy-mm-dd to the yyyymmdd format required by FedEx. 
        string FormatDate(string inputDate)
        {
            // The match is exact, so single-digit months or days without a leading zero fail. The
            // fallback takes today's date from the local clock.
            var DateFormat = "yyyy-MM-dd";
            DateTime checkDate;

            // Parse the date string using the specified format
            if (!DateTime.TryParseExact(inputDate, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out checkDate))
            {
                //Invalid input date.  Just set it to now.
                return DateTime.Now.ToString("yyyyMMdd");
            }

            // Convert the DateTime to the desired format "yyyyMMdd"
            return checkDate.ToString("yyyyMMdd");
        }
    }
}
