using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using EvlaVia.CarrierApi.Common.Models;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    /// <summary>
    /// Read-only error dialog: heading plus the structured API errors.
    /// </summary>
    public partial class SpeeDeePortalErrorResponseWindow : Window
    {
        /// <summary>
        /// Displays the supplied errors under the given heading; resets the cursor override left by
        /// a preceding wait since the message is shown after the wait window closes.
        /// </summary>
        /// <param name="errors">structured messages returned for the failed call</param>
        /// <param name="heading">bold line above the messages</param>
        public SpeeDeePortalErrorResponseWindow(List<ErrorModel> errors, string heading = "SpeeDee Portal Errors")
        {
            this.InitializeComponent();
            this.HeadingText.Text = heading;
            this.ErrorListControl.ItemsSource = errors;
            Mouse.OverrideCursor = null;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
