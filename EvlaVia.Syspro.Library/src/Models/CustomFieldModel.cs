/*
 * Holds a single custom field as name, type and value strings.
 */
using System;

namespace EvlaVia.Syspro.Library.Models
{
    public class CustomFieldModel
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
