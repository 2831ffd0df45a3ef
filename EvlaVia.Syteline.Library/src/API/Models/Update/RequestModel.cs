/*
 * Request body for a batch of row changes. RequestModel wraps the Changes list; each Change names
 * its Action, UpdateLocking and Properties; each Property carries one column value.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Syteline.Library.API.Models.Update
{
    public class RequestModel
    {
        public List<Change> Changes { get; set; }
    }

    public partial class Change
    {
        /// <summary>
        /// The repositories in this code send 2 with key properties plus changed properties, and 4
        /// with key properties only.
        /// </summary>
        public int Action { get; set; }
        public string ItemId { get; set; }
        public List<Property> Properties { get; set; }
        public int UpdateLocking { get; set; }
    }

    public class Property
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsNull { get; set; }
        /// <summary>
        /// Defaults to true, so any property not set otherwise is sent as changed; the key columns
        /// that pick the row set this to false explicitly.
        /// </summary>
        public bool Modified { get; set; } = true;
    }
}
