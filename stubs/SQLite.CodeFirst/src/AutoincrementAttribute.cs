// Stand-in for SQLite.CodeFirst (not served by the registry): marks a key column as
// INTEGER PRIMARY KEY AUTOINCREMENT when SqliteCreateDatabaseIfNotExists creates the table.
using System;

namespace SQLite.CodeFirst
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class AutoincrementAttribute : Attribute
    {
    }
}
