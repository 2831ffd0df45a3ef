using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// Converts dimension bindings to a single UI value:
    /// formatted dimensions on valid input, or a "Required"/red-foreground placeholder while
    /// missing or non-positive values are present.
    /// </summary>
    public class SpeeDeePortalDimensionConverter : IMultiValueConverter
    {
        // Cached frozen brushes: created once, shared by every converter instance.
        private static Brush CreateFrozenBrush(Color color)
        {
            var brush = new SolidColorBrush(color);
            brush.Freeze();
            return brush;
        }

        // Gray-blue text used for the rendered dimensions.
        private static readonly Brush NormalBrush = CreateFrozenBrush(Color.FromRgb(44, 62, 80));

        // Placeholder text shown while required dimensions are missing or invalid.
        public const string RequiredText = "Required";

        /// <summary>
        /// Formats the bound values as "W x L x H unit", or returns the required placeholder
        /// (foreground variant colors it red).
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings: 0=Width, 1=Length, 2=Height, 3=unit.
            bool requiredMissing = values == null || values.Length < 4
                || IsMissing(values[0]) || IsMissing(values[1]) || IsMissing(values[2]);

            if (string.Equals(parameter as string, "Foreground", StringComparison.Ordinal))
            {
                return requiredMissing ? Brushes.Red : NormalBrush;
            }

            if (requiredMissing)
            {
                return RequiredText;
            }

            return Format(values[0]) + " x " + Format(values[1]) + " x " + Format(values[2]) + " " + (values[3] == null ? "" : values[3].ToString());
        }

        /// <summary>
        /// One-way formatting only: the converter never writes back to its bindings.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Missing = null / DependencyProperty.UnsetValue / unparsable / non-positive.
        /// </summary>
        /// <param name="value">bound value</param>
        private static bool IsMissing(object value)
        {
            if (value == null || value == DependencyProperty.UnsetValue)
            {
                return true;
            }

            double number;
            if (!double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float,
                    CultureInfo.InvariantCulture, out number))
            {
                return true;
            }

            return number <= 0;
        }

        /// <summary>
        /// Formats a dimension with up to two decimals using the invariant culture.
        /// </summary>
        /// <param name="value">bound value</param>
        private static string Format(object value)
        {
            return System.Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
