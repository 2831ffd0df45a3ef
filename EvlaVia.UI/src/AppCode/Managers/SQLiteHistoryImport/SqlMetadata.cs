/*
 * Reads column metadata from SQL Server's catalog views and uses it to turn loosely typed SQLite
 * values into what each target column accepts. SqlTableMeta.Load builds a case-insensitive column
 * map for one dbo table. SqlValueConverter.Convert takes a raw value and one column's metadata and
 * returns a typed value, DBNull or a type default, counting any text it had to shorten. SqlTypeFor
 * gives the parameter type for date and text columns, so these are not inferred from the .NET
 * value. Format, cast and overflow failures during conversion never propagate; they fall back to
 * DBNull or the default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    public class SqlColumnMeta
    {
        public string Name { get; set; }
        public string DataType { get; set; }

        /// <summary>Characters, not bytes. -1 means MAX.</summary>
        public int MaxLength { get; set; }

        public bool IsNullable { get; set; }
        public bool HasDefault { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
    }

    /// <summary>
    /// Columns of a Central table, read once so the import can match the source case insensitively, skip values the
    /// table would refuse, and fill empty NOT NULL columns with a value that is legal for their type.
    /// </summary>
    public class SqlTableMeta
    {
        public string Name { get; set; }
        /// <summary>
        /// Keyed without regard to case, so source column names match target columns however they
        /// are cased.
        /// </summary>
        public Dictionary<string, SqlColumnMeta> Columns { get; } = new Dictionary<string, SqlColumnMeta>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The first identity column found, or null when the table has none.
        /// </summary>
        public SqlColumnMeta IdentityColumn => Columns.Values.FirstOrDefault(c => c.IsIdentity);

        public bool HasColumn(string name) => Columns.ContainsKey(name);

        public static SqlTableMeta Load(SqlConnection conn, SqlTransaction tx, string table)
        {
            var meta = new SqlTableMeta { Name = table };
            // Reads every column of the table from sys.columns, with the type name from sys.types.
            // Joining on user_type_id gives the alias name for a user-defined type, which then
            // takes the text branch of the converter's switches.
            using (var cmd = new SqlCommand(@"
SELECT c.name, t.name AS type_name, c.max_length, c.is_nullable, c.is_identity, c.is_computed,
       CASE WHEN c.default_object_id <> 0 THEN 1 ELSE 0 END AS has_default
FROM sys.columns c
JOIN sys.types t ON t.user_type_id = c.user_type_id
WHERE c.object_id = OBJECT_ID(@table)", conn, tx))
            {
                // The name is bracketed and placed in dbo, so only dbo tables are found. An
                // unknown name makes OBJECT_ID return null, which yields no rows.
                cmd.Parameters.AddWithValue("@table", "dbo.[" + table + "]");
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        string type = r.GetString(1).ToLowerInvariant();
                        // max_length is in bytes, and -1 for MAX.
                        int maxLength = Convert.ToInt32(r.GetValue(2));

                        // nvarchar and nchar store two bytes per character. For example,
                        // nvarchar(50) reports 100 and becomes 50, while -1 (MAX) is left as it
                        // is.
                        if (maxLength > 0 && (type == "nvarchar" || type == "nchar"))
                        {
                            maxLength /= 2;
                        }

                        meta.Columns[r.GetString(0)] = new SqlColumnMeta
                        {
                            Name = r.GetString(0),
                            DataType = type,
                            MaxLength = maxLength,
                            IsNullable = r.GetBoolean(3),
                            IsIdentity = r.GetBoolean(4),
                            IsComputed = r.GetBoolean(5),
                            HasDefault = Convert.ToInt32(r.GetValue(6)) == 1
                        };
                    }
                }
            }

            // No columns means no table matched, so the caller gets null instead of an empty
            // metadata object.
            return meta.Columns.Count == 0 ? null : meta;
        }
    }

    /// <summary>
    /// SQLite has loose typing: a DATETIME column may hold a number in an INTEGER, a yes/no in a TEXT,
    /// and text can be longer than the column. A value that SQL Server would refuse becomes DBNull (when the column is
    /// nullable) or the default for the type, so one bad row never hides the rest.
    /// </summary>
    public static class SqlValueConverter
    {
        /// <param name="truncatedCount">Incremented when a text value had to be cut down to the column width.</param>
        public static object Convert(object value, SqlColumnMeta column, ref int truncatedCount)
        {
            // Null, DBNull, and an empty string headed for a non-text column all count as missing.
            // An empty string for a char or text column is kept as empty text.
            if (value == null || value == DBNull.Value || (value is string && ((string)value).Length == 0 && !IsText(column.DataType)))
            {
                // Missing values become DBNull where the column allows it, otherwise the type
                // default from DefaultFor.
                return column.IsNullable ? (object)DBNull.Value : DefaultFor(column);
            }

            try
            {
                // Load lowercased DataType, so these lowercase case labels match however the
                // catalog spells the type.
                switch (column.DataType)
                {
                    case "bit":
                        return ToBool(value);
                    case "tinyint":
                        // Non-numeric text throws FormatException, and out-of-range numbers such
                        // as 300 for tinyint throw OverflowException. Both are caught below and
                        // turned into DBNull or the default.
                        return global::System.Convert.ToByte(value, CultureInfo.InvariantCulture);
                    case "smallint":
                        return global::System.Convert.ToInt16(value, CultureInfo.InvariantCulture);
                    case "int":
                        return global::System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    case "bigint":
                        return global::System.Convert.ToInt64(value, CultureInfo.InvariantCulture);
                    case "decimal":
                    case "numeric":
                    case "money":
                    case "smallmoney":
                        return global::System.Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    case "float":
                        return global::System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    case "real":
                        return global::System.Convert.ToSingle(value, CultureInfo.InvariantCulture);
                    case "datetime":
                    case "date":
                    case "datetime2":
                    case "smalldatetime":
                        DateTime date = ToDateTime(value);
                        // smalldatetime only holds 1 Jan 1900 to 6 Jun 2079 23:59.
                        if (column.DataType == "smalldatetime" && (date < new DateTime(1900, 1, 1) || date > new DateTime(2079, 6, 6, 23, 59, 0)))
                        {
                            return column.IsNullable ? (object)DBNull.Value : DefaultFor(column);
                        }
                        // Dates before 1 Jan 1753 are replaced for datetime columns, while
                        // date and datetime2 columns keep them.
                        if (date < SqlMinDate && column.DataType != "datetime2" && column.DataType != "date")
                        {
                            return column.IsNullable ? (object)DBNull.Value : (object)SqlMinDate;
                        }
                        return date;
                    case "uniqueidentifier":
                        // Guid.Parse throws FormatException on text that is not a GUID, which the
                        // catch below handles.
                        return value is Guid ? value : (object)Guid.Parse(value.ToString());
                    case "binary":
                    case "image":
                    case "varbinary":
                        // Only a byte[] is passed through; any other value becomes DBNull or the default.
                        return value is byte[] ? value : (column.IsNullable ? (object)DBNull.Value : DefaultFor(column));
                    default:
                        // Every other type, text included, is written as invariant-culture text. A
                        // DateTime gets a fixed pattern with milliseconds, so the result does not
                        // depend on the machine's culture.
                        string text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) : global::System.Convert.ToString(value, CultureInfo.InvariantCulture);
                        // A MaxLength of -1 (MAX) or 0 skips the cut, as do text and ntext, whose
                        // catalog max_length is a pointer size. For example, a 60-character
                        // value for nvarchar(50) keeps its first 50 characters and adds one to
                        // truncatedCount.
                        if (column.MaxLength > 0 && column.DataType != "text" && column.DataType != "ntext" && text.Length > column.MaxLength)
                        {
                            truncatedCount++;
                            text = text.Substring(0, column.MaxLength);
                        }
                        return text;
                }
            }
            catch (FormatException) { return column.IsNullable ? (object)DBNull.Value : DefaultFor(column); }
            catch (InvalidCastException) { return column.IsNullable ? (object)DBNull.Value : DefaultFor(column); }
            catch (OverflowException) { return column.IsNullable ? (object)DBNull.Value : DefaultFor(column); }
        }

        /// <summary>What to put in a NOT NULL column when the source value can not be converted.</summary>
        public static object DefaultFor(SqlColumnMeta column)
        {
            // Returns a zero-like value for each type; the cases below show where that differs.
            switch (column.DataType)
            {
                case "bit":
                    return false;
                case "tinyint":
                    return (byte)0;
                case "smallint":
                    return (short)0;
                case "int":
                    return 0;
                case "bigint":
                    return 0L;
                case "decimal":
                case "numeric":
                case "money":
                case "smallmoney":
                    return 0m;
                case "float":
                    return 0.0;
                case "real":
                    return 0f;
                case "datetime":
                case "date":
                case "datetime2":
                case "smalldatetime":
                    // Dates fall back to the current local time, so the value differs from run to
                    // run.
                    return DateTime.Now;
                case "uniqueidentifier":
                    return Guid.Empty;
                case "binary":
                case "image":
                case "varbinary":
                    // Binary types get an empty array rather than DBNull.
                    return new byte[0];
                default:
                    // Text types, and any type not listed, fall back to an empty string.
                    return string.Empty;
            }
        }

        /// <summary>Type name and length to use on a SqlParameter, null for everything that is inferred from the value.</summary>
        public static SqlDbType? SqlTypeFor(SqlColumnMeta column)
        {
            // Dates and text get an explicit SqlDbType so the parameter matches the column. For
            // example, a DateTime bound for a datetime2 column is not sent as datetime. Numeric,
            // bit, GUID and binary types return null, and their parameter type is inferred from
            // the value.
            switch (column.DataType)
            {
                case "datetime": return SqlDbType.DateTime;
                case "datetime2": return SqlDbType.DateTime2;
                case "date": return SqlDbType.Date;
                case "smalldatetime": return SqlDbType.SmallDateTime;
                case "varchar": return SqlDbType.VarChar;
                case "char": return SqlDbType.Char;
                case "nvarchar": return SqlDbType.NVarChar;
                case "nchar": return SqlDbType.NChar;
                case "text": return SqlDbType.Text;
                case "ntext": return SqlDbType.NText;
                default: return null;
            }
        }

        /// <summary>
        /// Any type ending in "char" (char, varchar, nchar, nvarchar), plus text and ntext, counts
        /// as text.
        /// </summary>
        private static bool IsText(string dataType) => dataType.EndsWith("char") || dataType == "text" || dataType == "ntext";

        private static bool ToBool(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }

            // The trimmed invariant text is tried first as "true" or "false".
            string text = global::System.Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
            bool b;
            if (bool.TryParse(text, out b))
            {
                return b;
            }

            long n;
            // Next it is tried as an integer, where any non-zero number is true: "2" gives true
            // and "0" gives false. NumberStyles.Any also accepts signs, thousands separators and
            // currency symbols.
            if (long.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out n))
            {
                return n != 0;
            }

            // Anything else is false unless it is Y or Yes in any case. So "N" or "abc" become
            // false instead of failing.
            return text.Equals("Y", StringComparison.OrdinalIgnoreCase) || text.Equals("Yes", StringComparison.OrdinalIgnoreCase);
        }

        private static DateTime ToDateTime(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }

            // A long is read as .NET ticks, not Unix seconds. For example, 0 gives
            // DateTime.MinValue, which Convert then replaces for datetime and smalldatetime
            // columns.
            if (value is long)
            {
                long ticks = (long)value;
                return new DateTime(ticks);
            }

            string text = global::System.Convert.ToString(value, CultureInfo.InvariantCulture);
            DateTime d;
            // Invariant culture is tried first. If that fails, parsing with the current culture
            // either succeeds or throws FormatException, which Convert turns into DBNull or a
            // default.
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d) ? d : DateTime.Parse(text, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// The earliest date SQL Server's datetime type can store.
        /// </summary>
        private static readonly DateTime SqlMinDate = new DateTime(1753, 1, 1);
    }
}
