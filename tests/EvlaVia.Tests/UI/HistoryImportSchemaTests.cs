using System.Text.RegularExpressions;
using EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport;
using Xunit;

namespace EvlaVia.Tests.UI
{
    public class HistoryImportSchemaTests
    {
        // The history import reads its schema script from the program's resources and then writes these columns
        // (HistoryImportManager's INSERT and UPDATE statements and the journal's bulk copy).
        [Theory]
        [InlineData(HistoryImportSchema.ImportTable, "Id AID PCId PCName MachineName UserId TriggeredBy SourceFile SourceHash StartedAt CompletedAt Status Error ShipRequestCount SLCFixedCount ConflictCount NotCompletedCount Counts")]
        [InlineData(HistoryImportSchema.JournalTable, "Import_Id TableName KeyColumn RowId Action ColumnName OldValue NewValue SourceShipRequestId IsUndone")]
        public void SchemaScriptCreatesTheColumnsTheImportWrites(string table, string columns)
        {
            string sql = HistoryImportSchema.CreateSql;

            Match create = Regex.Match(sql, @"CREATE TABLE dbo\." + table + @" \((.*?)\n    \);", RegexOptions.Singleline);
            Assert.True(create.Success, table + " is not created");
            foreach (string column in columns.Split(' '))
                Assert.Matches(@"\n\s+" + column + @"\s", create.Groups[1].Value);
            Assert.Contains("IF OBJECT_ID(N'dbo." + table + "', N'U') IS NULL", sql);
        }
    }
}
