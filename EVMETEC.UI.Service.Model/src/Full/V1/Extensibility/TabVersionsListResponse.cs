/*
 * Response listing tab versions: Result wraps a list of entries, and each entry holds a version,
 * role and id as strings.
 */
using System.Collections.Generic;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class TabVersionsListResponse
    {
        public VersionList Result { get; set; }
    }

    public class VersionList
    {
        /// <summary>
        /// Initialised inline, so a new VersionList starts with an empty list; Result in the
        /// response itself is not created and stays null until set.
        /// </summary>
        public List<VersionField> Values { get; set; } = new List<VersionField>();
    }

    public class VersionField
    {
        public string Version { get; set; }

        public string Role { get; set; }

        public string Id { get; set; }
    }
}
