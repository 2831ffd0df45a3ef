/*
 * Turns a Roslyn tagged-text array into a wrapping TextBlock with one coloured run per part. Each
 * run's colour comes from mapping its tag to a classification name, then that name to a colour.
 * ConvertBack is not supported.
 */
using Microsoft.CodeAnalysis;

using EvlaVia.WPF.UserControls.Editor.Controls;

using System;
using System.Collections.Immutable;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;

namespace EvlaVia.WPF.UserControls.Editor.Converters
{
    public class TaggedTextListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = (ImmutableArray<TaggedText>)value;
            // A default ImmutableArray throws when enumerated. This case, such as a completion
            // summary still loading, shows "..." instead.
            if (text.IsDefault)
                return "...";
            return CreateTextBlock(text);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static TextBlock CreateTextBlock(ImmutableArray<TaggedText> text)
        {
            // MaxWidth 600 with wrapping makes long descriptions break onto new lines instead of
            // widening the block past 600 units.
            var retval = new TextBlock() { MaxWidth = 600, TextWrapping = System.Windows.TextWrapping.Wrap };
            foreach (var item in text)
                retval.Inlines.Add(CreateRun(item));
            return retval;
        }

        private static Run CreateRun(TaggedText text)
        {
            var run = new Run(text.ToString());
            var typeName = ClassificationTags.GetClassificationTypeName(text.Tag);
            run.Foreground = new SolidColorBrush(CodeHighlightColors.GetColor(typeName));
            return run;
        }
    }

}
