using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using EvlaVia.Configuration.SystemSetup;

namespace EvlaVia.Formulas.Core
{
    // The namespaces every formula imports unless the workspace configures its own list.
    public static class FormulaUsings
    {
        public static readonly ReadOnlyCollection<string> Defaults = new ReadOnlyCollection<string>(new[]
        {
            "EvlaVia.Configuration.Entities",
            "AutoMapper",
            "System",
            "System.Windows",
            "System.Data",
            "System.Data.SqlClient",
            "System.Linq",
            "System.Security",
            "System.Web",
            "System.Collections",
            "System.Collections.Generic",
            "System.ComponentModel",
            "EvlaVia.Configuration",
            "EvlaVia.WPF.UserControls.Prompts",
            "EvlaVia.Helpers.AdoDotNet",
            "EvlaVia.Helpers.Library",
            "System.Dynamic",
            "System.Reflection",
            "System.Runtime.Serialization.Formatters.Soap",
            "System.Web.Services",
            "System.IO.Compression",
            "EvlaVia.CarrierApi",
            "EvlaVia.CarrierApi.UPS",
            "EvlaVia.CarrierApi.FedEx",
            "EvlaVia.CarrierApi.USPS",
            "EvlaVia.CarrierApi.PurolatorC",
            "EvlaVia.CarrierApi.Common",
            "EvlaVia.Configuration.Entities.Partials.Extensions",
            "System.Drawing",
            "System.Windows.Controls"
        });

        private static bool _readFailureLogged;

        // The configured list, or the default when none is set.
        public static List<string> GetAll()
        {
            try
            {
                return Clean(FormulaUsingsConfig.IsConfigured() ? FormulaUsingsConfig.Get() : (IEnumerable<string>)Defaults);
            }
            catch (Exception ex)
            {
                if (!_readFailureLogged)
                {
                    _readFailureLogged = true;
                    EvlaVia.Helpers.LogHelper.LogMessage("EvlaVia Formulas Usings : " + Environment.NewLine + ex.ToString(), "", "GetAll");
                }
                return Clean(Defaults);
            }
        }

        // Whether the workspace keeps its own list rather than the shipped defaults.
        public static bool IsCustomised()
        {
            try
            {
                return FormulaUsingsConfig.IsConfigured();
            }
            catch
            {
                return false;
            }
        }

        // Persists a workspace-specific list, cleaned the same way it is read back.
        public static void Save(IEnumerable<string> namespaces)
        {
            FormulaUsingsConfig.Save(Clean(namespaces));
        }

        // Gives the workspace back the shipped defaults.
        public static void RestoreDefaults()
        {
            FormulaUsingsConfig.Clear();
        }

        // The generated using directives.
        public static string RenderBlock(IEnumerable<string> namespaces)
        {
            return string.Join("\r\n", namespaces.Select(delegate (string p) { return "using " + p + ";"; }));
        }

        // The same directives, one namespace per text line.
        public static string RenderList(IEnumerable<string> namespaces)
        {
            return string.Join(Environment.NewLine, namespaces.Select(delegate (string p) { return "using " + p + ";"; }));
        }

        // Using directives or bare namespaces, one per line, reduced to namespaces. Blank lines and
        // comments are skipped.
        public static List<string> Parse(string text, out List<string> invalidLines)
        {
            var values = new List<string>();
            invalidLines = new List<string>();
            foreach (var line in (text ?? string.Empty).Split('\n'))
            {
                var value = line.Trim();
                if (value.Length == 0 || value.StartsWith("//"))
                {
                    continue;
                }

                if (UsingDirectivePattern.IsMatch(value))
                {
                    // "using Namespace;" or a static using - the keyword and its terminator come off.
                    value = value.Substring("using".Length, value.Length - "using".Length - 1).Trim();
                }

                if (!NamespacePattern.IsMatch(value))
                {
                    // Anything that is not a namespace (a using statement, an expression, a stray line)
                    // is reported back to the caller instead of being taken into the list.
                    invalidLines.Add(line.Trim());
                    continue;
                }

                values.Add(value);
            }

            return Clean(values);
        }

        // Matches "using Namespace;" only - no block, no expression.
        private static readonly Regex UsingDirectivePattern =
            new Regex(@"^using\s[^;{}()]*;$", RegexOptions.Compiled);
        private static readonly Regex NamespacePattern = new Regex(@"^(static\s+)?[A-Za-z_@][A-Za-z0-9_]*(\s*=\s*[A-Za-z_@][A-Za-z0-9_.<>,\[\]\s]*)?(\s*\.\s*[A-Za-z_@][A-Za-z0-9_]*)*$", RegexOptions.Compiled);

        // A part's leading using block, split off its text so the generator can hoist it to the top of
        // the generated file.
        public static bool SplitLeadingDirectives(string text, out string directives, out int bodyOffset, out int bodyLine)
        {
            directives = string.Empty;
            bodyOffset = 0;
            bodyLine = 0;

            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            var offset = 0;
            var bodyStart = -1;
            while (offset < text.Length)
            {
                var newLine = text.IndexOf('\n', offset);
                var end = newLine < 0 ? text.Length : newLine;
                var next = newLine < 0 ? text.Length : newLine + 1;
                var value = text.Substring(offset, end - offset).Trim();

                if (value.Length > 0 && !value.StartsWith("//"))
                {
                    if (!UsingDirectivePattern.IsMatch(value))
                    {
                        break;
                    }

                    bodyStart = next;
                }

                offset = next;
            }

            if (bodyStart < 0)
            {
                return false;
            }

            bodyOffset = bodyStart;
            bodyLine = text.Substring(0, bodyStart).Count(delegate (char p) { return p == '\n'; });
            directives = text.Substring(0, bodyStart).TrimEnd('\r', '\n');
            return true;
        }

        private static List<string> Clean(IEnumerable<string> namespaces)
        {
            var values = new List<string>();
            foreach (var item in namespaces ?? Enumerable.Empty<string>())
            {
                var value = (item ?? string.Empty).Trim();
                if (value.Length > 0 && !values.Contains(value))
                {
                    values.Add(value);
                }
            }

            return values;
        }

    }
}
