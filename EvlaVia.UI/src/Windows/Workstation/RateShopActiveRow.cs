/*
 * Holds shared static rate-shop state: row and column indexes starting at zero and two weight
 * flags, all kept until overwritten.
 */
namespace EvlaVia.UI.Windows.Workstation
{
    static class RateShopActiveRow
    {
        private static int _rowIndex;

        public static int RowIndex
        {
            get => _rowIndex;
            set { _rowIndex = value; }
        }

        private static int _columnIndex;

        public static int ColumnIndex
        {
            get => _columnIndex;
            set { _columnIndex = value; }
        }
        public static bool WeightFromScale { get; internal set; }
        public static bool IsManualWeight { get; internal set; }
    }
}
