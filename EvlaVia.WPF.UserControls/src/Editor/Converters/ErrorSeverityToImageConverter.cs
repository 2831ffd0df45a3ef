/*
 * Picks the icon for a diagnostic's severity during binding by looking up a key in the
 * application's resources.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using EvlaVia.WPF.UserControls.Editor.Enums;

namespace EvlaVia.WPF.UserControls.Editor.Converters
{
    public class ErrorSeverityToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var severity = (ErrorSeverity)value;

            // Error maps to ErrorImage, Warning to WarningImage, and any other severity to
            // InfoImage. The resource indexer returns null for an absent key, so a missing icon
            // shows nothing.
            var key = severity == ErrorSeverity.Error ? "ErrorImage" : severity == ErrorSeverity.Warning ? "WarningImage" : "InfoImage";

            return Application.Current.Resources[key];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
