/*
 * Base class for configuration entities: the constructor stamps creation and update times in UTC
 * and fills the PC and user ids from the static Config state, leaving them 0 or null when that
 * state is absent.
 */
using System;

namespace EvlaVia.Configuration.Entities
{
    public abstract class ConfigBaseEntity
    {
        public ConfigBaseEntity()
        {
            CreatedDate = DateTime.UtcNow;
            UpdatedDate = DateTime.UtcNow;
            // The cast to object forces a reference null check, bypassing any overloaded == on the
            // license type.
            if ((object)Config.License != null)
            {
                CreatedByPC = Config.License.CustomerPC.Id;
                UpdatedByPC = Config.License.CustomerPC.Id;
            }
            // A user id of 0 counts as no user, so CreatedByUser and UpdatedByUser stay null.
            if (Config.ApplicationInfo != null && Config.ApplicationInfo.UserId != 0)
            {
                CreatedByUser = Config.ApplicationInfo.UserId;
                UpdatedByUser = Config.ApplicationInfo.UserId;
            }
        }

        public int? CompanyId { get; set; }
        public long? SiteId { get; set; }
        public int? PCId { get; set; }
        public int? GroupId { get; set; }
        public DateTime CreatedDate { get; set; }
        public int CreatedByPC { get; set; }
        public int? CreatedByUser { get; set; }
        public DateTime UpdatedDate { get; set; }
        public int UpdatedByPC { get; set; }
        public int? UpdatedByUser { get; set; }
    }
}
