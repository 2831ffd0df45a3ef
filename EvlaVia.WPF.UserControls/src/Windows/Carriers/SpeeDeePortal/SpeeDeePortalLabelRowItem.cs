using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// One generated label row in the SpeeDee label window: the sequence number, the
    /// tracking number, the label file path, the raw content text, the raw bytes
    /// and a print-enabled flag.
    /// </summary>
    public class SpeeDeePortalLabelRowItem : INotifyPropertyChanged
    {        
        /// <summary>
        /// Label sequence number.
        /// </summary>
        public int SequenceNumber
        {
            get;
            set;
        }

        public string TrackingNumber
        {
            get;
            set;
        }

        public string FilePath
        {
            get;
            set;
        }

        public string RawContent
        {
            get;
            set;
        }

        public byte[] RawBytes
        {
            get;
            set;
        }

        private bool canPrint = true;

        public bool CanPrint
        {
            get
            {
                return canPrint;
            }

            set
            {
                canPrint = value;
                OnPropertyChanged(nameof(CanPrint));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// OnPropertyChanged
        /// </summary>
        /// <param name="propertyName">
        /// </param>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
