/*
 * Maps the tag of a Roslyn tagged-text part (TextTags) to the classification name the code colours are
 * kept under.
 */
using Microsoft.CodeAnalysis;

namespace EvlaVia.WPF.UserControls.Editor.Controls
{
    public static class ClassificationTags
    {
        public static string GetClassificationTypeName(string textTag)
        {
            switch (textTag)
            {
                case TextTags.Keyword: return "keyword";
                case TextTags.Class:
                case TextTags.Record: return "class name";
                case TextTags.Struct: return "struct name";
                case TextTags.Interface: return "interface name";
                case TextTags.Enum: return "enum name";
                case TextTags.Delegate: return "delegate name";
                case TextTags.TypeParameter: return "type parameter name";
                case TextTags.Method:
                case TextTags.ExtensionMethod: return "method name";
                case TextTags.Property: return "property name";
                case TextTags.Field: return "field name";
                case TextTags.EnumMember: return "enum member name";
                case TextTags.Event: return "event name";
                case TextTags.Local:
                case TextTags.RangeVariable: return "local name";
                case TextTags.Parameter: return "parameter name";
                case TextTags.Namespace: return "namespace name";
                case TextTags.StringLiteral: return "string";
                case TextTags.NumericLiteral: return "number";
                case TextTags.Operator: return "operator";
                case TextTags.Punctuation: return "punctuation";
                default: return "text";
            }
        }
    }
}
