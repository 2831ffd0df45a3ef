/*
 * Abstract attribute bases that carry table and column mapping data. Database reads their
 * properties by name through reflection, on whatever concrete subclasses callers pass in.
 */
using System;

namespace EvlaVia.Entity.Dynamic.Attributes
{
    public abstract class TableAttribute : Attribute
    {
        public string TableName { get; set; }
        public bool IsPrimaryKeyAutoNumber { get; set; }

        public TableAttribute(string tableName, bool isAutoNumber)
        {
            this.TableName = tableName;
            this.IsPrimaryKeyAutoNumber = isAutoNumber;
        }
    }

    public abstract class ColumnAttribute : Attribute
    {
        /// <summary>
        /// Read only for string properties; a positive value caps the parameter text length.
        /// </summary>
        public int Length { get; set; }
        public string Name { get; set; }
        public bool IsPrimaryKey { get; set; }

        protected ColumnAttribute() { }
    }
}
