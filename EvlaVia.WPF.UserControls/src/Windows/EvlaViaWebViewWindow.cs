using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// A WPF window that hosts a WebView2 control and exposes helper APIs to:
    /// - ensure CoreWebView2 initialization (including custom user data folders / runtime folder),
    /// - navigate to a URL and await navigation completion,
    /// - execute scripts and return their results.
    ///
    /// IMPORTANT: This window must be created on an STA thread (WinForms/WPF STA).
    /// </summary>
    public class EvlaViaWebViewWindow : Window
    {
        private readonly Grid _root;
        private readonly WebView2 _webView;

        private readonly TaskCompletionSource<bool> _coreReadyTcs =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        /// <summary>
        /// Creates the window and the embedded WebView2 control. Must run on an STA thread.
        /// </summary>
        public EvlaViaWebViewWindow()
        {
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                throw new InvalidOperationException("EvlaViaWebViewWindow must be created on an STA thread.");

            Width = 800;
            Height = 600;
            WindowStartupLocation = WindowStartupLocation.Manual;
            ShowInTaskbar = false;

            _root = new Grid();
            _webView = new WebView2();
            _webView.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;
            _root.Children.Add(_webView);
            Content = _root;
        }

        // --------- Public API ---------

        /// <summary>
        /// Gets the embedded WebView2 instance.
        /// </summary>
        public WebView2 WebView => _webView;

        /// <summary>
        /// Underlying CoreWebView2 (null until initialized).
        /// </summary>
        public CoreWebView2 CoreWebView2 => _webView.CoreWebView2;

        /// <summary>
        /// Indicates whether CoreWebView2 is initialized and ready for navigation/scripts.
        /// </summary>
        public bool IsCoreWebView2Initialized => _webView.CoreWebView2 != null;

        /// <summary>
        /// Awaits CoreWebView2 initialization completion (including failure to init).
        /// </summary>
        public Task CoreWebView2Ready => _coreReadyTcs.Task;

        /// <summary>
        /// Observe the current document title.
        /// </summary>
        public string DocumentTitle => _webView.CoreWebView2?.DocumentTitle;

        /// <summary>
        /// Initializes WebView2 with optional custom runtime folder
        /// and optional user data folder (to persist cookies/cache). Safe to call multiple times.
        /// </summary>
        /// <param name="userDataFolder">
        /// Folder where WebView2 stores its profile (cache, cookies). If null, the WebView2 default is used.
        /// </param>
        /// <param name="browserExecutableFolder">
        /// Optional path to WebView2 runtime folder (must include msedgewebview2.exe).
        /// If provided, Edge (Chromium) runtime must be discoverable at this location.
        /// </param>
        /// <param name="additionalBrowserArguments">
        /// Optional additional Edge (Chromium) command-line arguments.
        /// </param>
        public async Task EnsureInitializedAsync(
		    string userDataFolder = null,
		    string browserExecutableFolder = null,
		    string additionalBrowserArguments = null)
		{
		    if (Dispatcher.CheckAccess() && IsCoreWebView2Initialized)
		        return;

		    await RunOnUIAsync(async () =>
		    {
		        if (IsCoreWebView2Initialized)
		            return;

		        CoreWebView2Environment env = null;

		        if (!string.IsNullOrEmpty(userDataFolder) ||
		            !string.IsNullOrEmpty(browserExecutableFolder) ||
		            !string.IsNullOrEmpty(additionalBrowserArguments))
		        {
		            var options = new CoreWebView2EnvironmentOptions(additionalBrowserArguments);
		            env = await CoreWebView2Environment.CreateAsync(
		                browserExecutableFolder,
		                userDataFolder,
		                options)
		                .ConfigureAwait(true);
		        }

		        await _webView.EnsureCoreWebView2Async(env).ConfigureAwait(true);
		    }).ConfigureAwait(false);

		    await CoreWebView2Ready.ConfigureAwait(false);
		}

        /// <summary>
        /// Navigates to a URL and awaits the NavigationCompleted event.
        /// Returns the CoreWebView2NavigationCompletedEventArgs for the caller (to check IsSuccess, etc.).
        /// </summary>
        public async Task<CoreWebView2NavigationCompletedEventArgs> NavigateAsync(
            string url,
            CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentException("URL must be provided.", nameof(url));

            // Make sure CoreWebView2 is ready before navigating
            await EnsureInitializedAsync().ConfigureAwait(false);

            var tcs = new TaskCompletionSource<CoreWebView2NavigationCompletedEventArgs>(
                TaskCreationOptions.RunContinuationsAsynchronously);

            // Navigation actions must execute on the UI thread
            var core = await RunOnUIAsync(() => Task.FromResult(_webView.CoreWebView2)).ConfigureAwait(false);

            using (cancellationToken.Register(() =>
            {
                try { core.NavigationCompleted -= OnNavigationCompleted; } catch { /* ignored */ }
                tcs.TrySetCanceled();
            }))
            {
                await RunOnUIAsync(() =>
                {
                    core.NavigationCompleted += OnNavigationCompleted;
                    core.Navigate(url);
                    return Task.CompletedTask;
                }).ConfigureAwait(false);

                return await tcs.Task.ConfigureAwait(false);
            }

            void OnNavigationCompleted(object s, CoreWebView2NavigationCompletedEventArgs e)
            {
                core.NavigationCompleted -= OnNavigationCompleted;
                tcs.TrySetResult(e);
            }
        }

        /// <summary>
        /// Executes JavaScript in the current page via CoreWebView2.ExecuteScriptAsync and returns the raw JSON result string.
        /// </summary>
        /// <param name="script">Script or expression to evaluate in the page.</param>
        /// <param name="cancellationToken">Optional cancellation token.</param>
        public async Task<string> ExecuteScriptAsync(string script, CancellationToken cancellationToken = default)
        {
            if (script == null) throw new ArgumentNullException(nameof(script));
            await EnsureInitializedAsync().ConfigureAwait(false);

            return await RunOnUIAsync(() =>
            {
                return _webView.ExecuteScriptAsync(script);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Optional: Sets a custom User-Agent (after CoreWebView2 initialization).
        /// </summary>
        public bool TrySetUserAgent(string userAgent)
        {
            var core = _webView.CoreWebView2;
            if (core == null) return false;

            try
            {
                core.Settings.UserAgent = userAgent;
                return true;
            }
            catch
            {
                return false;
            }
        }

        // --------- Event handlers & helpers ---------

        private void WebView_CoreWebView2InitializationCompleted(
            object sender,
            CoreWebView2InitializationCompletedEventArgs e)
        {
            if (e.IsSuccess)
            {
                var settings = _webView.CoreWebView2.Settings;
                settings.AreDevToolsEnabled = true;
                settings.IsScriptEnabled = true;
                settings.AreDefaultContextMenusEnabled = true;
                settings.IsStatusBarEnabled = false;

                _coreReadyTcs.TrySetResult(true);
            }
            else
            {
                _coreReadyTcs.TrySetException(
                    e.InitializationException ??
                    new InvalidOperationException("CoreWebView2 initialization failed."));
            }
        }

        /// <summary>
        /// Runs an async action on the UI thread. If already on UI, runs directly.
        /// </summary>
        private Task RunOnUIAsync(Func<Task> action)
        {
            if (Dispatcher.CheckAccess())
                return action();

            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            Dispatcher.BeginInvoke(new Action(async () =>
            {
                try
                {
                    await action().ConfigureAwait(true);
                    tcs.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            }));

            return tcs.Task;
        }

        /// <summary>
        /// Runs an async function on the UI thread with optional cancellation.
        /// </summary>
        private Task<T> RunOnUIAsync<T>(Func<Task<T>> func, CancellationToken cancellationToken = default)
        {
            if (Dispatcher.CheckAccess())
                return func();

            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            var reg = cancellationToken.Register(() => tcs.TrySetCanceled());

            Dispatcher.BeginInvoke(new Action(async () =>
            {
                try
                {
                    if (!tcs.Task.IsCanceled)
                    {
                        var result = await func().ConfigureAwait(true);
                        tcs.TrySetResult(result);
                    }
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
                finally
                {
                    reg.Dispose();
                }
            }));

            return tcs.Task;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            try
            {
                _webView.CoreWebView2InitializationCompleted -= WebView_CoreWebView2InitializationCompleted;
            }
            catch { /* ignored */ }

            try
            {
                _root?.Children.Clear();
                Content = null;
            }
            catch { /* ignored */ }
        }
    }
}
