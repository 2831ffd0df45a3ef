
/*
 * Immutable description of one statistic, whose FullName joins its type, category and name into a
 * single key.
 */
namespace EVMETEC.Common.Diagnostics
{
    public class StatInfo
    {
        public string StatName { get; }
        public StatTypes StatType { get; }
        public string StatCategory { get; }
        public ReportingUnit StatUnit { get; }

        /// <summary>
        /// StatTypes.None adds nothing, so category "Db" with name "Calls" gives "DbCalls". Any
        /// other type's enum name goes in front with no separator.
        /// </summary>
        public string FullName => $"{(StatType == StatTypes.None ? "": StatType.ToString())}{StatCategory}{StatName}";

        public StatInfo(string name, StatTypes statType, string statCategory, ReportingUnit unit)
        {
            StatName = name;
            StatType = statType;
            StatCategory = statCategory;
            StatUnit = unit;
        }
    }
}
