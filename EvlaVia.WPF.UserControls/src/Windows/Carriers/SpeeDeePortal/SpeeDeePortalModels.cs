using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using ComponentModel = System.ComponentModel;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// Parcel model for the SpeeDee parcel editor.
    /// </summary>
    public class SpeeDeePortalParcelModel : ComponentModel.INotifyPropertyChanged
    {
        private int sequenceNumber;

        /// <summary>
        /// SequenceNumber
        /// </summary>
        public int SequenceNumber
        {
            get
            {
                return this.sequenceNumber;
            }

            set
            {
                this.sequenceNumber = value;
                this.OnPropertyChanged();
            }
        }

        public double? Weight
        {
            get; set;
        }

        public string WeightUnit
        {
            get; set;
        }

        public double? Length
        {
            get; set;
        }

        public double? Width
        {
            get; set;
        }

        public double? Height
        {
            get; set;
        }

        public string DimensionUnit
        {
            get; set;
        }

        public double? DeclaredValue
        {
            get; set;
        }

        public string TrackingNumber
        {
            get; set;
        }

        public event ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Binding target for the editor's parcel grid cells, holding the entered text and
    /// helpers to validate and parse non-negative decimal text.
    /// </summary>
    public class SpeeDeePortalParcelInput : ComponentModel.INotifyPropertyChanged
    {
        // Whole or fractional non-negative decimals only.
        private static readonly Regex NumberText = new Regex(@"^\d*\.?\d*$");

        private string weightText;
        private string lengthText;
        private string widthText;
        private string heightText;
        private string declaredValueText;
        /// <summary>
        /// WeightText
        /// </summary>
        public string WeightText
        {
            get
            {
                return this.weightText;
            }

            set
            {
                this.weightText = value;
                this.OnPropertyChanged();
            }
        }
        public string WeightUnit
        {
            get; set;
        }

        /// <summary>
        /// LengthText
        /// </summary>
        public string LengthText
        {
            get
            {
                return this.lengthText;
            }

            set
            {
                this.lengthText = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// WidthText
        /// </summary>
        public string WidthText
        {
            get
            {
                return this.widthText;
            }

            set
            {
                this.widthText = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// HeightText
        /// </summary>
        public string HeightText
        {
            get
            {
                return this.heightText;
            }

            set
            {
                this.heightText = value;
                this.OnPropertyChanged();
            }
        }
        public string DimensionUnit
        {
            get; set;
        }

        /// <summary>
        /// DeclaredValueText
        /// </summary>
        public string DeclaredValueText
        {
            get
            {
                return this.declaredValueText;
            }

            set
            {
                this.declaredValueText = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Returns true for a well-formed non-negative (possibly fractional) decimal: empty, or matching
        /// digits with at most one decimal point.
        /// </summary>
        /// <param name="text">cell text to validate</param>
        public static bool IsNumberText(string text)
        {
            return text != null && NumberText.IsMatch(text);
        }

        /// <summary>
        /// Parses non-negative decimal text using the invariant culture; null for blank or unparsable input.
        /// </summary>
        /// <param name="text">cell text</param>
        public static double? ReadNumber(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            // Trim and demand a clean non-negative decimal before parsing.
            string trimmed = text.Trim();

            double value;
            return IsNumberText(trimmed) && double.TryParse(trimmed, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value)
                ? value
                : (double?)null;
        }

        public static bool TryReadDeclaredValue(string text, out double? value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            value = ReadNumber(text);
            return value.HasValue;
        }

        public event ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
