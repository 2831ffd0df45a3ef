/*
 * Entity for one system_setting row, keyed by system_setting_uid. Its value is stored as a string
 * beside data_type_cd, data_type_length and data_type_scale, so callers convert it themselves.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    
    public partial class system_setting
    {
        public int system_setting_uid { get; set; }
        public int configuration_id { get; set; }
        public int module_cd { get; set; }
        public string name { get; set; }
        public string value { get; set; }
        public int data_type_cd { get; set; }
        public int data_type_length { get; set; }
        public int data_type_scale { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
    }
}
