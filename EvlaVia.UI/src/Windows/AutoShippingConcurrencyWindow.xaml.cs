/*
 * Dialog for choosing how many auto shipments run at once: either Automatic, stored as 0, or a
 * specific count from 1 to 99. The caller passes the current value to the constructor.
 * Window_Loaded turns that value into the radio-button and text-box state. btnOK_Click validates
 * the input, writes the choice back to MaxDegreeOfParallelism and sets DialogResult true, and the
 * caller reads the property after the dialog closes. Close sets DialogResult false and leaves the
 * property as it was passed in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Helpers;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// How many auto shipments to run at a time.
    /// </summary>
    public partial class AutoShippingConcurrencyWindow : Window
    {
        /// <summary>
        /// Upper bound checked only in btnOK_Click, where a value such as 150 is rejected with a
        /// message rather than clamped.
        /// </summary>
        private const int MaximumShipmentsAtATime = 99;

        /// <summary>
        /// 0 = Automatic (recommended). Anything 1 or more = run that many at a time.
        /// </summary>
        public int MaxDegreeOfParallelism { get; private set; }

        public AutoShippingConcurrencyWindow(int maxDegreeOfParallelism)
        {
            InitializeComponent();
            MaxDegreeOfParallelism = maxDegreeOfParallelism;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tbAutomaticDetail.Text = string.Format(
                "On this PC that is {0} shipment(s) at a time. Recommended.",
                AutoShippingManager.AutomaticMaxDegreeOfParallelism);

            // Zero or a negative value selects Automatic, and the text box then shows the
            // automatic count, so switching to Specific starts from that number.
            if (MaxDegreeOfParallelism > 0)
            {
                rbSpecific.IsChecked = true;
                txtMaxDegreeOfParallelism.Text = MaxDegreeOfParallelism.ToString();
            }
            else
            {
                rbAutomatic.IsChecked = true;
                txtMaxDegreeOfParallelism.Text = AutoShippingManager.AutomaticMaxDegreeOfParallelism.ToString();
            }

            // Applied directly so the text box's enabled state follows whichever radio button was
            // chosen above.
            this.Concurrency_Checked(null, null);
        }

        private void Concurrency_Checked(object sender, RoutedEventArgs e)
        {
            // Checked event can fire before InitializeComponent finished wiring controls.
            if (this.txtMaxDegreeOfParallelism == null)
            {
                return;
            }

            txtMaxDegreeOfParallelism.IsEnabled = (rbSpecific.IsChecked == true);
        }

        private void txtMaxDegreeOfParallelism_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clicking into the box switches to Specific, so the number typed there is the one
            // used.
            rbSpecific.IsChecked = true;
        }

        private void txtMaxDegreeOfParallelism_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled stops the keystroke from reaching the box when
            // Utils.IsIntegerTextAllowed rejects it.
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Automatic ignores whatever the text box holds and returns 0.
            if (rbAutomatic.IsChecked == true)
            {
                MaxDegreeOfParallelism = 0;
                DialogResult = true;
                this.Close();
                return;
            }

            int maximum;
            // The trimmed text must parse as an int from 1 to 99; for example "0", "100" or an
            // empty box each show the message and keep the dialog open with focus back on the box.
            if (!int.TryParse(txtMaxDegreeOfParallelism.Text.Trim(), out maximum)
                || maximum < 1
                || maximum > MaximumShipmentsAtATime)
            {
                EvlaViaMessageBox.Show(
                    string.Format("Please enter how many shipments to run at a time, between 1 and {0}, or choose Automatic.", MaximumShipmentsAtATime),
                    "Shipments At A Time",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                txtMaxDegreeOfParallelism.Focus();
                return;
            }

            MaxDegreeOfParallelism = maximum;
            DialogResult = true;
            this.Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
