/*
 * Combines a customer PC record with its site's CustomerId and display fields: OS and hardware
 * ids, version, activity and auto-update flags, and last use, update and exit dates. Many flags
 * are bool?, so null is a third state distinct from false.
 */
using System;

namespace EvlaVia.Common.Models.Licensing
{
    public class LicenseCustomerPCModel
    {
        //CustomerPC
        public int Id { get; set; }
        public long CustomerSiteId { get; set; }
        public string PCName { get; set; }
        public string OSFullName { get; set; }
        public string OSPlatform { get; set; }
        public string OSVersion { get; set; }
        public string HardwareID { get; set; }
        public bool? IsActive { get; set; }
        public string AID { get; set; }
        public string VersionNumber { get; set; }
        public DateTime? LastUsedDate { get; set; }
        public string AutoUpdateComments { get; set; }
        public bool? IsAutoUpdateIgnore { get; set; }
        public bool? IsAutoUpdatePending { get; set; }
        public DateTime? LastUpdateDate { get; set; }
        public bool? IsSLCSecurityEnable { get; set; }
        public bool IsOnline { get; set; }
        public DateTime? LastExitedDate { get; set; }
        public int? EvlaViaYear { get; set; }
        public bool? CanDownloadInstaller { get; set; }

        //CustomerSite
        public int CustomerId { get; set; }

        /// <summary>
        /// The Str fields and IsUsingLastestVersion are plain settable values; nothing here derives
        /// them from the dates or from VersionNumber.
        /// </summary>
        public string LastUsedDateStr { get; set; }
        public bool IsUsingLastestVersion { get; set; }
        public string LastExitedDateStr { get; set; }
    }
}
