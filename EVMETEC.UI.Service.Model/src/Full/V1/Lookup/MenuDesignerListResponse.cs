/*
 * XmlSerializer shapes for a popup profile list response: profiles, users and roles, each wrapped
 * in a named array element, plus a status string. Most scalar values are written as XML
 * attributes, while a profile's index pool and role are child elements. Every list starts empty in
 * its owner's constructor, so callers can add entries directly. Status and the role references
 * start null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Lookup
{
    [XmlRoot(ElementName = "PopupDynachangeProfiles")]
    [Serializable]
    public class PopupDynachangeProfilesResponse
    {
        public PopupDynachangeProfilesResponse()
        {
            Profiles = new List<Profile>();
            Users = new List<User>();
            Roles = new List<Role>();
        }

        /// <summary>
        /// XmlArray and XmlArrayItem write the list as a Profiles element holding one Profile
        /// element per item; Users and Roles follow the same pattern.
        /// </summary>
        [XmlArray("Profiles")]
        [XmlArrayItem("Profile")]
        public List<Profile> Profiles { get; set; }

        [XmlArray("Users")]
        [XmlArrayItem("User")]
        public List<User> Users { get; set; }

        [XmlArray("Roles")]
        [XmlArrayItem("Role")]
        public List<Role> Roles { get; set; }

        /// <summary>
        /// It has no XML attribute, so XmlSerializer writes it as a Status child element, and
        /// leaves it out while null.
        /// </summary>
        public string Status { get; set; }
    }

    [XmlRoot(ElementName = "Profile")]
    public class Profile
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Written as an attribute; for example, a value of 5 becomes PopupIndexUid="5" on the
        /// Profile element.
        /// </summary>
        [XmlAttribute("PopupIndexUid")]
        public int PopupIndexUid { get; set; }

        [XmlAttribute("PopupDetailUid")]
        public int PopupDetailUid { get; set; }

        [XmlArray("IndexPool")]
        [XmlArrayItem("IndexPoolItem")]
        public List<IndexPoolItem> IndexPool { get; set; }

        /// <summary>
        /// Boolean attributes are written as true or false.
        /// </summary>
        [XmlAttribute("IsCore")]
        public bool IsCore { get; set; }

        [XmlAttribute("UserId")]
        public string UserId { get; set; }

        /// <summary>
        /// Written as a UserRole child element with Id, Description and AlreadyAssigned attributes;
        /// a null role writes no element.
        /// </summary>
        [XmlElement(ElementName = "UserRole")]
        public Role UserRole { get; set; }

        /// <summary>
        /// IndexPool starts empty, so a profile with no pool entries still writes an empty
        /// IndexPool wrapper.
        /// </summary>
        public Profile()
        {
            IndexPool = new List<IndexPoolItem>();
        }
    }

    /// <summary>
    /// Holds the same two uids and user id as a Profile plus a uniqueness flag; its role element is
    /// named Role here, not UserRole.
    /// </summary>
    [XmlRoot(ElementName = "IndexPoolItem")]
    public class IndexPoolItem
    {
        [XmlAttribute(AttributeName = "PopupIndexUid")]
        public int PopupIndexUid { get; set; }

        [XmlAttribute("PopupDetailUid")]
        public int PopupDetailUid { get; set; }

        [XmlAttribute(AttributeName = "UserId")]
        public string UserId { get; set; }

        [XmlElement(ElementName = "Role")]
        public Role UserRole { get; set; }

        [XmlAttribute("IsUniqueAssignee")]
        public bool IsUniqueAssignee { get; set; }
    }

    /// <summary>
    /// User and Role share the same three attributes; their XmlRoot names apply only when one is
    /// serialized as the document root.
    /// </summary>
    [XmlRoot(ElementName = "User")]
    public class User
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Defaults to false when the attribute is absent on read.
        /// </summary>
        [XmlAttribute(AttributeName = "AlreadyAssigned")]
        public bool AlreadyAssigned { get; set; }
    }

    [XmlRoot(ElementName = "Role")]
    public class Role
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "Description")]
        public string Description { get; set; }

        [XmlAttribute(AttributeName = "AlreadyAssigned")]
        public bool AlreadyAssigned { get; set; }
    }
}
