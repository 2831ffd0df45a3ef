using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EvlaVia.Configuration.Models
{
    /// <summary>
    /// One parcel row of the rate-shopping grid (weight, dimensions, quantity) or of the package-type list
    /// (name, dimensions, shortcut key); the flags say whether the row is a blank filler and whether it is edited.
    /// </summary>
    public class RateShopPackageModel : INotifyPropertyChanged
    {
        private int rowIndex;
        private string packageName;
        private string weight;
        private string length;
        private string width;
        private string height;
        private string quantity;
        private string shortcutKey;
        private bool isInputControlEnabled;
        private bool isEditDeleteEnabled;
        private bool isEmptyRow;

        public event PropertyChangedEventHandler PropertyChanged;

        public int RowIndex { get => rowIndex; set => Set(ref rowIndex, value); }
        public string PackageName { get => packageName; set => Set(ref packageName, value); }
        public string Weight { get => weight; set => Set(ref weight, value); }
        public string Length { get => length; set => Set(ref length, value); }
        public string Width { get => width; set => Set(ref width, value); }
        public string Height { get => height; set => Set(ref height, value); }
        public string Quantity { get => quantity; set => Set(ref quantity, value); }
        public string ShortcutKey { get => shortcutKey; set => Set(ref shortcutKey, value); }
        public bool IsInputControlEnabled { get => isInputControlEnabled; set => Set(ref isInputControlEnabled, value); }
        public bool IsEditDeleteEnabled { get => isEditDeleteEnabled; set => Set(ref isEditDeleteEnabled, value); }
        public bool IsEmptyRow { get => isEmptyRow; set => Set(ref isEmptyRow, value); }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
