using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Models;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Interaction logic for TaskExecutorWindow.xaml
    /// </summary>
    public partial class TaskExecutorWindow : Window
    {
        #region Variables

        /// <summary>
        /// is Auto Close
        /// </summary>
        private readonly bool isAutoClose;

        /// <summary>
        /// task
        /// </summary>
        private readonly Func<Task> task;

        /// <summary>
        /// time out
        /// </summary>
        private readonly int? timeout;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Progress
        /// </summary>
        public Progress<ProgressReportModel> Progress { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// TaskExecutorWindow: initializes the task executor window
        /// </summary>
        /// <param name="taskHeading">the task heading to show in the window</param>
        /// <param name="task">the task to execute</param>
        /// <param name="isAutoClose">determine whether the window should be auto closed after progress is complete</param>
        /// <param name="timeout">times out if provided after provided time (in seconds)</param>
        public TaskExecutorWindow(string taskHeading, Func<Task> task, bool isAutoClose = false, int? timeout = null)
        {
            this.InitializeComponent();
            this.isAutoClose = isAutoClose;
            this.task = task;
            this.timeout = timeout;

            // Bind Task heading
            this.lblTaskHeading.Content = taskHeading;

            // Initializes Progress
            this.Progress = new Progress<ProgressReportModel>();

            // Set up progress bar event
            this.Progress.ProgressChanged += this.Progress_ProgressChanged;

            // Subscribe to loaded event
            this.Loaded += this.TaskExecutorWindow_Loaded;
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// TaskExecutorWindow_Loaded: the sync method being invoked after the task executor window loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void TaskExecutorWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.timeout != null)
            {
                var timeoutInMs = this.timeout.Value * 1000;

                // Apply a timeout
                try
                {
                    await this.TimeoutAfter(this.task(), timeoutInMs);
                }
                catch (TimeoutException)
                {
                    this.lblLoadingText.Content = "Task has timed out.";
                    this.CloseWindow();
                }
            }
            else
            {
                await this.task();
            }
        }

        /// <summary>
        /// TimeoutAfter
        /// </summary>
        /// <param name="task"></param>
        /// <param name="millisecondsTimeout"></param>
        public async Task TimeoutAfter(Task task, int millisecondsTimeout)
        {
            if (task == await Task.WhenAny(task, Task.Delay(millisecondsTimeout)))
            {
                await task;
            }
            else
            {
                throw new TimeoutException();
            }
        }

        /// <summary>
        /// Progress_ProgressChanged
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Progress_ProgressChanged(object sender, ProgressReportModel e)
        {
            this.pbStatus.Value = e.Value;
            this.rtbProgressReport.AppendText(e.Message + Environment.NewLine);
            this.rtbProgressReport.ScrollToEnd();

            if (e.IsError)
            {
                this.lblLoadingText.Content = "Task has been completed with errors.";
                this.CloseWindow();
            }

            if (e.IsDone)
            {
                this.lblLoadingText.Content = "Task has been completed successfully.";
                this.CloseWindow();
            }
        }

        /// <summary>
        /// CloseWindow
        /// </summary>
        private void CloseWindow()
        {
            this.imgClose.Visibility = Visibility.Visible;
            if (this.isAutoClose)
            {
                this.Close();
            }
        }

        #endregion Events

        #region ClickEvents

        /// <summary>
        /// imgClose_MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        #endregion ClickEvents
    }
}
