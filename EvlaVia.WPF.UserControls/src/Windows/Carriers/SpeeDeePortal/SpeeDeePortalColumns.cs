/*
 * Finds the maximum string length for a field of the shipment entities by reading StringLength
 * metadata through reflection, taking the smaller of the central entity's limit and the portal
 * entity's limit. It then uses those limits to cut over-long string properties of a ShipResult in
 * place. Of does each lookup and caches every answer per type and field under a lock. The Size
 * methods combine two or more lookups. Fit walks the parcels, ship-to and shipment information and
 * returns one message per cut.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// Max lengths read from the entity classes' [StringLength] metadata at run time. The
    /// smaller of the central and the portal-specific entity's length applies.
    /// </summary>
    public static class SpeeDeePortalColumns
    {
        /// <summary>
        /// A side with no limit yields int.MaxValue, so the other side wins; for example, 50 on
        /// ShipTo and 35 on SLShipTo give 35.
        /// </summary>
        public static int ShipToSize(string field) { return Math.Min(Of(typeof(ShipTo), field), Of(typeof(SLShipTo), field)); }
        public static int ParcelSize(string field) { return Math.Min(Of(typeof(Parcel), field), Of(typeof(SLParcel), field)); }
        // Fields whose length comes from differently named columns of the portal entity.
        private static readonly Dictionary<string, string[]> CentralRenames = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "BOL", new[] { "BolNumber" } },
            { "MasterTrackingNumber", new[] { "MasterTrackingNumber", "ProNumber", "TrackingNumber" } },
            { "TrackingUrl", new[] { "TrackingUrl" } },
            { "ServiceName", new[] { "CarrierServiceName" } },
            { "Carrier", new[] { "CarrierName" } }
        };
        /// <summary>
        /// Holds every portal column name that is used as a rename target. It must stay below
        /// CentralRenames, because static initializers run in textual order and this one reads that
        /// dictionary.
        /// </summary>
        private static readonly HashSet<string> RenamedCentralFields = new HashSet<string>(CentralRenames.Values.SelectMany(v => v), StringComparer.OrdinalIgnoreCase);

        public static int ShipmentInformationSize(string field)
        {
            int size = Of(typeof(ShipmentInformation), field);
            // A renamed field is checked against each of its target columns, so
            // MasterTrackingNumber takes the smallest of four limits: its own and three portal
            // columns.
            if (CentralRenames.TryGetValue(field, out string[] targets))
            {
                foreach (string target in targets)
                    size = Math.Min(size, Of(typeof(SLCShipmentInformation), target));
            }
            else if (!RenamedCentralFields.Contains(field))
            {
                // A central field whose name is not renamed and is not a rename target is compared
                // with the portal column of the same name. A field that matches a target, such as
                // TrackingNumber, skips this step because that portal column serves another
                // central field.
                size = Math.Min(size, Of(typeof(SLCShipmentInformation), field));
            }
            return size;
        }

        public static int Of(Type type, string field)
        {
            // Upper-casing makes the key agree with the case-insensitive property lookup, so
            // "company" and "Company" share one cache entry.
            string key = type.FullName + "." + field.ToUpperInvariant();
            // The lock spans both the read and the write, so callers on different threads never
            // use the dictionary at the same time.
            lock (Cache)
            {
                if (Cache.TryGetValue(key, out int cached)) return cached;
                // int.MaxValue stands for no limit. It is used when the property is missing, is
                // not a string, or has no StringLength attribute, and such misses are cached as
                // well.
                int size = int.MaxValue;
                PropertyInfo property = type.GetProperty(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
                if (property != null && property.PropertyType == typeof(string))
                {
                    // By attribute type name, no assembly reference needed.
                    object attribute = property.GetCustomAttributes(true).FirstOrDefault(a => a.GetType().FullName == "System.ComponentModel.DataAnnotations.StringLengthAttribute");
                    if (attribute != null)
                        size = Convert.ToInt32(attribute.GetType().GetProperty("MaximumLength").GetValue(attribute), CultureInfo.InvariantCulture);
                }
                Cache[key] = size;
                return size;
            }
        }

        private static readonly Dictionary<string, int> Cache = new Dictionary<string, int>();

        /// <summary>
        /// Cuts over-length strings on the result's entities to their column sizes and reports
        /// each cut. Reads and writes the instance properties.
        /// </summary>
        public static List<string> Fit(ShipResult result)
        {
            List<string> cuts = new List<string>();
            // A null result yields an empty list, not null.
            if (result == null) return cuts;
            foreach (Parcel parcel in result.Parcels ?? new List<Parcel>())
                FitStrings(parcel, "Parcel", ParcelSize, cuts);
            FitStrings(result.ShipTo, "ShipTo", ShipToSize, cuts);
            FitStrings(result.ShipmentInformation, "ShipmentInformation", ShipmentInformationSize, cuts);
            return cuts;
        }

        private static void FitStrings(object entity, string name, Func<string, int> sizeOf, List<string> cuts)
        {
            if (entity == null) return;
            foreach (PropertyInfo property in entity.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.PropertyType == typeof(string) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                string value = (string)property.GetValue(entity);
                // A property with no known limit gets int.MaxValue here and is never cut.
                int size = sizeOf(property.Name);
                if (value != null && value.Length > size)
                {
                    // Keeps the first size characters and records both lengths, for example
                    // "ShipTo.Company cut from 40 to 35 characters".
                    property.SetValue(entity, value.Substring(0, size));
                    cuts.Add(name + "." + property.Name + " cut from " + value.Length + " to " + size + " characters");
                }
            }
        }
    }
}
