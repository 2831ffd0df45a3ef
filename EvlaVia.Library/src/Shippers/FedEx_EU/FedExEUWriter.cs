/*
 * Turns a ShipRequest into one text line of numbered fields and writes it to a file. Process opens
 * the target path, replacing any existing file, and writes the line built by PrepareFileContents
 * while holding a write lock. PrepareFileContents starts with the 0,"020" header and appends each
 * field through GetFieldData as its number, a comma and the quoted value. It adds per-parcel
 * groups numbered n-1, n-2 and so on, and ends with 99,"". FormatDate reshapes the ship date for
 * one field.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace EvlaVia.Library.Shippers.FedEx_EU
{
    internal class FedExEUWriter
    {
        private readonly string tcpIP = null;
        private readonly int tcpPort = 0;
        /// <summary>
        /// The lock belongs to this instance, so it serializes Process calls only on the same
        /// writer. FedExEUShipper creates a new writer for every shipment.
        /// </summary>
        private ReaderWriterLockSlim locker = new ReaderWriterLockSlim();

        internal FedExEUWriter()
        {
        }

        internal FedExEUWriter(string tcpIP, int tcpPort)
        {
            this.tcpIP = tcpIP;
            this.tcpPort = tcpPort;
        }

        internal void Process(ShipRequest shipRequest, string filePath)
        {
            try
            {
                locker.EnterWriteLock();

                // FileMode.Create truncates an existing file. FileShare.ReadWrite lets other
                // processes open the file for reading or writing while it is being written.
                using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        // The whole record is one line, and WriteLine ends it with a newline.
                        sw.WriteLine(PrepareFileContents(shipRequest));
                        sw.Close();
                    }
                    fs.Close();
                }
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        public string PrepareFileContents(ShipRequest shipRequest)
        {
            // Fields are appended with no separator between them, so the result looks like
            // 0,"020"4,"Sender"5,"Street 1"… up to the closing 99,"".
            string line = "0,\"020\"";

            // String fields are always written, even when null: GetFieldData turns a null value
            // into empty quotes such as 6,"".
            line += GetFieldData("4", shipRequest.ShipFrom.Company);
            line += GetFieldData("5", shipRequest.ShipFrom.Address1);
            line += GetFieldData("6", shipRequest.ShipFrom.Address2);
            line += GetFieldData("7", shipRequest.ShipFrom.City);
            line += GetFieldData("8", shipRequest.ShipFrom.StateProvinceCounty);
            line += GetFieldData("9", shipRequest.ShipFrom.PostalCode);
            line += GetFieldData("11", shipRequest.ShipTo.Company);
            line += GetFieldData("12", shipRequest.ShipTo.Attention);
            line += GetFieldData("13", shipRequest.ShipTo.Address1);
            line += GetFieldData("14", shipRequest.ShipTo.Address2);
            line += GetFieldData("15", shipRequest.ShipTo.City);
            line += GetFieldData("16", shipRequest.ShipTo.StateProvinceCounty);
            line += GetFieldData("17", shipRequest.ShipTo.PostalCode);
            line += GetFieldData("18", shipRequest.ShipTo.Telephone);
            line += GetFieldData("20", shipRequest.ShipmentInformation.FreightPayAccount);

            string field21 = "";
            int parcelInx = 1;
            // The index counts every parcel, so a parcel without a weight leaves a gap in the
            // numbering. Weights 12.4, none and 3.6 give 21-1,"12",21-3,"4", because F0 rounds to
            // whole numbers.
            foreach (var parcel in shipRequest.Parcels)
            {
                if (parcel.ParActualWeight.HasValue)
                {
                    field21 += GetFieldData("21-" + parcelInx.ToString(), parcel.ParActualWeight.Value.ToString("F0")) + ",";
                }
                parcelInx++;
            }
            // Entries within a group are separated by commas, unlike top-level fields. Each entry
            // ends with a quote, so TrimEnd removes only the comma added after the last one. An
            // empty parcel list adds nothing.
            line += field21.TrimEnd(',');

            line += GetFieldData("23", shipRequest.ShipmentInformation.CarrierFreightPayTerms);
            // Field 24 gets the reformatted date, while field 5545 below gets the raw ShipDate
            // string.
            line += GetFieldData("24", FormatDate(shipRequest.ShipmentInformation.ShipDate));
            line += GetFieldData("25", shipRequest.ShipmentInformation.Reference1);

            string field26 = "";
            parcelInx = 1;
            foreach (var parcel in shipRequest.Parcels)
            {
                if (parcel.DvAmount.HasValue)
                {
                    field26 += GetFieldData("26-" + parcelInx.ToString(), parcel.DvAmount.Value.ToString("F0")) + ",";
                }
                parcelInx++;
            }
            line += field26.TrimEnd(',');

            line += GetFieldData("27", shipRequest.ShipmentInformation.IsCODStr);

            line += GetFieldData("32", shipRequest.ShipFrom.Attention);
            line += GetFieldData("38", shipRequest.ShipmentInformation.Reference3);
            line += GetFieldData("50", shipRequest.ShipTo.CarrierCountryCode);

            // Nullable numeric fields are left out entirely when they have no value, unlike string
            // fields, which are written with empty quotes.
            if (shipRequest.ShipmentInformation.CODAmount.HasValue)
            {
                // ToString on the nullable gives the underlying value's text, with no fixed number
                // of decimals.
                line += GetFieldData("53", shipRequest.ShipmentInformation.CODAmount.ToString());
            }

            string field57 = "";
            parcelInx = 1;
            foreach (var parcel in shipRequest.Parcels)
            {
                if (parcel.Height.HasValue)
                {
                    // Height uses the default ToString, so its decimals and separator follow the
                    // value and the current culture, rather than being rounded like weights.
                    field57 += GetFieldData("57-" + parcelInx.ToString(), parcel.Height.Value.ToString()) + ",";
                }
                parcelInx++;
            }
            line += field57.TrimEnd(',');

            line += GetFieldData("68", shipRequest.InternationalDocumentation.CustomsValCurrCode);
            line += GetFieldData("70", shipRequest.ShipmentInformation.BillDutyTaxTo);
            line += GetFieldData("71", shipRequest.ShipmentInformation.FreightPayAccount);
            line += GetFieldData("72", shipRequest.InternationalDocumentation.InvTermsOfSale);
            line += GetFieldData("75", shipRequest.ShipmentInformation.ShipmentWeightUom);

            // Several values are written under two numbers: the parcel count here and in 5004,
            // InvoiceChargesOther in 119 and 534, IsCreateAnInvoiceStr in 190 and 1681, and the
            // ShipFrom address in 4 to 9 and again in 1486 to 1491.
            if (shipRequest.ShipmentInformation.NumberOfParcels.HasValue)
            {
                line += GetFieldData("116", shipRequest.ShipmentInformation.NumberOfParcels.ToString());
            }

            line += GetFieldData("117", shipRequest.ShipFrom.CountryCodeIso);
            line += GetFieldData("118", shipRequest.ShipTo.TaxIdNumber);

            if (shipRequest.InternationalDocumentation.InvoiceChargesOther.HasValue)
            {
                line += GetFieldData("119", shipRequest.InternationalDocumentation.InvoiceChargesOther.ToString());
            }

            line += GetFieldData("183", shipRequest.ShipFrom.Telephone);
            line += GetFieldData("190", shipRequest.InternationalDocumentation.IsCreateAnInvoiceStr);
            line += GetFieldData("418", shipRequest.InternationalDocumentation.InvAdditionalComments);
            line += GetFieldData("440", shipRequest.ShipmentInformation.IsResidentialStr);

            if (shipRequest.InternationalDocumentation.InvChargesFreight.HasValue)
            {
                line += GetFieldData("532", shipRequest.InternationalDocumentation.InvChargesFreight.Value.ToString());
            }

            if (shipRequest.InternationalDocumentation.InvChargesInsurance.HasValue)
            {
                line += GetFieldData("533", shipRequest.InternationalDocumentation.InvChargesInsurance.Value.ToString());
            }

            if (shipRequest.InternationalDocumentation.InvoiceChargesOther.HasValue)
            {
                line += GetFieldData("534", shipRequest.InternationalDocumentation.InvoiceChargesOther.Value.ToString());
            }

            line += GetFieldData("1200", shipRequest.ShipmentInformation.IsSundayPickupStr);
            line += GetFieldData("1201", shipRequest.ASN.EmailAddress1);
            line += GetFieldData("1202", shipRequest.ASN.EmailAddress2);
            line += GetFieldData("1203", shipRequest.ASN.Memo);
            line += GetFieldData("1266", shipRequest.ShipmentInformation.IsSaturdayDelStr);
            line += GetFieldData("1462", shipRequest.ShipFrom.Attention);
            line += GetFieldData("1486", shipRequest.ShipFrom.Company);
            line += GetFieldData("1487", shipRequest.ShipFrom.Address1);
            line += GetFieldData("1488", shipRequest.ShipFrom.Address2);
            line += GetFieldData("1489", shipRequest.ShipFrom.City);
            line += GetFieldData("1490", shipRequest.ShipFrom.StateProvinceCounty);
            line += GetFieldData("1491", shipRequest.ShipFrom.PostalCode);
            line += GetFieldData("1492", shipRequest.ShipFrom.Telephone);
            line += GetFieldData("1681", shipRequest.InternationalDocumentation.IsCreateAnInvoiceStr);
            line += GetFieldData("1960", shipRequest.ASN.IsExceptionNotify3Str);
            line += GetFieldData("1961", shipRequest.ASN.IsExceptionNotify2Str);
            line += GetFieldData("1962", shipRequest.ASN.IsExceptionNotify1Str);
            line += GetFieldData("2399", shipRequest.ShipmentInformation.DelConfirmationOption);
            line += GetFieldData("2414", shipRequest.InternationalDocumentation.EEIFilingMethod);
            line += GetFieldData("2944", shipRequest.ShipTo.Address3);
            line += GetFieldData("3021", shipRequest.ShipmentInformation.SpecialInstructionsForDelivery);
            line += GetFieldData("4099", shipRequest.InternationalDocumentation.InvTermsOfSale);

            if (shipRequest.ShipmentInformation.NumberOfParcels.HasValue)
            {
                line += GetFieldData("5004", shipRequest.ShipmentInformation.NumberOfParcels.Value.ToString());
            }
            line += GetFieldData("5545", shipRequest.ShipmentInformation.ShipDate);
            // The 99,"" pair closes the record.
            line += "99,\"\"";
            return line;
        }

        private string GetFieldData(string fieldNumber, string value)
        {
            // Double quotes become single quotes so that a value cannot end its quoted field
            // early; for example, 12" box is written as 12' box. A null value stays null and adds
            // nothing between the quotes.
            value = value?.Replace("\"", "'");
            return (fieldNumber + ",\"" + value + "\"");
        }

        private string FormatDate(string inputDate)
        {
            DateTime parsedDate;
            string inputFormat = "yyyy-MM-dd";

            // Only exact yyyy-MM-dd input parses, whatever the machine culture, and it becomes
            // yyyyMMdd with the dashes removed. Null input, a time part or any other layout yields
            // "0".
            if (!DateTime.TryParseExact(inputDate, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
            {
                return "0";
            }
            return parsedDate.ToString("yyyyMMdd");
        }
    }
}
