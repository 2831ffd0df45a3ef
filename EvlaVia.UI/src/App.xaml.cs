using System.Threading;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.UI.Windows;

namespace EvlaVia.UI
{
    /// <summary>The program's start.</summary>
    public partial class App : Application
    {
        /// <summary>The splash window; it runs on its own thread and dispatcher, which its LoadComplete ends.</summary>
        public static EvlaViaSplashScreen splashScreen;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            ShowSplashScreen();
            Start();
        }

        private static void ShowSplashScreen()
        {
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                splashScreen = new EvlaViaSplashScreen();
                splashScreen.Show();
                shown.Set();
                Dispatcher.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            shown.WaitOne();
        }

        /// <summary>The start-up sequence (App.Startup.cs).</summary>
        partial void Start();
    }
}
