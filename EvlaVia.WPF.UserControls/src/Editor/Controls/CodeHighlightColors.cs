/*
 * The colours of the code editor's classifications; anything not listed is black.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace EvlaVia.WPF.UserControls.Editor.Controls
{
    public static class CodeHighlightColors
    {
        private static readonly Dictionary<string, Color> Colors = new Dictionary<string, Color>
        {
            { "keyword", System.Windows.Media.Colors.Blue },
            { "class name", Color.FromRgb(43, 145, 175) },
            { "struct name", Color.FromRgb(43, 145, 175) },
            { "interface name", Color.FromRgb(43, 145, 175) },
            { "enum name", Color.FromRgb(43, 145, 175) },
            { "delegate name", Color.FromRgb(43, 145, 175) },
            { "type parameter name", Color.FromRgb(43, 145, 175) },
            { "string", Color.FromRgb(163, 21, 21) },
            { "number", Color.FromRgb(9, 134, 88) },
            { "method name", Color.FromRgb(116, 83, 31) },
        };

        public static Color GetColor(string classificationTypeName)
        {
            return classificationTypeName != null && Colors.TryGetValue(classificationTypeName, out Color color) ? color : System.Windows.Media.Colors.Black;
        }
    }
}
