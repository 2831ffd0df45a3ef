/*
 * Multi-value converter that picks between two styles by a node type string. values[0] holds the
 * type, and values[1] and values[2] hold the two styles.
 */
using System;
using System.Windows.Markup;
using System.Windows.Data;

using System.Windows;
using System.Globalization;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    public class StyleConverter : IMultiValueConverter
    {
        public object Convert(object[] values,
                              Type targetType,
                              object parameter,
                              CultureInfo culture)
        {
            string nodeType = (values[0] as String);
            Style first = (values[1] as Style);
            Style second = (values[2] as Style);
            // The match is exact and case-sensitive: only "variableRow" gets the first style. Any
            // other string, a null or a non-string gets the second.
            if (!"variableRow".Equals(nodeType))
            {
                return second;
            }
            else
            {
                return first;
            }

        }

        public object[] ConvertBack(object value,
                                    Type[] targetTypes,
                                    object parameter,
                                    CultureInfo culture)
        {
            // Supports one-way binding only; any binding that writes back throws.
            throw new NotSupportedException();
        }

    }
}
