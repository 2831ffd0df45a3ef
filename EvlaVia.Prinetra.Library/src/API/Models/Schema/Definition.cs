/*
 * Shapes describing a transaction's layout: a definition lists its data elements, and each element
 * names its key fields and its field definitions with type, allowed values, required flag and
 * label.
 */
using System.Collections.Generic;

namespace EvlaVia.Prinetra.Library.API.Models.Schema
{
    public class TransactionDefinition
    {
        public List<DataElementDefinition> DataElementDefinitions { get; set; }
    }

    public class FieldDefinition
    {
        public string Name { get; set; }
        public string DataType { get; set; }
        public List<string> ValidValues { get; set; }
        public bool Required { get; set; }
        public string Label { get; set; }
    }

    public class DataElementDefinition
    {
        public string Name { get; set; }
        public List<string> KeyFields { get; set; }
        public List<FieldDefinition> FieldDefinitions { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Pairs a name with its definition; none of these classes create their lists, so the lists
    /// stay null unless filled.
    /// </summary>
    public class TransactionDefinitionResponse
    {
        public string Name { get; set; }
        public TransactionDefinition TransactionDefinition { get; set; }
    }
}
