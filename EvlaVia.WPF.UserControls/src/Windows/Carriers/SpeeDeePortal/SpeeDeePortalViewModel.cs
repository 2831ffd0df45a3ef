/*
 * Backs a WPF window for shipping an order through the SpeeDee portal: it loads addresses,
 * shipment options and boxes from a ShipRequest, lets the user add and remove boxes, and checks
 * the shipment against SpeeDee's limits. The constructor fills the pick lists and calls
 * InitializeDefaults, and ResetToDefaults repeats that load from the stored request. Validate and
 * CheckBox produce plain-text messages, and BuildRequest turns the screen state into a
 * SpeeDeePortalOrderRequest. After SpeeDee answers, MapShipResult writes the tracking numbers back
 * onto the boxes and builds the ShipResult the warehouse stores. IsBusy and IsLocked together
 * decide whether the box commands do anything.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.CarrierApi.SpeeDeePortal;
using EvlaVia.CarrierApi.SpeeDeePortal.Models;
using EvlaVia.Common.Enums;
using EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC;
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// Screen state and rule checks for one SpeeDee shipment, raising PropertyChanged so WPF
    /// bindings refresh.
    /// </summary>
    public class SpeeDeePortalViewModel : INotifyPropertyChanged
    {
        #region SpeeDee's rules for getting boxes delivered
        /// <summary>
        /// The message texts in CheckBox and ValidateAddress write these limits out as literal
        /// numbers, so changing a constant also means changing the matching message.
        /// </summary>
        public const double MaxBoxWeightLb = 150;
        public const double MaxLengthPlusGirthIn = 170;
        public const double MaxLongestSideIn = 120;
        public const double MaxDeclaredValuePerBox = 5000;
        public const int MaxAddressLength = 256;
        /// <summary>
        /// Returned by GetZeroPriceWarning when a call succeeded but the total rounds to zero.
        /// </summary>
        public const string NoPriceWarning = "SpeeDee returned no price for this shipment. Check the ZIP codes and each box's weight and size.";
        /// <summary>
        /// Appended as a HINT error by AddServiceAreaHint when SpeeDee's error text mentions the
        /// service area or zone.
        /// </summary>
        public const string ServiceAreaHint = "Check that both the Ship From (pickup) and Ship To (drop-off) addresses are inside SpeeDee's service area, and that every box has weight and dimensions.";
        #endregion

        /// <summary>
        /// Accepts five digits, optionally followed by four more with or without a hyphen: "12345",
        /// "12345-6789" and "123456789" match, while "1234" and "12345-678" do not.
        /// </summary>
        private static readonly Regex ZipRegex = new Regex("^\\d{5}(-?\\d{4})?$");

        private readonly ShipRequest shipRequest;
        /// <summary>
        /// Copy of the request's parcel list taken once in the constructor, so every reset maps
        /// boxes from this list.
        /// </summary>
        private readonly List<Parcel> originalParcels;
        private readonly List<CarrierService> services;
        /// <summary>
        /// Unit of measure for packages, passed to GetWeightUnit and GetDimensionUnit to choose the
        /// default units for new boxes and the units MapShipResult stores.
        /// </summary>
        private readonly string packageUom;
        private readonly string defaultPrinter;
        /// <summary>
        /// Defaults to an empty string so the "EvlaViaPC" metadata value in BuildRequest is not
        /// null.
        /// </summary>
        private readonly string pcId;
        /// <summary>
        /// When true, resets leave the box list empty and only show the order's declared value as a
        /// note.
        /// </summary>
        private readonly bool startWithEmptyPackageList;
        private SpeeDeePortalShipmentInformationModel shipmentInformation;
        private ShipFromModel shipFrom;
        private ShipToModel shipTo;
        private SpeeDeePortalParcelInput newParcel;
        /// <summary>
        /// Set only by InitializeDefaults, and only when the box list starts empty and the order
        /// carries a positive carrier declared value.
        /// </summary>
        private string declaredValueNote;
        private bool isBusy;
        private bool isLocked;
        /// <summary>
        /// Both commands are created on first read of their properties and reused afterwards.
        /// </summary>
        private ICommand addParcelCommand;
        private ICommand removeParcelCommand;
        /// <summary>
        /// Prefix for messages about the box still being typed in; boxes already in the list use
        /// "Box n: " instead.
        /// </summary>
        public const string ThisBoxPrefix = "This box: ";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// printers and services may be null and become empty lists; shipRequest is used without a
        /// null check, so it must not be null.
        /// </summary>
        public SpeeDeePortalViewModel(ShipRequest shipRequest, List<CarrierService> services, List<string> printers, string packageUom, string defaultPrinter, string pcId, bool startWithEmptyPackageList = false)
        {
            this.shipRequest = shipRequest;
            this.services = services ?? new List<CarrierService>();
            this.packageUom = packageUom;
            this.defaultPrinter = defaultPrinter;
            this.pcId = pcId ?? "";
            this.startWithEmptyPackageList = startWithEmptyPackageList;
            // ToList makes a new list, so later changes to shipRequest.Parcels do not change what
            // a reset restores, though the Parcel objects themselves are shared.
            this.originalParcels = shipRequest.Parcels == null ? new List<Parcel>() : shipRequest.Parcels.ToList();
            Printers = new ObservableCollection<string>(printers ?? new List<string>());
            // These exact strings are compared in GetSignatureFeeId and MapShipResult, so any text
            // change here must be made in those places too.
            Signatures = new ObservableCollection<string> { "None", "Indirect", "Direct", "Adult (21+)" };
            WeightUnits = new ObservableCollection<string> { "LB", "KG" };
            DimensionUnits = new ObservableCollection<string> { "IN", "CM" };
            Parcels = new ObservableCollection<SpeeDeePortalParcelModel>();
            // Runs last, because it adds to Parcels and needs the pick lists to exist already.
            InitializeDefaults();
        }

        #region Properties
        public SpeeDeePortalShipmentInformationModel ShipmentInformation
        {
            get { return shipmentInformation; }
            set { shipmentInformation = value; OnPropertyChanged(); }
        }

        public ShipFromModel ShipFrom
        {
            get { return shipFrom; }
            set { shipFrom = value; OnPropertyChanged(); }
        }

        public ShipToModel ShipTo
        {
            get { return shipTo; }
            set { shipTo = value; OnPropertyChanged(); }
        }

        public SpeeDeePortalParcelInput NewParcel
        {
            get { return newParcel; }
            set { newParcel = value; OnPropertyChanged(); }
        }

        public string DeclaredValueNote
        {
            get { return declaredValueNote; }
            private set { declaredValueNote = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Worked out on each read and never raised through PropertyChanged, so a binding reads it
        /// only once unless refreshed.
        /// </summary>
        public DateTime MaxShipDate
        {
            get { return GetMaxShipDate(); }
        }

        /// <summary>
        /// Set by the view to show problems with the box being added; when it is null the problems
        /// are silently dropped.
        /// </summary>
        public Action<List<string>> ShowBoxProblems { get; set; }

        public ObservableCollection<SpeeDeePortalParcelModel> Parcels { get; private set; }
        public ObservableCollection<string> Printers { get; private set; }
        public ObservableCollection<string> Signatures { get; private set; }
        public ObservableCollection<string> WeightUnits { get; private set; }
        public ObservableCollection<string> DimensionUnits { get; private set; }

        /// <summary>
        /// Pass-through values so the view can bind maximum text lengths without reaching into the
        /// model type.
        /// </summary>
        public int ReferenceMaxLength { get { return SpeeDeePortalShipmentInformationModel.ReferenceMaxLength; } }
        public int DeliveryNotesMaxLength { get { return SpeeDeePortalShipmentInformationModel.DeliveryNotesMaxLength; } }
        #endregion

        /// <summary>
        /// Rebuilds every bound part of the screen from shipRequest and the saved parcel copy; it
        /// is used both at construction and by ResetToDefaults.
        /// </summary>
        private void InitializeDefaults()
        {
            ShipmentInformation = SpeeDeePortalSampleDataFactory.MapShipmentInformation(shipRequest, services, defaultPrinter);
            ShipFrom = SpeeDeePortalSampleDataFactory.MapShipFrom(shipRequest.ShipFrom);
            ShipTo = SpeeDeePortalSampleDataFactory.MapShipTo(shipRequest.ShipTo);
            // Cleared before refilling so a reset does not leave boxes from the previous state
            // behind.
            Parcels.Clear();
            // Cleared here so the note from an earlier load does not remain when the new state has
            // no declared value.
            DeclaredValueNote = null;
            if (startWithEmptyPackageList)
            {
                EvlaVia.Configuration.Entities.ShipmentInformation shipment = shipRequest.ShipmentInformation;
                // The note is shown only for a carrier declared value with a positive amount; a
                // missing or zero amount shows nothing.
                if (shipment != null && shipment.IsCarrierDv)
                {
                    if (shipment.DvAmount.HasValue)
                    {
                        if (shipment.DvAmount.Value > 0)
                        {
                            // Invariant culture keeps the decimal point as "." on any machine, for
                            // example 1234.5 becomes "$1234.50".
                            DeclaredValueNote = "Declared value from the order: $" + shipment.DvAmount.Value.ToString("0.00", CultureInfo.InvariantCulture) + ". Enter it on the boxes.";
                        }
                    }
                }
            }
            else
            {
                // Maps the saved copy, not shipRequest.Parcels, so the box list returns to how the
                // order looked when the window opened.
                foreach (SpeeDeePortalParcelModel parcel in SpeeDeePortalSampleDataFactory.MapParcels(originalParcels, shipRequest.ShipmentInformation, packageUom))
                {
                    Parcels.Add(parcel);
                }
            }
            // Done on both branches so the input row always starts blank with the package's
            // default units.
            ResetNewParcel();
        }

        public void ResetToDefaults()
        {
            InitializeDefaults();
            // An empty property name tells WPF that every property changed, which refreshes
            // bindings the individual setters did not raise, such as MaxShipDate.
            OnPropertyChanged(string.Empty);
        }

        private void ResetNewParcel()
        {
            // A new object instead of cleared fields, so the previous typed text is gone and both
            // units go back to the package defaults.
            NewParcel = new SpeeDeePortalParcelInput
            {
                WeightUnit = SpeeDeePortalSampleDataFactory.GetWeightUnit(packageUom),
                DimensionUnit = SpeeDeePortalSampleDataFactory.GetDimensionUnit(packageUom)
            };
        }

        #region Boxes
        public ICommand AddParcelCommand
        {
            get { if (addParcelCommand == null) addParcelCommand = new RelayCommand(ExecuteAddParcel, null); return addParcelCommand; }
        }

        public ICommand RemoveParcelCommand
        {
            get { if (removeParcelCommand == null) removeParcelCommand = new RelayCommand<SpeeDeePortalParcelModel>(ExecuteRemoveParcel, null); return removeParcelCommand; }
        }

        private void ExecuteAddParcel()
        {
            // Ignored while the screen is busy or locked, even if the button somehow stays
            // enabled.
            if (!CanEditParcels) { return; }
            // The input row is kept after a failure so the user can correct it; it is reset only
            // when the box was added.
            List<string> messages = AddParcel(NewParcel);
            if (messages.Count > 0)
            {
                if (ShowBoxProblems != null) { ShowBoxProblems(messages); }
                return;
            }
            ResetNewParcel();
        }

        /// <summary>
        /// Checks the typed-in numbers and adds them as a box when they pass.
        /// </summary>
        public List<string> AddParcel(SpeeDeePortalParcelInput input)
        {
            // A null input is reported with the weight message, so the caller always gets a
            // non-empty list and nothing is added.
            if (input == null) { return new List<string> { ThisBoxPrefix + "weight must be greater than 0." }; }
            List<string> messages = new List<string>();
            double? declaredValue;
            // A declared value that cannot be read is reported, and because any message blocks the
            // add, the box is not added even if all other fields are fine.
            if (!SpeeDeePortalParcelInput.TryReadDeclaredValue(input.DeclaredValueText, out declaredValue))
            {
                messages.Add(ThisBoxPrefix + "declared value must be a number.");
            }
            // Numbered one past the current count, which matches the list because RemoveParcel
            // keeps numbers running from 1 with no gaps.
            SpeeDeePortalParcelModel parcel = new SpeeDeePortalParcelModel
            {
                SequenceNumber = Parcels.Count + 1,
                Weight = SpeeDeePortalParcelInput.ReadNumber(input.WeightText),
                WeightUnit = input.WeightUnit ?? SpeeDeePortalSampleDataFactory.GetWeightUnit(packageUom),
                Length = SpeeDeePortalParcelInput.ReadNumber(input.LengthText),
                Width = SpeeDeePortalParcelInput.ReadNumber(input.WidthText),
                Height = SpeeDeePortalParcelInput.ReadNumber(input.HeightText),
                DimensionUnit = input.DimensionUnit ?? SpeeDeePortalSampleDataFactory.GetDimensionUnit(packageUom),
                DeclaredValue = declaredValue
            };
            // Runs the same checks as Validate, but with the "This box: " prefix, so a box that
            // could not pass Validate is never added here.
            messages.AddRange(CheckBox(parcel, ThisBoxPrefix));
            if (messages.Count == 0)
            {
                Parcels.Add(parcel);
            }
            return messages;
        }

        /// <summary>
        /// Setting the same value does nothing; a change also raises CanEditParcels, whose value
        /// depends on this field.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { if (isBusy == value) { return; } isBusy = value; OnPropertyChanged(); OnPropertyChanged("CanEditParcels"); }
        }

        public bool IsLocked
        {
            get { return isLocked; }
            set { if (isLocked == value) { return; } isLocked = value; OnPropertyChanged(); OnPropertyChanged("CanEditParcels"); }
        }

        /// <summary>
        /// True only while neither busy nor locked; both box commands check it before acting.
        /// </summary>
        public bool CanEditParcels
        {
            get { return !isBusy && !isLocked; }
        }

        private void ExecuteRemoveParcel(SpeeDeePortalParcelModel parcel)
        {
            if (!CanEditParcels) { return; }
            RemoveParcel(parcel);
        }

        /// <summary>
        /// Removes a box, keeping the box numbers in order.
        /// </summary>
        public void RemoveParcel(SpeeDeePortalParcelModel parcel)
        {
            // A null box or one not in the list is ignored, so a repeated remove does nothing.
            if (parcel == null || !Parcels.Contains(parcel)) { return; }
            Parcels.Remove(parcel);
            // Renumbers every remaining box from 1, for example removing box 2 of three turns box
            // 3 into box 2.
            for (int i = 0; i < Parcels.Count; i++)
            {
                Parcels[i].SequenceNumber = i + 1;
            }
        }
        #endregion

        #region Shipment validation
        /// <summary>
        /// Checks the whole shipment against SpeeDee's rules.
        /// </summary>
        public List<string> Validate(bool isShipAndPrint)
        {
            // Collects every problem rather than stopping at the first, so the user sees them all
            // at once; an empty list means the shipment may be sent.
            List<string> messages = new List<string>();
            // ShipmentInformation, ShipFrom and ShipTo are all set in InitializeDefaults and read
            // here without null checks.
            SpeeDeePortalShipmentInformationModel shipment = ShipmentInformation;

            if (!IsShipDateAllowed(shipment.ShipDate)) { messages.Add(GetShipDateMessage()); }
            // A printer is only needed when the label is printed right away.
            if (isShipAndPrint && string.IsNullOrWhiteSpace(shipment.PrinterName)) { messages.Add("Select a printer."); }

            ValidateAddress(messages, "Ship From", ShipFrom.Address1, ShipFrom.City, ShipFrom.StateProvinceCounty, ShipFrom.PostalCode, ShipFrom.CountryCodeIso);
            ValidateAddress(messages, "Ship To", ShipTo.Address1, ShipTo.City, ShipTo.StateProvinceCounty, ShipTo.PostalCode, ShipTo.CountryCodeIso);

            if (Parcels.Count == 0) { messages.Add("Add at least one box."); }
            // Sorted by box number so the messages read in the order the boxes are shown.
            foreach (SpeeDeePortalParcelModel parcel in Parcels.OrderBy(p => p.SequenceNumber))
            {
                messages.AddRange(ValidateBox(parcel));
            }
            return messages;
        }

        public static DateTime GetMaxShipDate()
        {
            // Today plus one calendar month: for the 31st of a month with 30 days, AddMonths
            // returns the 30th.
            return DateTime.Today.AddMonths(1);
        }

        /// <summary>
        /// A missing date is never allowed; the time part is dropped, so any time on the first or
        /// last allowed day passes.
        /// </summary>
        public static bool IsShipDateAllowed(DateTime? shipDate)
        {
            if (!shipDate.HasValue) { return false; }
            return shipDate.Value.Date >= DateTime.Today && shipDate.Value.Date <= GetMaxShipDate();
        }

        public static string GetShipDateMessage()
        {
            // Uses the same bounds as IsShipDateAllowed, written as MM/dd/yyyy in invariant
            // culture.
            return "Ship date must be between " + DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture)
                + " and " + GetMaxShipDate().ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + ".";
        }

        public static List<string> ValidateBox(SpeeDeePortalParcelModel parcel)
        {
            // Uses the box's own number in the prefix, for example "Box 3: ".
            return CheckBox(parcel, "Box " + parcel.SequenceNumber + ": ");
        }

        /// <summary>
        /// Checks one box's weight, size and declared value against SpeeDee's limits.
        /// Every message reads like: "{prefix}75 lb is over ... limit of 150 lb per box."
        /// </summary>
        public static List<string> CheckBox(SpeeDeePortalParcelModel parcel, string prefix)
        {
            // Checks are made on values converted to pounds and inches and rounded by the
            // factory's Round, so a box is judged in SpeeDee's units whatever unit it was typed
            // in.
            List<string> messages = new List<string>();
            double weightLb = SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertWeight(parcel.Weight, parcel.WeightUnit, "LB")).GetValueOrDefault();
            // A weight that rounds to zero counts as missing, as does a null weight.
            bool hasWeight = parcel.Weight.HasValue && weightLb > 0;
            if (!hasWeight) { messages.Add(prefix + "weight must be greater than 0."); }

            bool hasDimensions = HasDimensions(parcel);
            if (!hasDimensions) { messages.Add(prefix + "SpeeDee needs length, width and height for every box."); }

            // Only checked when a weight exists, so a missing weight gives one message rather than
            // two.
            if (hasWeight && weightLb > MaxBoxWeightLb)
            {
                // For a box typed in kilograms, the typed kilogram value is added in brackets
                // after the converted pounds.
                string kilograms = parcel.WeightUnit == "KG" ? " (" + Format(parcel.Weight.Value) + " kg)" : "";
                messages.Add(prefix + Format(weightLb) + " lb" + kilograms + " is over SpeeDee's limit of 150 lb per box.");
            }

            // Size limits are checked only when all three sides are present, which also makes the
            // .Value reads on the next lines safe.
            if (hasDimensions)
            {
                double[] sides = new double[]
                {
                    SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Length, parcel.DimensionUnit, "IN")).GetValueOrDefault(),
                    SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Width, parcel.DimensionUnit, "IN")).GetValueOrDefault(),
                    SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Height, parcel.DimensionUnit, "IN")).GetValueOrDefault()
                };
                // Typed values in the box's own unit, used only to repeat the size in centimetres
                // in the messages.
                double[] typedSides = new double[] { parcel.Length.Value, parcel.Width.Value, parcel.Height.Value };
                bool isCentimeters = parcel.DimensionUnit == "CM";
                // Rounded to two places before the compare. Example: 60 x 30 x 20 in gives 60 + 2
                // x (30 + 20) = 160, under the 170 limit; 70 x 30 x 20 gives 170, which is not
                // over it.
                double girthPlusLength = Math.Round(LengthPlusGirth(sides), 2);
                if (girthPlusLength > MaxLengthPlusGirthIn)
                {
                    string centimeters = isCentimeters ? " (" + Format(LengthPlusGirth(typedSides)) + " cm)" : "";
                    messages.Add(prefix + "length plus girth is " + Format(girthPlusLength) + " in" + centimeters + "; SpeeDee's limit is 170 in.");
                }
                // The longest converted side is compared, so a box of 121 x 10 x 10 in fails here
                // even though its length plus girth is only 161.
                double longestSide = sides.Max();
                if (longestSide > MaxLongestSideIn)
                {
                    string centimeters = isCentimeters ? " (" + Format(typedSides.Max()) + " cm)" : "";
                    messages.Add(prefix + "the longest side is " + Format(longestSide) + " in" + centimeters + "; SpeeDee's limit is 120 in (10 ft).");
                }
            }

            // A missing declared value is allowed; it just means none is sent.
            if (parcel.DeclaredValue.HasValue)
            {
                if (parcel.DeclaredValue.Value < 0)
                {
                    messages.Add(prefix + "declared value cannot be negative.");
                }
                else if (Math.Round(parcel.DeclaredValue.Value, 2) > MaxDeclaredValuePerBox)
                {
                    messages.Add(prefix + "declared value $" + parcel.DeclaredValue.Value.ToString("#,##0.00", CultureInfo.InvariantCulture) + " is over SpeeDee's limit of $5,000 per box.");
                }
            }
            return messages;
        }

        /// <summary>
        /// True when all three sides are real lengths to SpeeDee (a typed 0 does not count).
        /// </summary>
        public static bool HasDimensions(SpeeDeePortalParcelModel parcel)
        {
            // Each side is converted to inches and rounded before the test, so a side so small
            // that it rounds to 0 counts as missing.
            return IsSentPositive(parcel.Length, parcel.DimensionUnit) && IsSentPositive(parcel.Width, parcel.DimensionUnit) && IsSentPositive(parcel.Height, parcel.DimensionUnit);
        }

        private static bool IsSentPositive(double? side, string dimensionUnit)
        {
            return side.HasValue && SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertDimension(side, dimensionUnit, "IN")).GetValueOrDefault() > 0;
        }

        /// <summary>
        /// The longest side plus twice the other two: sides 30, 20 and 10 give 30 + 2 x (60 - 30) =
        /// 90.
        /// </summary>
        private static double LengthPlusGirth(double[] sides)
        {
            double longest = sides.Max();
            return longest + 2 * (sides.Sum() - longest);
        }

        /// <summary>
        /// Up to two decimals with trailing zeros dropped, so 150 prints as "150" and 12.5 as
        /// "12.5".
        /// </summary>
        private static string Format(double value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds messages for one address under the given name; length limits are checked on trimmed
        /// text.
        /// </summary>
        private static void ValidateAddress(List<string> messages, string name, string address1, string city, string state, string zip, string country)
        {
            if (string.IsNullOrWhiteSpace(address1)) { messages.Add(name + ": Address 1 is required."); }
            else if (address1.Trim().Length > MaxAddressLength) { messages.Add(name + ": Address 1 can be at most 256 characters."); }
            if (string.IsNullOrWhiteSpace(city)) { messages.Add(name + ": City is required."); }
            else if (city.Trim().Length > MaxAddressLength) { messages.Add(name + ": City can be at most 256 characters."); }
            if (string.IsNullOrWhiteSpace(state)) { messages.Add(name + ": State is required."); }
            // The ZIP is trimmed before matching, so spaces around it are accepted.
            if (string.IsNullOrWhiteSpace(zip) || !ZipRegex.IsMatch(zip.Trim())) { messages.Add(name + ": ZIP must be 5 digits or ZIP+4."); }
            // A blank country counts as the United States, so only a country that is filled in and
            // not US or USA is refused.
            if (!IsUnitedStates(country))
            {
                messages.Add(name + ": SpeeDee ships within the United States only (country " + country + ").");
            }
        }

        public static bool IsUnitedStates(string countryCode)
        {
            if (string.IsNullOrWhiteSpace(countryCode)) { return true; }
            // Trimmed and upper-cased, so " us " and "usa" both pass.
            string code = countryCode.Trim().ToUpperInvariant();
            return code == "US" || code == "USA";
        }

        /// <summary>
        /// If SpeeDee could not route the order, say where the problem is most likely to be, in plain words.
        /// </summary>
        public static List<ErrorModel> AddServiceAreaHint(List<ErrorModel> errors)
        {
            // Works on a copy, so the caller's list is not changed; a null list gives an empty
            // result.
            List<ErrorModel> result = new List<ErrorModel>(errors ?? new List<ErrorModel>());
            // Matches "service area" or "service zone" anywhere in a description, ignoring case;
            // null entries and blank descriptions are skipped.
            bool isAboutServiceArea = result.Any(e => e != null && !string.IsNullOrWhiteSpace(e.Description)
                && (e.Description.IndexOf("service area", StringComparison.OrdinalIgnoreCase) >= 0 || e.Description.IndexOf("service zone", StringComparison.OrdinalIgnoreCase) >= 0));
            if (isAboutServiceArea)
            {
                result.Add(new ErrorModel { Code = "HINT", Description = ServiceAreaHint });
            }
            return result;
        }

        /// <summary>
        /// The warning text when SpeeDee priced the order at zero, or null when there is nothing to say.
        /// </summary>
        public static string GetZeroPriceWarning(bool isCallSucceeded, double total)
        {
            // Rounded to cents first, so a total of 0.004 still counts as zero; a failed call
            // never gives the warning.
            return isCallSucceeded && Math.Round(total, 2) == 0 ? NoPriceWarning : null;
        }
        #endregion

        #region Request
        /// <summary>
        /// Splits what SpeeDee returned into the base rate and the charges for options, for the screens.
        /// </summary>
        public static SpeeDeePortalChargeSummary SummarizeCharges(List<SpeeDeePortalCharge> charges, double total)
        {
            // Total comes from the parameter, not from adding up the charges, so Base plus Extras
            // need not equal it.
            SpeeDeePortalChargeSummary summary = new SpeeDeePortalChargeSummary { Total = Math.Round(total, 2) };
            // Zero and negative prices are skipped and appear neither in the sums nor in the
            // lines. Example: ITEMPRICE 10 and DAS 2.5 give Base 10, Extras 2.5 and the lines
            // "Base rate: 10.00" and "Delivery area surcharge: 2.50".
            foreach (SpeeDeePortalCharge charge in (charges ?? new List<SpeeDeePortalCharge>()).Where(c => c.Price > 0))
            {
                string name = (charge.Name ?? "").Trim().ToUpperInvariant();
                // These three are rate charges; anything else, including names not listed in
                // GetChargeName, counts as an extra.
                if (name == "ITEMPRICE" || name == "SHIPMENTWEIGHT" || name == "OVERSIZE")
                {
                    summary.Base += charge.Price;
                }
                else
                {
                    summary.Extras += charge.Price;
                }
                summary.Lines.Add(GetChargeName(charge.Name) + ": " + charge.Price.ToString("0.00", CultureInfo.InvariantCulture));
            }
            // The sums are rounded to cents after adding to smooth out double rounding, for
            // example 0.1 + 0.2 gives 0.3.
            summary.Base = Math.Round(summary.Base, 2);
            summary.Extras = Math.Round(summary.Extras, 2);
            return summary;
        }

        /// <summary>
        /// The text a person sees for one SpeeDee charge.
        /// </summary>
        public static string GetChargeName(string id)
        {
            // Matching ignores case and surrounding spaces; an unknown id is returned as given,
            // and null stays null.
            switch ((id ?? "").Trim().ToUpperInvariant())
            {
                case "ITEMPRICE": return "Base rate";
                case "SHIPMENTWEIGHT": return "Shipment weight rate";
                case "OVERSIZE": return "Oversize";
                case "AOD": return "Direct signature";
                case "AODINDIRECT": return "Indirect signature";
                case "AODSIGNATURE": return "Adult signature (21+)";
                case "DECLAREDVALUE": return "Declared value";
                case "DAS": return "Delivery area surcharge";
                case "METRO": return "Metro";
                case "FERRY": return "Island ferry";
                default: return id;
            }
        }

        /// <summary>
        /// The request to send to SpeeDee, from what is on the screen.
        /// </summary>
        public SpeeDeePortalOrderRequest BuildRequest()
        {
            // Reads the current screen state; the shipment should have passed Validate first,
            // since nothing here rejects bad values.
            SpeeDeePortalShipmentInformationModel shipment = ShipmentInformation;
            SpeeDeePortalOrderRequest request = new SpeeDeePortalOrderRequest
            {
                PickupAddress = ToAddress(ShipFrom.Company, ShipFrom.Address1, ShipFrom.Address2, ShipFrom.City, ShipFrom.StateProvinceCounty, ShipFrom.PostalCode, false),
                PickupContactInfo = ToContact(ShipFrom.Attention, ShipFrom.Company, ShipFrom.Telephone, ShipFrom.Email, false),
                DropoffAddress = ToAddress(ShipTo.Company, ShipTo.Address1, ShipTo.Address2, ShipTo.City, ShipTo.StateProvinceCounty, ShipTo.PostalCode, true),
                DropoffContactInfo = ToContact(ShipTo.Attention, ShipTo.Company, ShipTo.Telephone, ShipTo.Email, true),
                DropoffNotes = Blank(SpeeDeePortalSampleDataFactory.CleanDeliveryNotes(shipment.DeliveryNotes)),
                ServiceLevelId = "PACKAGE_PARCEL",
                VehicleTypeId = "STEPVAN",
                ReadyAt = shipment.ShipDate.HasValue ? SpeeDeePortalApi.GetReadyAt(shipment.ShipDate.Value) : (DateTimeOffset?)null,
                ReferenceNumber1 = Blank(SpeeDeePortalSampleDataFactory.CleanReference(shipment.Reference1)),
                ReferenceNumber3 = Blank(SpeeDeePortalSampleDataFactory.CleanReference(shipment.Reference3)),
                Metadata = new Dictionary<string, string>
                {
                    { "EvlaViaShipRequestId", shipRequest.Id.ToString(CultureInfo.InvariantCulture) },
                    { "EvlaViaPC", pcId }
                }
            };
            // "None" or any text not in the signature list gives null, and then ExtraFees is not
            // set at all.
            string signatureFeeId = GetSignatureFeeId(shipment.Signature);
            if (signatureFeeId != null)
            {
                request.ExtraFees = new List<SpeeDeePortalExtraFee> { new SpeeDeePortalExtraFee { ExtraFeeId = signatureFeeId, Quantity = 1 } };
            }
            // Items are added in box-number order, which MapShipResult relies on when it pairs
            // returned items with boxes by position.
            foreach (SpeeDeePortalParcelModel parcel in Parcels.OrderBy(p => p.SequenceNumber))
            {
                // Weight and sides are converted to pounds and inches here without the rounding
                // CheckBox applies; missing values become 0.
                SpeeDeePortalItem item = new SpeeDeePortalItem
                {
                    ParcelTypeId = "BOX",
                    Weight = SpeeDeePortalSampleDataFactory.ConvertWeight(parcel.Weight, parcel.WeightUnit, "LB").GetValueOrDefault(),
                    Length = SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Length, parcel.DimensionUnit, "IN").GetValueOrDefault(),
                    Width = SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Width, parcel.DimensionUnit, "IN").GetValueOrDefault(),
                    Height = SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Height, parcel.DimensionUnit, "IN").GetValueOrDefault()
                };
                // Only a positive declared value is sent, as a DECLAREDVALUE user field formatted
                // with two decimals.
                if (parcel.DeclaredValue.HasValue && parcel.DeclaredValue.Value > 0)
                {
                    item.UserFields = new List<SpeeDeePortalUserField> { new SpeeDeePortalUserField { UserFieldId = "DECLAREDVALUE", Value = parcel.DeclaredValue.Value.ToString("0.00", CultureInfo.InvariantCulture) } };
                }
                request.Items.Add(item);
            }
            return request;
        }

        /// <summary>
        /// Maps the exact Signatures texts to SpeeDee fee ids; any other text, "None" included,
        /// gives null.
        /// </summary>
        public static string GetSignatureFeeId(string signature)
        {
            if (signature == "Indirect") { return "AODINDIRECT"; }
            if (signature == "Direct") { return "AOD"; }
            if (signature == "Adult (21+)") { return "AODSIGNATURE"; }
            return null;
        }

        /// <summary>
        /// Turns SpeeDee's answer into the ship result the warehouse keeps. Tracking per box.
        /// </summary>
        public ShipResult MapShipResult(string orderId, List<SpeeDeePortalOrderItem> items, double total)
        {
            // Call only after a successful order; items must not be null, because it is sorted
            // without a check.
            SpeeDeePortalShipmentInformationModel shipment = ShipmentInformation;
            // The stored result uses the package's units, not SpeeDee's pounds and inches, so
            // values are converted back.
            string weightUnit = SpeeDeePortalSampleDataFactory.GetWeightUnit(packageUom);
            string dimensionUnit = SpeeDeePortalSampleDataFactory.GetDimensionUnit(packageUom);
            List<SpeeDeePortalParcelModel> boxes = Parcels.OrderBy(p => p.SequenceNumber).ToList();
            // Sorted by ItemNumber so item i pairs with box i; this assumes SpeeDee numbers items
            // in the order BuildRequest sent them.
            List<SpeeDeePortalOrderItem> returnedItems = items.OrderBy(i => i.ItemNumber).ToList();

            ShipResult result = new ShipResult();
            string reference1 = SpeeDeePortalSampleDataFactory.CleanReference(shipment.Reference1);
            string reference3 = SpeeDeePortalSampleDataFactory.CleanReference(shipment.Reference3);
            string notes = SpeeDeePortalSampleDataFactory.CleanDeliveryNotes(shipment.DeliveryNotes);
            double fullWeight = 0;
            double declaredValue = 0;
            for (int i = 0; i < boxes.Count; i++)
            {
                SpeeDeePortalParcelModel parcel = boxes[i];
                // Boxes beyond the returned items get no tracking number instead of failing.
                string tracking = i < returnedItems.Count ? returnedItems[i].Barcode : null;
                // Written onto the screen model too, so the window can show tracking for each box.
                parcel.TrackingNumber = tracking;
                double weight = SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertWeight(parcel.Weight, parcel.WeightUnit, weightUnit)).GetValueOrDefault();
                // Only positive declared values count, in line with what BuildRequest sent.
                double boxDeclaredValue = parcel.DeclaredValue.HasValue && parcel.DeclaredValue.Value > 0 ? parcel.DeclaredValue.Value : 0;
                fullWeight += weight;
                declaredValue += boxDeclaredValue;
                result.Parcels.Add(new Parcel
                {
                    ParActualWeight = weight,
                    Length = SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Length, parcel.DimensionUnit, dimensionUnit)),
                    Width = SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Width, parcel.DimensionUnit, dimensionUnit)),
                    Height = SpeeDeePortalSampleDataFactory.Round(SpeeDeePortalSampleDataFactory.ConvertDimension(parcel.Height, parcel.DimensionUnit, dimensionUnit)),
                    TrackingNumber = tracking,
                    DvAmount = boxDeclaredValue > 0 ? boxDeclaredValue : (double?)null,
                    IsCarrierDV = boxDeclaredValue > 0,
                    Reference1 = reference1,
                    Reference3 = reference3
                });
            }
            // The first returned item's barcode is used as both the master and the shipment
            // tracking number.
            string mainTrackingNumber = returnedItems.Count > 0 ? returnedItems[0].Barcode : null;
            result.ShipmentInformation.Carrier = EvlaVia.Common.Enums.Carriers.SpeeDeePortal.ToString();
            result.ShipmentInformation.ServiceName = shipment.Service == null ? null : shipment.Service.ServiceName;
            result.ShipmentInformation.ServiceCode = shipment.Service == null ? null : shipment.Service.ServiceCode;
            result.ShipmentInformation.ShipDate = (shipment.ShipDate ?? DateTime.Today).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            result.ShipmentInformation.MasterTrackingNumber = mainTrackingNumber;
            result.ShipmentInformation.TrackingNumber = mainTrackingNumber;
            result.ShipmentInformation.LoadID = orderId;
            // Counts what SpeeDee returned, which can differ from the number of boxes on screen.
            result.ShipmentInformation.NumberOfParcels = returnedItems.Count;
            result.ShipmentInformation.ShipActualWeight = Math.Round(fullWeight, 2);
            result.ShipmentInformation.ShipmentWeightUom = weightUnit.ToLowerInvariant();
            // SpeeDee gives a single total, so every charge field is set to it.
            result.ShipmentInformation.ShipmentPublishedCharge = total;
            result.ShipmentInformation.ShipmentNegotiatedCharge = total;
            result.ShipmentInformation.ShipmentAndHandlingPublishedCharge = total;
            result.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = total;
            result.ShipmentInformation.ErpFreightCharge = result.ShipmentInformation.ShipmentNegotiatedCharge;
            result.ShipmentInformation.ErpFreightCost = result.ShipmentInformation.ShipmentPublishedCharge;
            result.ShipmentInformation.CurrencyCode = "USD";
            result.ShipmentInformation.IsDelConfirmIndirectSig = shipment.Signature == "Indirect";
            result.ShipmentInformation.IsDelConfirmDirectSig = shipment.Signature == "Direct";
            result.ShipmentInformation.IsDelConfirmAdultSig = shipment.Signature == "Adult (21+)";
            result.ShipmentInformation.IsCOD = false;
            result.ShipmentInformation.CODAmount = null;
            result.ShipmentInformation.IsCarrierDv = declaredValue > 0;
            // The sum of positive box values, rounded to cents, or null when no box has one.
            result.ShipmentInformation.DvAmount = declaredValue > 0 ? Math.Round(declaredValue, 2) : (double?)null;
            result.ShipmentInformation.EDILabelType = "ZPL";
            result.ShipmentInformation.Reference1 = reference1;
            result.ShipmentInformation.Reference3 = reference3;
            result.ShipmentInformation.SpecialInstructionsForDelivery = notes;

            string address2;
            string address3;
            // Cleans Address2 and then splits it into Address2 and Address3 so that it fits the
            // ShipTo column size.
            SpeeDeePortalSampleDataFactory.SplitAddress2(SpeeDeePortalSampleDataFactory.CleanAddressText(ShipTo.Address2, MaxAddressLength), SpeeDeePortalColumns.ShipToSize("Address2"), out address2, out address3);
            // Drop-off fields are cleaned to the ShipTo column sizes, the same way BuildRequest
            // did, so what is stored matches what was sent.
            result.ShipTo = new EvlaVia.Configuration.Entities.ShipTo
            {
                Company = AddressText(ShipTo.Company, "Company", true, MaxAddressLength),
                Attention = AddressText(ShipTo.Attention, "Attention", true, MaxAddressLength),
                Address1 = AddressText(ShipTo.Address1, "Address1", true, MaxAddressLength),
                Address2 = address2,
                Address3 = address3,
                City = AddressText(ShipTo.City, "City", true, MaxAddressLength),
                StateProvinceCounty = StateText(ShipTo.StateProvinceCounty, true),
                PostalCode = AddressText(ShipTo.PostalCode, "PostalCode", true, MaxAddressLength),
                CountryCodeIso = AddressText(ShipTo.CountryCodeIso, "CountryCodeIso", true, MaxAddressLength),
                CountryName = AddressText(ShipTo.CountryName, "CountryName", true, MaxAddressLength),
                Telephone = AddressText(ShipTo.Telephone, "Telephone", true, MaxAddressLength)
            };
            // Fit returns a note for each value it changed to fit the columns; each one is logged
            // with the order id.
            foreach (string note in SpeeDeePortalColumns.Fit(result))
            {
                LogHelper.LogMessage("SpeeDee Portal: " + note + " to fit EvlaVia's columns (order " + orderId + ").", "", "MapShipResult");
            }
            return result;
        }
        #endregion

        #region Conversions and display
        /// <summary>
        /// isDropoff decides the length limits: drop-off text is cut to the ShipTo column sizes,
        /// pickup text to MaxAddressLength.
        /// </summary>
        private static SpeeDeePortalAddress ToAddress(string company, string address1, string address2, string city, string state, string zip, bool isDropoff)
        {
            return new SpeeDeePortalAddress
            {
                Company = Blank(AddressText(company, "Company", isDropoff, MaxAddressLength)),
                AddressLine1 = AddressText(address1, "Address1", isDropoff, MaxAddressLength),
                AddressLine2 = Blank(SpeeDeePortalSampleDataFactory.CleanAddressText(address2, MaxAddressLength)),
                City = AddressText(city, "City", isDropoff, MaxAddressLength),
                StateProvince = StateText(state, isDropoff),
                PostalCode = AddressText(zip, "PostalCode", isDropoff, MaxAddressLength)
            };
        }

        private static SpeeDeePortalContact ToContact(string attention, string company, string phone, string email, bool isDropoff)
        {
            // Uses the attention name when there is one and falls back to the company; pickup
            // names are cut to 100 characters.
            string name = !string.IsNullOrWhiteSpace(attention) ? AddressText(attention, "Attention", isDropoff, 100) : AddressText(company, "Company", isDropoff, 100);
            return new SpeeDeePortalContact
            {
                Name = Blank(name),
                PhoneNumber = Blank(AddressText(phone, "Telephone", isDropoff, 30)),
                Email = Blank(SpeeDeePortalSampleDataFactory.Truncate(email, 80)),
                Language = "en"
            };
        }

        private static string AddressText(string value, string shipToField, bool isDropoff, int pickupMaxLength = MaxAddressLength)
        {
            // For a drop-off, the ShipTo column named by shipToField sets the limit so the text
            // also fits what MapShipResult stores; for a pickup, the given maximum is used.
            int size = isDropoff ? SpeeDeePortalColumns.ShipToSize(shipToField) : pickupMaxLength;
            return SpeeDeePortalSampleDataFactory.CleanAddressText(value, size);
        }

        private static string StateText(string value, bool isDropoff)
        {
            string text = AddressText(value, "StateProvinceCounty", isDropoff, MaxAddressLength);
            // Upper-cased after cleaning so a state typed as "ca" is sent as "CA"; a null stays
            // null.
            return text == null ? null : text.ToUpperInvariant();
        }

        private static string Blank(string value)
        {
            // Turns blank text into null, so empty optional fields are left out of the request
            // instead of being sent as empty strings.
            return string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>
        /// The caller's member name is filled in by the compiler, so setters can call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
