/*
 * One field-chooser layout version for a datawindow of a window. It holds the action to perform,
 * the design id and its source design id, a version id and description, and two sharing flags. Its
 * three lists hold the fields, controls and assignments that make up the version.
 */
using System.Collections.Generic;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class FieldChooserVersion
    {
        public FieldChooserVersionActionType VersionType { get; set; }

        public int DesignUid { get; set; }

        public int SourceDesignUid { get; set; }

        public string VersionId { get; set; }

        public string VersionDesc { get; set; }

        public bool ApplyToAllUsers { get; set; }

        public bool AllowRemoveVersion { get; set; }

        public string WindowId { get; set; }

        public string DatawindowName { get; set; }

        public List<FieldChooserField> Fields { get; set; }

        public List<FieldChooserControl> Controls { get; set; }

        public List<FieldChooserAssignment> Assignment { get; set; }

        /// <summary>
        /// DesignUid starts at 0, both flags start false and all three lists start empty, so
        /// callers can add items at once; SourceDesignUid is also 0 by default.
        /// </summary>
        public FieldChooserVersion()
        {
            DesignUid = 0;
            ApplyToAllUsers = false;
            AllowRemoveVersion = false;
            Fields = new List<FieldChooserField>();
            Controls = new List<FieldChooserControl>();
            Assignment = new List<FieldChooserAssignment>();
        }
    }
}
