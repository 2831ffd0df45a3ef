// Stand-in for SQLite.CodeFirst (not served by the registry): an EF6 initializer that creates
// the tables of the context's store model in its SQLite file, where they are not there yet (and the file's folder).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace SQLite.CodeFirst
{
    public class SqliteCreateDatabaseIfNotExists<TContext> : IDatabaseInitializer<TContext> where TContext : DbContext
    {
        public SqliteCreateDatabaseIfNotExists(DbModelBuilder modelBuilder)
        {
        }

        public virtual void InitializeDatabase(TContext context)
        {
            // SQLite makes a missing file but not its folder.
            var file = (string)new DbConnectionStringBuilder { ConnectionString = context.Database.Connection.ConnectionString }["data source"];
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
            var container = workspace.GetItems<EntityContainer>(DataSpace.SSpace).Single();
            var clrTypes = typeof(TContext).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0])
                .GroupBy(t => t.Name)
                .ToDictionary(g => g.Key, g => g.First());

            foreach (var set in container.EntitySets)
            {
                clrTypes.TryGetValue(set.ElementType.Name, out var clrType);
                context.Database.ExecuteSqlCommand(CreateTableSql(set, clrType));
            }
        }

        private static string CreateTableSql(EntitySet set, Type clrType)
        {
            var type = set.ElementType;
            var keys = type.KeyMembers.Select(k => k.Name).ToList();
            var columns = new List<string>();
            bool inlineKey = false;

            foreach (var property in type.Properties)
            {
                var column = new StringBuilder(Quote(property.Name));
                bool isKey = keys.Count == 1 && keys[0] == property.Name;
                bool isIdentity = property.StoreGeneratedPattern == StoreGeneratedPattern.Identity;
                if (isKey && (isIdentity || IsAutoincrement(clrType, property.Name)))
                {
                    column.Append(" INTEGER PRIMARY KEY");
                    if (IsAutoincrement(clrType, property.Name)) column.Append(" AUTOINCREMENT");
                    inlineKey = true;
                }
                else
                {
                    column.Append(' ').Append(property.TypeName);
                    if (!property.Nullable) column.Append(" NOT NULL");
                }
                columns.Add(column.ToString());
            }

            if (!inlineKey && keys.Count > 0)
            {
                columns.Add("PRIMARY KEY (" + string.Join(", ", keys.Select(Quote)) + ")");
            }

            var table = set.Table ?? set.Name;
            return "CREATE TABLE IF NOT EXISTS " + Quote(table) + " (" + string.Join(", ", columns) + ")";
        }

        private static bool IsAutoincrement(Type clrType, string propertyName)
        {
            var property = clrType?.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            return property != null && property.IsDefined(typeof(AutoincrementAttribute), true);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
