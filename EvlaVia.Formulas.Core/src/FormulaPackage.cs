using NuGet.Protocol.Core.Types;
using System;

namespace EvlaVia.Formulas.Core
{
    /// <summary>
    /// One NuGet package used by a formula, installed on this PC or pulled in by another package.
    /// </summary>
    public class FormulaPackage
    {
        /// <summary>Marks a package that is here because another one needs it, not because the formula asked for it.</summary>
        private const string DependencyMarker = "dependency";

        /// <summary>The package id.</summary>
        public string Id { get; set; }

        /// <summary>The version the formula is set up with.</summary>
        public string Version { get; set; }

        /// <summary>
        /// True when this is here as a package another one needs, not one the formula asked for.
        /// </summary>
        public bool IsDependency { get; set; }

        /// <summary>True when the package is downloaded on this PC.</summary>
        public bool IsDownloaded
        {
            get { return FormulaPackages.IsDownloaded(this); }
        }

        public string Initial
        {
            get { return string.IsNullOrEmpty(Id) ? "?" : Id.Substring(0, 1).ToUpperInvariant(); }
        }

        public string InstalledAs
        {
            get { return IsDependency ? "Dependency" : "Installed"; }
        }

        public string Status
        {
            get { return IsDownloaded ? "Ready" : "Not downloaded on this PC"; }
        }

        /// <summary>"id/version", with "/dependency" added for dependencies.</summary>
        public string ToSetting()
        {
            return IsDependency ? Id + "/" + Version + "/" + DependencyMarker : Id + "/" + Version;
        }

        /// <summary>Null when the line has no id or no version.</summary>
        public static FormulaPackage Parse(string setting)
        {
            string[] parts = (setting ?? string.Empty).Split('/');

            if (parts.Length < 2 || string.IsNullOrWhiteSpace(parts[0]) || string.IsNullOrWhiteSpace(parts[1]))
            {
                return null;
            }

            return new FormulaPackage()
            {
                Id = parts[0].Trim(),
                Version = parts[1].Trim(),
                IsDependency = parts.Length > 2 && string.Equals(parts[2].Trim(), DependencyMarker, StringComparison.OrdinalIgnoreCase)
            };
        }

        public override string ToString()
        {
            return Id + " " + Version;
        }
    }
}
