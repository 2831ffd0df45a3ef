/*
 * Builds and runs parameterized INSERT and UPDATE statements from an entity's changed properties.
 * Insert and Update both go through InsertUpdate. It reads the table name and auto-number flag
 * from the given table attribute type, then maps each changed, non-null, attributed property to a
 * column and a parameter through AddParm. It then assembles the SQL text and runs it on the shared
 * connection, opening the connection if needed and closing it afterwards.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace EvlaVia.Entity.Dynamic
{
    public class Database : BaseDatabase
    {
        private readonly IDbConnection connection;
        public Database(IDbConnection _connection)
        {
            connection = _connection;
        }

        public void Insert<T>(T tEntity,
            Type tableAttributeType,
            Type columnAttributeType)
            where T : class
                    => this.InsertUpdate(tEntity, tableAttributeType, columnAttributeType);

        /// <summary>
        /// With no whereClause, the WHERE is built from the changed primary-key properties joined
        /// by "and".
        /// </summary>
        public void Update<T>(T tEntity,
            Type tableAttributeType,
            Type columnAttributeType,
            string whereClause = null)
            where T : class
                    => this.InsertUpdate(tEntity, tableAttributeType, columnAttributeType, false, whereClause);

        private void InsertUpdate<T>(T tEntity,
            Type tableAttributeType,
            Type columnAttributeType,
            bool isInsert = true,
            string whereClause = null) where T : class
        {


            // Table attributes are looked up on T, while the property list comes from the entity's
            // runtime type.
            var entityType = typeof(T);
            using var command = connection.CreateCommand();
            var entityProperties = GetChangedProperties(tEntity);
            var tableName = GetAttributePropertyValue(entityType, tableAttributeType, nameof(TableAttribute.TableName)).ToString();
            var isAutoNumber = Convert.ToBoolean(GetAttributePropertyValue(entityType, tableAttributeType, nameof(TableAttribute.IsPrimaryKeyAutoNumber)));
            var commaSeperatedColumns = new System.Collections.Generic.List<string>();
            var commaSeperatedParms = new System.Collections.Generic.List<string>();


            foreach (var property in entityProperties)
            {
                // getting the property value
                var propertyValue = property.GetValue(tEntity);
                // A null value adds no column, so a property changed to null is not written.
                if (propertyValue == null) { continue; }
                // CommonColumnAttribute takes precedence over the caller's column attribute type;
                // a property with neither is not persisted.
                var attribute = property.GetCustomAttribute(typeof(CommonColumnAttribute)) ?? property.GetCustomAttribute(columnAttributeType);

                if (attribute == null) { continue; }
                // getting the table column name
                object propertyColumnName = property.Name;
                // The property name is used only when the attribute's Name is null.
                propertyColumnName = GetAttributePropertyValue(attribute, nameof(ColumnAttribute.Name)) ?? propertyColumnName;
                var isString = property.PropertyType == typeof(string);
                // Non-string properties pass 0, which turns off truncation in AddParm.
                var length = isString ? Convert.ToInt32(GetAttributePropertyValue(attribute, nameof(ColumnAttribute.Length))) : 0;
                var isPrimaryKey = GetAttributePropertyValue(attribute, nameof(ColumnAttribute.IsPrimaryKey));

                // ignoring the auto number fields
                if (isInsert && isAutoNumber && Convert.ToBoolean(isPrimaryKey)) { continue; }

                // param name
                var propertyparmName = string.Format("@{0}", propertyColumnName);
                // add these values to the comma seperate lists
                if (isInsert)
                {
                    commaSeperatedColumns.Add(string.Format("[{0}]", propertyColumnName));
                    commaSeperatedParms.Add(propertyparmName);
                }
                else
                {
                    // In an update, primary-key columns go to the WHERE list instead of SET, e.g.
                    // Id=@Id and Name=@Name give "set [Name]=@Name where [Id]=@Id".
                    if (Convert.ToBoolean(isPrimaryKey))
                    {
                        commaSeperatedParms.Add(string.Format("[{0}]={1}", propertyColumnName, propertyparmName));
                    }
                    else
                    {
                        commaSeperatedColumns.Add(string.Format("[{0}]={1}", propertyColumnName, propertyparmName));
                    }
                }
                // Key columns get parameters too, so the default WHERE can bind them.
                this.AddParm(command, propertyparmName, propertyValue, isString, length);

            }

            if (isInsert)
            {
                command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tableName, string.Join(",", commaSeperatedColumns), string.Join(",", commaSeperatedParms));
            }
            else
            {
                // A caller-supplied clause replaces the key-based one entirely and can refer to
                // the @name parameters added above.
                whereClause = string.IsNullOrWhiteSpace(whereClause) ? string.Join(" and ", commaSeperatedParms) : whereClause; // applying provided where clause otherwise applying default
                command.CommandText = string.Format("Update {0} set {1} where {2}", tableName, string.Join(",", commaSeperatedColumns), whereClause);
            }

            // Opens only when not already open; after a successful execution the connection is
            // closed either way.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            command.ExecuteNonQuery();
            connection.Close();


        }

        private void AddParm(IDbCommand command, string parmName, object propertyValue, bool isString, int length)
        {
            var parm = command.CreateParameter();
            parm.ParameterName = parmName;
            // Non-string values and lengths of 0 or less pass through unchanged.
            if (length > 0 & isString)
            {
                // Longer strings are cut, e.g. length 5 turns "abcdefg" into "abcde"; shorter ones
                // keep the original object.
                parm.Value = propertyValue.ToString().Length > length ? propertyValue.ToString().Substring(0, length) : propertyValue;
            }
            else
            {
                parm.Value = propertyValue;
            }
            command.Parameters.Add(parm);
        }
    }
}
