using System;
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

        // A text or ntext column reports a max_length of 16 (a pointer size) in the catalog; the import writes a longer
        // value to it whole.
        [Fact]
        public void ImportKeepsALongValueForATextColumnWhole()
        {
            string notes = new string('x', 40);
            int truncated = 0;
            Assert.Equal(notes, SqlValueConverter.Convert(notes, new SqlColumnMeta { Name = "Notes", DataType = "ntext", MaxLength = 16, IsNullable = true }, ref truncated));
            Assert.Equal(0, truncated);
        }

        // smalldatetime holds 1900 to 2079 only: a date outside it becomes DBNull, not a value SQL Server refuses.
        [Fact]
        public void ImportDropsADateASmalldatetimeColumnCannotHold()
        {
            int truncated = 0;
            Assert.Equal(DBNull.Value, SqlValueConverter.Convert("1850-03-01", new SqlColumnMeta { Name = "ShipDate", DataType = "smalldatetime", IsNullable = true }, ref truncated));
        }
    }
}
