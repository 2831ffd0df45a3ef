/*
 * ReportingParameters describes one report parameter. It holds the parameter and report names, a
 * data type string, a database field, prompt text, four behaviour flags, an optional range and a
 * list of default values. DefaultValues holds one selectable value with its description, and
 * RangeType holds a start and an end bound.
 */
using EVMETEC.FormsAndReporting.Model.Client;
using EVMETEC.FormsAndReporting.Model.Common;
using EVMETEC.FormsAndReporting.Model.Server;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model
{
    [DataContract]
    public class ReportingParameters : IReportingParameters
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string ReportName { get; set; }
        [DataMember]
        public virtual string Datatype { get; set; }
        [DataMember]
        public virtual string DbField { get; set; }
        [DataMember]
        public virtual string PromptText { get; set; }
        [DataMember]
        public virtual bool Optional { get; set; }
        [DataMember]
        public virtual bool Dropdown { get; set; } = false;
        [DataMember]
        public virtual bool AllowMultiValue { get; set; } = false;
        [DataMember]
        public virtual bool Dynamic { get; set; } = false;
        /// <summary>
        /// Null on construction means no range has been given; readers must check for null before
        /// using the bounds.
        /// </summary>
        [DataMember]
        public virtual RangeType Range { get; set; } = null;
        /// <summary>
        /// Starts as an empty list, not null, on construction.
        /// </summary>
        [DataMember]
        public virtual List<DefaultValues> DefaultValues { get; set; } = new List<DefaultValues>();
    }

    public class DefaultValues
    {
        public virtual string Description { get; set; }
        public virtual string Value { get; set; }
        /// <summary>
        /// Marks an entry as a default choice; nothing here limits how many entries can set it.
        /// </summary>
        public virtual bool IsDefault { get; set; }
    }

    public class RangeType
    {
        /// <summary>
        /// Typed as object, so each bound keeps whatever runtime type the caller stored, and
        /// readers must cast it.
        /// </summary>
        public virtual object MinimumOrStart { get; set; }
        public virtual object MaximumOrEnd { get; set; }
    }
}
