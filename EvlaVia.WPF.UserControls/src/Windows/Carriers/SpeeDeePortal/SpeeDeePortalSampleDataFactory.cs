using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    public static class SpeeDeePortalSampleDataFactory
    {
        /// <summary>
        /// These two strings are the package unit choices. Any other value, including null, is
        /// treated as pounds and inches.
        /// </summary>
        public const string UomLbIn = "LB & IN";
        public const string UomKgCm = "KG & CM";

        /// <summary>
        /// A run of CR, LF or tab characters matches as one unit, so "a\r\n\tb" becomes "a b".
        /// </summary>
        private static readonly Regex LineBreaksAndTabs = new Regex(@"[\r\n\t]+", RegexOptions.Compiled);

        /// <summary>
        /// shipRequest is dereferenced directly, so it must not be null. A missing
        /// ShipmentInformation is replaced by an empty one.
        /// </summary>
        public static SpeeDeePortalShipmentInformationModel MapShipmentInformation(ShipRequest shipRequest, List<CarrierService> services, string defaultPrinter)
        {
            ShipmentInformation shipmentInformation = shipRequest.ShipmentInformation ?? new ShipmentInformation();
            string signature = "None";
            // When several flags are set, adult wins over direct, and direct wins over indirect.
            if (shipmentInformation.IsDelConfirmAdultSig) signature = SpeeDeePortalShipmentInformationModel.SignatureAdult;
            else if (shipmentInformation.IsDelConfirmDirectSig) signature = SpeeDeePortalShipmentInformationModel.SignatureDirect;
            else if (shipmentInformation.IsDelConfirmIndirectSig) signature = SpeeDeePortalShipmentInformationModel.SignatureIndirect;

            return new SpeeDeePortalShipmentInformationModel
            {
                ShipDate = GetDefaultShipDate(shipmentInformation.ShipDate),
                Service = GetDefaultService(shipRequest.CarrierService, services),
                Signature = signature,
                Reference1 = CleanReference(shipmentInformation.Reference1),
                Reference3 = CleanReference(shipmentInformation.Reference3),
                DeliveryNotes = CleanDeliveryNotes(shipmentInformation.SpecialInstructionsForDelivery),
                PrinterName = defaultPrinter
            };
        }

        public static DateTime GetDefaultShipDate(string shipDate)
        {
            // The date is parsed in the current culture and is kept only if the view model allows
            // it. The time part is dropped.
            if (!string.IsNullOrWhiteSpace(shipDate) && DateTime.TryParse(shipDate, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime parsed)
                && SpeeDeePortalViewModel.IsShipDateAllowed(parsed))
                return parsed.Date;

            // Falls back to today when the date is blank, cannot be parsed, or is not allowed.
            return DateTime.Today;
        }

        /// <summary>Selects the current SpeeDeePortal service; picks the first configured one otherwise.</summary>
        public static CarrierService GetDefaultService(CarrierService current, List<CarrierService> services)
        {
            // The carrier is matched by the enum member's name as a string.
            string portal = EvlaVia.Common.Enums.Carriers.SpeeDeePortal.ToString();
            if (current != null && current.Carrier == portal)
                return current;
            // Returns null when services is null or no service belongs to the portal carrier.
            return services?.FirstOrDefault(s => s.Carrier == portal);
        }

        public static ShipFromModel MapShipFrom(SLShipFrom shipFrom)
        {
            if (shipFrom == null) return new ShipFromModel();
            return new ShipFromModel
            {
                Company = shipFrom.Company,
                Attention = shipFrom.Attention,
                Address1 = shipFrom.Address1,
                Address2 = JoinAddress(shipFrom.Address2, shipFrom.Address3),
                City = shipFrom.City,
                StateProvinceCounty = shipFrom.StateProvinceCounty,
                PostalCode = shipFrom.PostalCode,
                CountryCodeIso = shipFrom.CountryCodeIso,
                CountryName = shipFrom.CountryName,
                Telephone = shipFrom.Telephone,
                Email = shipFrom.Email
            };
        }

        public static ShipToModel MapShipTo(ShipTo shipTo)
        {
            if (shipTo == null) return new ShipToModel();
            return new ShipToModel
            {
                Company = shipTo.Company,
                Attention = shipTo.Attention,
                Address1 = shipTo.Address1,
                Address2 = JoinAddress(shipTo.Address2, shipTo.Address3),
                City = shipTo.City,
                StateProvinceCounty = shipTo.StateProvinceCounty,
                PostalCode = shipTo.PostalCode,
                CountryCodeIso = shipTo.CountryCodeIso,
                CountryName = shipTo.CountryName,
                Telephone = shipTo.Telephone,
                Email = ""
            };
        }

        public static List<SpeeDeePortalParcelModel> MapParcels(List<Parcel> sourceParcels, ShipmentInformation info, string packageUom)
        {
            List<SpeeDeePortalParcelModel> result = new List<SpeeDeePortalParcelModel>();
            if (sourceParcels == null) return result;

            string parcelWeightUnit = GetWeightUnit(packageUom);
            string parcelDimensionUnit = GetDimensionUnit(packageUom);

            // The source weight unit is KG when ShipmentWeightUom starts with "k" in any case, and
            // LB otherwise. When it is blank, the source unit equals the parcel unit, so no
            // conversion happens.
            string shipmentUom = info?.ShipmentWeightUom;
            string shipmentWeightUnit = string.IsNullOrWhiteSpace(shipmentUom) ? parcelWeightUnit : (shipmentUom.Trim().StartsWith("k", StringComparison.OrdinalIgnoreCase) ? "KG" : "LB");
            // Source dimensions are assumed to follow the source weight unit.
            string shipmentDimensionUnit = shipmentWeightUnit == "KG" ? "CM" : "IN";

            // Parcels with a null weight or a weight of zero or less are dropped before numbering,
            // so sequence numbers stay contiguous.
            List<Parcel> billable = sourceParcels.Where(p => p.ParActualWeight.HasValue && p.ParActualWeight.Value > 0).ToList();
            double? declaredValuePerParcel = null;
            if (info != null && info.IsCarrierDv && info.DvAmount.HasValue && info.DvAmount.Value > 0 && billable.Count > 0)
                declaredValuePerParcel = Math.Round(info.DvAmount.Value / billable.Count, 2);

            int seq = 1;
            foreach (Parcel p in billable)
            {
                result.Add(new SpeeDeePortalParcelModel
                {
                    SequenceNumber = seq++,
                    Weight = Round(ConvertWeight(p.ParActualWeight, shipmentWeightUnit, parcelWeightUnit)),
                    WeightUnit = parcelWeightUnit,
                    Length = Round(ConvertDimension(p.Length, shipmentDimensionUnit, parcelDimensionUnit)),
                    Width = Round(ConvertDimension(p.Width, shipmentDimensionUnit, parcelDimensionUnit)),
                    Height = Round(ConvertDimension(p.Height, shipmentDimensionUnit, parcelDimensionUnit)),
                    DimensionUnit = parcelDimensionUnit,
                    DeclaredValue = declaredValuePerParcel
                });
            }
            return result;
        }

        public static string GetWeightUnit(string packageUom) => packageUom == UomKgCm ? "KG" : "LB";
        public static string GetDimensionUnit(string packageUom) => packageUom == UomKgCm ? "CM" : "IN";

        public static double? ConvertWeight(double? value, string fromUnit, string toUnit)
        {
            // A unit pair other than KG and LB returns the value unchanged.
            if (!value.HasValue || fromUnit == toUnit) return value;
            if (fromUnit == "KG" && toUnit == "LB") return value.Value * 2.20462;
            if (fromUnit == "LB" && toUnit == "KG") return value.Value * 0.453592;
            return value;
        }

        public static double? ConvertDimension(double? value, string fromUnit, string toUnit)
        {
            if (!value.HasValue || fromUnit == toUnit) return value;
            if (fromUnit == "CM" && toUnit == "IN") return value.Value * 0.393701;
            if (fromUnit == "IN" && toUnit == "CM") return value.Value * 2.54;
            return value;
        }

        public static double? Round(double? value) => value.HasValue ? Math.Round(value.Value, 2) : (double?)null;

        public static string JoinAddress(string first, string second)
        {
            // When the second line is blank, the first line is returned untrimmed, and it may be
            // null.
            if (string.IsNullOrWhiteSpace(second)) return first;
            if (string.IsNullOrWhiteSpace(first)) return second.Trim();
            // For example, "Suite 4 " and " Floor 2" give "Suite 4 Floor 2".
            return first.Trim() + " " + second.Trim();
        }

        public static string Truncate(string value, int maxLength)
        {
            if (value == null) return null;
            // The text is trimmed before it is measured, so surrounding spaces do not use up the
            // limit.
            value = value.Trim();
            return value.Length > maxLength ? value.Substring(0, maxLength) : value;
        }

        // Carrier text fields must not carry line breaks or the ^ and ~ characters.
        public static string CleanText(string value, int maxLength)
        {
            // Null and empty input both give "", unlike CleanAddressText, which keeps null.
            if (string.IsNullOrEmpty(value)) return "";
            string cleaned = LineBreaksAndTabs.Replace(value, " ").Replace("^", "").Replace("~", "").Trim();
            // The cut may leave a trailing space, which is trimmed, so the result can be shorter
            // than maxLength.
            return cleaned.Length > maxLength ? cleaned.Substring(0, maxLength).TrimEnd() : cleaned;
        }

        // 26-byte cap. Bytes, not chars.
        public static string CleanReference(string value) => CutToUtf8Bytes(CleanText(value, int.MaxValue), SpeeDeePortalShipmentInformationModel.ReferenceMaxLength);

        // 500-char cap.
        public static string CleanDeliveryNotes(string value) => CleanText(value, SpeeDeePortalShipmentInformationModel.DeliveryNotesMaxLength);

        // Cut to a UTF-8 byte budget without splitting a multi-byte character.
        public static string CutToUtf8Bytes(string value, int maxBytes)
        {
            // Text that already fits is returned unchanged, and null becomes "".
            if (string.IsNullOrEmpty(value) || Encoding.UTF8.GetByteCount(value) <= maxBytes) return value ?? "";
            int bytes = 0, i = 0;
            while (i < value.Length)
            {
                // A surrogate pair is measured and kept as a single unit, so an emoji is never
                // halved.
                int length = char.IsSurrogatePair(value, i) ? 2 : 1;
                int bytesIn = Encoding.UTF8.GetByteCount(value.Substring(i, length));
                // For example, 25 ASCII letters followed by "é" total 27 bytes, so the loop stops
                // after the 25 letters.
                if (bytes + bytesIn > maxBytes) break;
                bytes += bytesIn;
                i += length;
            }
            return value.Substring(0, i).TrimEnd();
        }

        public static string CleanAddressText(string value, int maxLength)
        {
            // Works like CleanText, but null stays null.
            if (value == null) return null;
            string cleaned = LineBreaksAndTabs.Replace(value, " ").Replace("^", "").Replace("~", "").Trim();
            return cleaned.Length > maxLength ? cleaned.Substring(0, maxLength).TrimEnd() : cleaned;
        }

        // Splits an over-long address across lines 2/3, breaking at a space where possible.
        public static void SplitAddress2(string value, int maxLength, out string address2, out string address3)
        {
            if (value == null || value.Length <= maxLength)
            {
                address2 = value;
                address3 = null;
                return;
            }
            // The search runs backward from index maxLength, so a space exactly at the limit also
            // counts. A space at index 0, or no space at all, forces a hard cut.
            int breakAt = value.LastIndexOf(' ', maxLength);
            string second;
            if (breakAt > 0)
            {
                address2 = value.Substring(0, breakAt).TrimEnd();
                second = value.Substring(breakAt).Trim();
            }
            else
            {
                address2 = value.Substring(0, maxLength);
                second = value.Substring(maxLength).Trim();
            }
            // The remainder is also capped at maxLength, and anything beyond that is dropped. For
            // example, "12 Main Street Unit 5" with a limit of 10 gives "12 Main" and "Street
            // Uni".
            address3 = second.Length == 0 ? null : (second.Length <= maxLength ? second : second.Substring(0, maxLength).TrimEnd());
        }
    }
}
