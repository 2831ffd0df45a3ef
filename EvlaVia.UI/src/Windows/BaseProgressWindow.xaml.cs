/*
 * Base for topmost progress windows: a subclass runs its work on backgroundWorker, whose progress
 * reports move the bar and may replace the label text, and whose completion fills the bar, pauses
 * briefly and closes the window.
 */
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace EvlaVia.UI.Windows
{
    public abstract partial class BaseProgressWindow : Window
    {
        /// <summary>
        /// Progress reporting must be on for ReportProgress calls from subclasses to succeed.
        /// </summary>
        protected BackgroundWorker backgroundWorker = new BackgroundWorker() { WorkerReportsProgress = true };

        public BaseProgressWindow()
        {
            Topmost = true;
            backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_RunWorkerCompleted);

            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Handles RunWorkerCompleted event of the BackgroundWorker control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        private async void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is set to its maximum even if the last report was lower, and the 200 ms
            // delay lets the full bar show before closing.
            pbStatus.Value = pbStatus.Maximum;
            await Task.Delay(200);
            Close();
        }

        /// <summary>
        /// Handles ProgressChanged event of the BackgroundWorker control
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Args</param>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage is written as-is, so the SetProgressBar range should match the
            // reported values, for example 0 to 100.
            pbStatus.Value = e.ProgressPercentage;
            if (e.UserState != null)
            {
                lblLoadingText.Content = e.UserState;
            }
        }
        #endregion

        /// <summary>
        /// Sets the ProgressBar
        /// </summary>
        protected void SetProgressBar(int minValu, int maxValue)
        {
            pbStatus.Minimum = minValu;
            pbStatus.Maximum = maxValue;
        }
    }
}
