/*
 * Holds one shared pick ticket number and its line items for listeners. Setting the number raises
 * PropertyChanged; replacing the item list does not notify.
 */
using EvlaViaDynaChangeRules.Models;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvlaVia.Library.Services.ERPs.EVMETEC
{
    public class PickTicketNotify : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared instance created when the type is first used; the public constructor still allows
        /// others.
        /// </summary>
        public static PickTicketNotify Instance = new PickTicketNotify();

        public List<P21LineItem> P21LineItemList
        {
            get;
            set;
        }

        public string PickTicketNumber
        {
            get => pickTicketNumber;
            set
            {
                pickTicketNumber = value;
                // Raised on every set, even when the value is unchanged.
                this.OnPropertyChanged("PickTicketNumber");
            }
        }
        string pickTicketNumber = null;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
