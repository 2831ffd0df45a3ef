/*
 * Lists the named namespaces reachable from the formula compiler's assembly references. They are
 * loaded once, on first use, through a shared Lazy, and the sorted result is cached. Reset puts a
 * new Lazy in place so the next read loads again, and Matching filters the cached list for
 * lookups.
 */
using EvlaVia.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvlaVia.Formulas.Core
{
    /// <summary>
    /// The namespaces found in the assemblies that formulas are compiled against.
    /// </summary>
    public static class FormulaNamespaces
    {
        public static void Reset()
        {
            // Swapping in a new instance, rather than clearing the old one, leaves readers that
            // already hold the old result untouched.
            _all = new Lazy<ReadOnlyCollection<string>>(Load);
        }

        /// <summary>Every namespace found, sorted without regard to case.</summary>
        public static ReadOnlyCollection<string> GetAll()
        {
            return _all.Value;
        }

        /// <summary>Namespaces starting with the prefix; top-level ones when the prefix is empty.</summary>
        public static List<string> Matching(string prefix, int limit)
        {
            ReadOnlyCollection<string> all = GetAll();

            // An empty prefix keeps only top-level names, such as "System" but not "System.Linq".
            // Otherwise matching ignores case, so "sys" matches "System.IO".
            IEnumerable<string> query = string.IsNullOrEmpty(prefix)
                ? all.Where(p => p.IndexOf('.') < 0)
                : all.Where(p => p.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));

            // The list is already sorted, so the limit keeps the names that come first
            // alphabetically.
            return query.Take(limit).ToList();
        }

        private static ReadOnlyCollection<string> Load()
        {
            SortedSet<string> names = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);

            try
            {
                // The compilation has no syntax trees. It serves only to expose the referenced
                // assemblies' namespaces through GlobalNamespace.
                var compilation = Microsoft.CodeAnalysis.CSharp.CSharpCompilation.Create(
                    "EvlaViaFormulaNamespaces",
                    null,
                    EvlaViaCompiler.GetAssemblyReferences(),
                    null);

                Collect(compilation.GlobalNamespace, null, names);
            }
            catch (Exception ex)
            {
                // A failure is logged rather than thrown. The result then holds only the names
                // gathered before it.
                LogHelper.LogMessage("EvlaVia Formulas Namespaces : " + Environment.NewLine + ex.ToString(), "", "Load");
            }

            return new ReadOnlyCollection<string>(names.ToList());
        }

        private static void Collect(Microsoft.CodeAnalysis.INamespaceSymbol parent, string prefix, SortedSet<string> names)
        {
            foreach (Microsoft.CodeAnalysis.INamespaceSymbol ns in parent.GetNamespaceMembers())
            {
                // Prefix is null only at the root, so top-level names get no leading dot.
                string full = prefix == null ? ns.Name : prefix + "." + ns.Name;

                // A namespace with an empty name is neither added nor searched below.
                if (!string.IsNullOrEmpty(ns.Name))
                {
                    names.Add(full);
                    Collect(ns, full, names);
                }
            }
        }

        /// <summary>
        /// Volatile, so a Lazy swapped in by Reset is seen by other threads.
        /// </summary>
        private static volatile Lazy<ReadOnlyCollection<string>> _all = new Lazy<ReadOnlyCollection<string>>(Load);
    }
}
