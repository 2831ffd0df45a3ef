/*
 * Supplies inputs for schema comparison. One is the bundled SQL script for the current
 * installation type. The other is the property list of an Entity Framework entity, read from the
 * conceptual model of EvlaViaDBContext. FieldList carries one property per instance, and its
 * PRIMARY_KEY_STR, IsAdd and IsChange members are not set here.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.IO;

namespace EvlaVia.SLC.Library.Helpers
{
    public class SchemaComparerHelper
    {
        public string DownloadScript()
        {
            string filePath = "";
            // The IsNewSLC flag picks one of two script files under AppData\SQLScripts in the
            // application base directory. If the chosen file is absent, ReadAllText throws.
            if (Configuration.Config.ERP.EvlaViaCentral.IsNewSLC)
            {
                filePath = AppDomain.CurrentDomain.BaseDirectory + "\\AppData\\SQLScripts\\SLCNew.sql";
            }
            else
            {
                filePath = AppDomain.CurrentDomain.BaseDirectory + "\\AppData\\SQLScripts\\EODOld.sql";
            }
            
            return File.ReadAllText(filePath);
        }

        /// <summary>
        /// Get fields exists in Entity Model
        /// </summary>
        /// <param name="entityName"></param>
        /// <returns></returns>
        public List<FieldList> GetColums(string entityName)
        {
            // Every "_In" anywhere in the name is removed, so "Orders_In" becomes "Orders". The
            // plural P21 name is then mapped to its singular entity set name.
            entityName = entityName.Replace("_In", "");
            if (entityName == "P21CloudUserDefinedFields")
                entityName = "P21CloudUserDefinedField";
            var result = new List<FieldList>();
            using (var context = new EvlaViaDBContext())
            {
                var ctx = ((IObjectContextAdapter)context).ObjectContext;

                // This reads the conceptual (CSpace) model of the default container, so names and
                // types are model ones rather than database column types.
                var attributes = ctx.MetadataWorkspace
                    .GetEntityContainer
                    (
                        ctx.DefaultContainerName,
                        DataSpace.CSpace
                     ).EntitySets[entityName].ElementType.Properties;

                foreach (var item in attributes)
                {
                    // A property counts as key when its declaring entity type lists it among its
                    // key members. Nullability is rendered as the text NULL or NOT NULL.
                    result.Add(new FieldList { 
                        FieldName = item.Name, 
                        DATA_TYPE = item.TypeName, 
                        Max_Length = item.MaxLength, 
                        FieldPK = item.DeclaringType is EntityType && ((EntityType)item.DeclaringType).KeyMembers.Contains(item), 
                        IS_NULLABLE_STR = item.Nullable ? "NULL" : "NOT NULL",
                    });
                }
            }
            return result;
        }

    }
    public class FieldList
    {
        public string FieldName { get; set; }
        public bool FieldPK { get; set; }
        public string PRIMARY_KEY_STR { get; set; }
        public string DATA_TYPE { get; set; }
        public string IS_NULLABLE_STR { get; set; }
        public int? Max_Length { get; set; }

        public bool IsAdd { get; set; }
        public bool IsChange { get; set; }

    }
}
