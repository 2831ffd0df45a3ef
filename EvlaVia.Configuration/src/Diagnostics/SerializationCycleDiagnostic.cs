using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Runtime.CompilerServices;

namespace EvlaVia.Configuration.Diagnostics
{

    /// <summary>
    /// Compares references (not values) , For match only if both references are the same instance. 
    /// </summary>
    public sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        /// <summary>
        /// Gets the singleton instance of the <see cref="ReferenceEqualityComparer"/> class.
        /// </summary>
        public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();

        private ReferenceEqualityComparer() { }

        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns><c>true</c> if the specified objects are equal; otherwise, <c>false</c>.</returns>
        public bool Equals(object x, object y)
        {
            return ReferenceEquals(x, y);
        }

        /// <summary>
        /// Returns a hash code for the specified object using the runtime's identity hash code.
        /// </summary>
        /// <param name="obj">The object for which to return a hash code.</param>
        /// <returns>The identity hash code for the specified object.</returns>
        public int GetHashCode(object obj)
        {
            return RuntimeHelpers.GetHashCode(obj);
        }
    }

    /// <summary>
    /// Diagnostic that reproduces the recursive serialization a serializer performs
    /// and reports where a circular reference (or an otherwise unserializable node)
    /// occurs, together with the chain of property names that leads to it.
    /// Every call is wrapped in a try/catch, so the diagnostic never throws to the caller.
    /// </summary>
    public class SerializationCycleDiagnostic
    {
        private readonly Func<object, string> serializeFunc;
        private readonly int maxDepth;
        private readonly bool respectIgnoreAttributes;

        private readonly StringBuilder report;
        private readonly List<string> cycles;
        private readonly List<string> rootCauses;

        private readonly HashSet<object> ancestors;   // current recursion stack (cycle detection)
        private readonly HashSet<object> probed;      // objects whose children were already walked (guards DAGs)
        private readonly HashSet<object> failedObjects;

        /// <summary>
        /// Creates a new diagnostic.
        /// </summary>
        /// <param name="serializeFunc">
        /// Delegate that serializes a single object graph to a string.
        /// </param>
        /// <param name="maxDepth">Safety cap on recursion depth.</param>
        /// <param name="respectIgnoreAttributes">
        /// When true, properties decorated with [ScriptIgnore] or [JsonIgnore] are not
        /// diagnosed.
        /// </param>
        public SerializationCycleDiagnostic(
            Func<object, string> serializeFunc,
            int maxDepth = 20,
            bool respectIgnoreAttributes = true)
        {
            if (serializeFunc == null) throw new ArgumentNullException("serializeFunc");
            this.serializeFunc = serializeFunc;
            this.maxDepth = maxDepth;
            this.respectIgnoreAttributes = respectIgnoreAttributes;

            report = new StringBuilder();
            cycles = new List<string>();
            rootCauses = new List<string>();
            ancestors = new HashSet<object>(ReferenceEqualityComparer.Instance);
            probed = new HashSet<object>(ReferenceEqualityComparer.Instance);
            failedObjects = new HashSet<object>(ReferenceEqualityComparer.Instance);
        }

        /// <summary>
        /// Walks <paramref name="root"/> and returns a human readable report.
        /// The report identifies the lowest-level node an error occurs on: for a
        /// circular reference this is the property that points back to an
        /// ancestor; for an unserializable type it is the narrowest failing
        /// sub-object.
        /// </summary>
        /// <param name="root">Deserialized record to diagnose.</param>
        /// <param name="rootName">Name of the record, used as the start of every path.</param>
        public string Diagnose(object root, string rootName)
        {
            report.Clear();
            cycles.Clear();
            rootCauses.Clear();
            ancestors.Clear();
            probed.Clear();
            failedObjects.Clear();

            report.AppendLine("================ Serialization cycle diagnostic ================");
            report.AppendLine("Root: " + rootName);
            report.AppendLine(string.Format("Respect [ScriptIgnore]/[JsonIgnore]: {0}", respectIgnoreAttributes));
            report.AppendLine(string.Format("Max depth: {0}", maxDepth));
            report.AppendLine("-----------------------------------------------------------------");

            try
            {
                Probe(root, rootName, 0);
            }
            catch (Exception ex)
            {
                // Belt-and-braces: never let the diagnostic throw out to the caller.
                report.AppendLine("  [diagnostic aborted] " + ex.GetType().Name + ": " + ex.Message);
            }

            report.AppendLine("-----------------------------------------------------------------");
            AppendSummary();
            report.AppendLine("================ End diagnostic ================");
            return report.ToString();
        }

        // ------------------------------------------------------------------
        // Core traversal.
        // Returns true when this node, or something beneath it, fails.
        // ------------------------------------------------------------------
        private bool Probe(object current, string path, int depth)
        {
            if (current == null) return false;

            if (depth > maxDepth)
            {
                report.AppendLine("  [depth limit reached] " + path);
                return false;
            }

            Type type = current.GetType();
            if (IsLeafType(type)) return false;

            // Internal to the framework, not part of the caller's model. Reported
            // once and never walked.
            if (IsFrameworkInternal(type))
            {
                report.AppendLine("  [skipped: framework-internal type] " + path + "  (" + type.Name + ")");
                return false;
            }

            // Cycle: this exact instance is already somewhere on the current path.
            if (ancestors.Contains(current))
            {
                string line = "[CYCLE] " + path + "  ->  references an ancestor object of type " + DisplayName(type);
                report.AppendLine("  " + line);
                cycles.Add(line);
                return true;
            }

            // Same instance reachable through a second route (DAG). Already walked
            // by the first route, so only report whether it failed there.
            if (!probed.Add(current))
            {
                return failedObjects.Contains(current);
            }

            // Serializes cleanly: nothing beneath it can fail.
            if (TrySerialize(current, path, type))
            {
                return false;
            }

            // Fails: remember it and walk its children to find the narrowest cause.
            failedObjects.Add(current);
            ancestors.Add(current);
            bool childFailed;
            try
            {
                childFailed = ProbeChildren(current, path, depth);
            }
            finally
            {
                ancestors.Remove(current);
            }

            if (!childFailed)
            {
                // The object cannot be serialized on its own, yet none of its
                // children could be reached or fingered as the cause. This is the
                // "narrowest failing node that is not itself a cycle" case.
                string line = "[ROOT CAUSE] " + path + "  (" + DisplayName(type) +
                              ") fails to serialize, but no failing child or cycle was found " +
                              "beneath it. This is likely an unserializable type (e.g. a dynamic, " +
                              "a delegate, or a type the serializer cannot handle) rather than a " +
                              "circular reference.";
                report.AppendLine("  " + line);
                rootCauses.Add(line);
            }
            return true;
        }

        private bool ProbeChildren(object current, string path, int depth)
        {
            IEnumerable enumerable = current as IEnumerable;
            if (enumerable != null && !(current is string))
            {
                return ProbeEnumerable(enumerable, path, depth);
            }
            return ProbeMembers(current, path, depth);
        }

        private bool ProbeEnumerable(IEnumerable enumerable, string path, int depth)
        {
            bool anyFailed = false;
            int index = 0;
            foreach (object element in enumerable)
            {
                bool childFailed = Probe(element, path + "[" + index + "]", depth + 1);
                anyFailed |= childFailed;
                index++;
            }
            return anyFailed;
        }

        private bool ProbeMembers(object current, string path, int depth)
        {
            bool anyFailed = false;
            Type type = current.GetType();

            // Dynamic proxies (Entity Framework change-tracking proxies in
            // particular) inherit their public properties from the entity type.
            // Walk the real base type instead, so the paths reported here match
            // the entity's own members.
            Type walkType = IsEntityFrameworkProxy(type) ? type.BaseType : type;
            if (walkType == null) walkType = type;

            PropertyInfo[] properties = walkType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                if (property.GetIndexParameters().Length > 0) continue;
                if (!property.CanRead) continue;
                if (IsIgnored(property) ||IsFrameworkInternal(property.PropertyType)) continue;

                string childPath = path + "." + property.Name;
                object value = SafeGet(() => property.GetValue(current, null), childPath);
                bool childFailed = Probe(value, childPath, depth + 1);
                anyFailed |= childFailed;
            }

            FieldInfo[] fields = walkType.GetFields(BindingFlags.Public | BindingFlags.Instance);
            foreach (FieldInfo field in fields)
            {
                if (IsIgnored(field) || IsFrameworkInternal(field.FieldType)) continue;
                string childPath = path + "." + field.Name;
                object value = SafeGet(() => field.GetValue(current), childPath);
                bool childFailed = Probe(value, childPath, depth + 1);
                anyFailed |= childFailed;
            }

            return anyFailed;
        }

        private bool TrySerialize(object value, string path, Type type)
        {
            try
            {
                serializeFunc(value);
                return true;
            }
            catch (Exception ex)
            {
                report.AppendLine("  [FAILS]  " + path + "  (" + DisplayName(type) + ")  ->  " +
                                  ex.GetType().Name + ": " + ex.Message);
                return false;
            }
        }

        private object SafeGet(Func<object> getter, string memberPath)
        {
            try
            {
                return getter();
            }
            catch (Exception ex)
            {
                report.AppendLine("  [getter threw] " + memberPath + "  ->  " +
                                  ex.GetType().Name + ": " + ex.Message);
                return null;
            }
        }

        // ------------------------------------------------------------------
        // Helpers
        // ------------------------------------------------------------------
        private bool IsIgnored(MemberInfo member)
        {
            if (!respectIgnoreAttributes) return false;

            object[] attrs = member.GetCustomAttributes(true);
            foreach (object attr in attrs)
            {
                string attrName = attr.GetType().Name;
                if (attrName == "ScriptIgnoreAttribute") return true;   // System.Web.Script.Serialization
                if (attrName == "JsonIgnoreAttribute") return true;   // Newtonsoft.Json
            }
            return false;
        }

        private void AppendSummary()
        {
            if (cycles.Count == 0 && rootCauses.Count == 0)
            {
                report.AppendLine("RESULT: no circular reference or unserializable node was found.");
                report.AppendLine("If serialization still fails in production, the serializer is");
                report.AppendLine("most likely NOT honouring [ScriptIgnore]. Re-run this diagnostic");
                report.AppendLine("with respectIgnoreAttributes = false to confirm.");
                return;
            }

            if (cycles.Count > 0)
            {
                report.AppendLine(string.Format("RESULT: {0} circular reference(s) found:", cycles.Count));
                foreach (string cycle in cycles) report.AppendLine("  - " + cycle);
            }

            if (rootCauses.Count > 0)
            {
                report.AppendLine(string.Format("RESULT: {0} non-cycle failure(s) found:", rootCauses.Count));
                foreach (string cause in rootCauses) report.AppendLine("  - " + cause);
            }
        }

        /// <summary>
        /// Determines whether the type is an Entity Framework dynamic proxy
        /// ("DynamicProxies" namespace).
        /// </summary>
        private static bool IsEntityFrameworkProxy(Type type)
        {
            if (type == null) return false;
            return string.Equals(type.Namespace, "System.Data.Entity.DynamicProxies", StringComparison.Ordinal);
        }

        /// <summary>
        /// Types that are internal to the framework, not part of the caller's
        /// object model.
        /// </summary>
        private static bool IsFrameworkInternal(Type type)
        {
            if (type == null) return false;

            // A proxy is the runtime type a failure is attributed to, so it must
            // never be skipped here.
            if (IsEntityFrameworkProxy(type)) return false;

            string ns = type.Namespace ?? string.Empty;
            if (ns.StartsWith("System.Data.Entity", StringComparison.Ordinal)) return true;
            if (ns.StartsWith("System.Data.Common", StringComparison.Ordinal)) return true;
            return false;
        }

        private static string DisplayName(Type type)
        {
            if (IsEntityFrameworkProxy(type) && type.BaseType != null)
            {
                return type.BaseType.Name + " (EF proxy)";
            }
            return type.Name;
        }

        private static bool IsLeafType(Type type)
        {
            if (type.IsPrimitive) return true;
            if (type.IsEnum) return true;
            if (type == typeof(string)) return true;
            if (type == typeof(decimal)) return true;
            if (type == typeof(DateTime)) return true;
            if (type == typeof(DateTimeOffset)) return true;
            if (type == typeof(TimeSpan)) return true;
            if (type == typeof(Guid)) return true;

            Type underlying = Nullable.GetUnderlyingType(type);
            return underlying != null && IsLeafType(underlying);
        }

    }

}
