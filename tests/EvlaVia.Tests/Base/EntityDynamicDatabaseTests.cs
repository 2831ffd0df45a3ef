using System;
using System.Data.SQLite;
using System.IO;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Entity.Dynamic.Attributes;
using Xunit;

namespace EvlaVia.Tests.Base
{
    // Two ERP versions of one model, as the ERP libraries declare them.
    public class VersionATableAttribute : TableAttribute
    {
        public VersionATableAttribute(string tableName, bool isAutoNumber) : base(tableName, isAutoNumber) { }
    }

    public class VersionBTableAttribute : TableAttribute
    {
        public VersionBTableAttribute(string tableName, bool isAutoNumber) : base(tableName, isAutoNumber) { }
    }

    public class VersionAColumnAttribute : ColumnAttribute { }

    public class VersionBColumnAttribute : ColumnAttribute { }

    [VersionATable("item_a", true)]
    [VersionBTable("item_b", false)]
    public class DynamicItem
    {
        [VersionAColumn(Name = "id", IsPrimaryKey = true)]
        [VersionBColumn(Name = "item_id", IsPrimaryKey = true)]
        public int Id { get; set; }

        [VersionAColumn(Name = "item_name", Length = 5)]
        public string Name { get; set; }

        [VersionBColumn(Name = "descr")]
        public string Description { get; set; }

        [CommonColumn]
        public int Qty { get; set; }

        public string NotAColumn { get; set; }
    }

    public class EntityDynamicDatabaseTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "dyn_" + Guid.NewGuid().ToString("N") + ".db");
        private readonly string connectionString;

        public EntityDynamicDatabaseTests()
        {
            connectionString = "Data Source=" + file;
            Execute("CREATE TABLE item_a (id INTEGER PRIMARY KEY AUTOINCREMENT, item_name TEXT, Qty INTEGER)");
            Execute("CREATE TABLE item_b (item_id INTEGER PRIMARY KEY, descr TEXT, Qty INTEGER)");
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void InsertWritesTheChosenVersionsColumns()
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                var item = new DynamicItem { Id = 40, Name = "ABCDEFGH", Description = "only in B", Qty = 3, NotAColumn = "x" };
                new Database(connection).Insert(item, typeof(VersionATableAttribute), typeof(VersionAColumnAttribute));
                new Database(connection).Insert(item, typeof(VersionBTableAttribute), typeof(VersionBColumnAttribute));
            }

            // version A: auto-numbered key skipped, string cut to its length, common column written
            Assert.Equal("1|ABCDE|3", Query("SELECT id || '|' || item_name || '|' || Qty FROM item_a"));
            // version B: key written (not auto-numbered), its own columns only
            Assert.Equal("40|only in B|3", Query("SELECT item_id || '|' || descr || '|' || Qty FROM item_b"));
        }

        [Fact]
        public void UpdateMatchesOnTheKeyAndWritesOnlyChangedValues()
        {
            Execute("INSERT INTO item_a (item_name, Qty) VALUES ('first', 1)");
            Execute("INSERT INTO item_a (item_name, Qty) VALUES ('second', 2)");

            using (var connection = new SQLiteConnection(connectionString))
            {
                new Database(connection).Update(new DynamicItem { Id = 2, Qty = 9 }, typeof(VersionATableAttribute), typeof(VersionAColumnAttribute));
                new Database(connection).Update(new DynamicItem { Name = "third" }, typeof(VersionATableAttribute), typeof(VersionAColumnAttribute), "Qty = 1");
            }

            Assert.Equal("third:1,second:9", Query("SELECT group_concat(item_name || ':' || Qty) FROM (SELECT * FROM item_a ORDER BY id)"));
        }

        private void Execute(string sql)
        {
            using (var connection = new SQLiteConnection(connectionString))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private string Query(string sql)
        {
            using (var connection = new SQLiteConnection(connectionString))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return Convert.ToString(command.ExecuteScalar());
            }
        }
    }
}
