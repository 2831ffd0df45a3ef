using System;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;

namespace EvlaVia.WPF.UserControls.Windows
{
    /// <summary>
    /// Browser window backed by WebView2 controls for the transaction, result and load confirmation tabs.
    /// </summary>
    public class WebView2Window : LTLBrowserWindow
    {
        #region Variables

        /// <summary>
        /// transaction browser
        /// </summary>
        private readonly WebView2 webBrowser;

        /// <summary>
        /// result browser
        /// </summary>
        private readonly WebView2 webBrowserResult;

        /// <summary>
        /// load confirmation browser
        /// </summary>
        private readonly WebView2 webBrowserLoadConfirmation;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// WebView2Window: creates the browsers and places them in their tabs
        /// </summary>
        public WebView2Window()
        {
            this.webBrowser = new WebView2();
            this.webBrowserResult = new WebView2();
            this.webBrowserLoadConfirmation = new WebView2();

            this.tabTransaction.Content = this.webBrowser;
            this.tabResult.Content = this.webBrowserResult;
            this.tabLoadConfirmation.Content = this.webBrowserLoadConfirmation;

            this.webBrowser.NavigationCompleted += this.WebBrowser_NavigationCompleted;
            this.webBrowser.NavigationStarting += this.WebBrowser_NavigationStarting;
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// WebBrowser_NavigationStarting: shows the progress indicator
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebBrowser_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            this.browserProgress.IsIndeterminate = true;
            this.browserProgress.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// WebBrowser_NavigationCompleted: hides the progress indicator and captures the page source
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void WebBrowser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            this.browserProgress.IsIndeterminate = false;
            this.browserProgress.Visibility = Visibility.Hidden;

            var html = await this.webBrowser.CoreWebView2.ExecuteScriptAsync("document.body.outerHTML");
            this.PageSource = JsonConvert.DeserializeObject<string>(html);

            this.NavigationCompleted?.Invoke();
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// WebBrowser
        /// </summary>
        public WebView2 WebBrowser
        {
            get
            {
                return this.webBrowser;
            }
        }

        /// <summary>
        /// Url
        /// </summary>
        public override string Url
        {
            get
            {
                return this.webBrowser.Source.ToString();
            }

            set
            {
                this.webBrowser.Source = new Uri(value);
            }
        }

        /// <summary>
        /// Zoom in percent
        /// </summary>
        public override double Zoom
        {
            get
            {
                return this.webBrowser.ZoomFactor * 100;
            }

            set
            {
                this.webBrowser.ZoomFactor = value / 100;
            }
        }

        /// <summary>
        /// ResultUrl
        /// </summary>
        public override string ResultUrl
        {
            get
            {
                return this.webBrowserResult.Source.ToString();
            }

            set
            {
                this.webBrowserResult.Source = new Uri(value);
            }
        }

        /// <summary>
        /// LoadConfirmationUrl
        /// </summary>
        public override string LoadConfirmationUrl
        {
            get
            {
                return this.webBrowserLoadConfirmation.Source.ToString();
            }

            set
            {
                this.webBrowserLoadConfirmation.Source = new Uri(value);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// ExecuteScript
        /// </summary>
        /// <param name="script"></param>
        public override async Task ExecuteScript(string script)
        {
            await this.webBrowser.ExecuteScriptAsync(script);
        }

        /// <summary>
        /// NavigateToPreviousPage
        /// </summary>
        public override void NavigateToPreviousPage()
        {
            this.webBrowser.GoBack();
        }

        /// <summary>
        /// WindowsLoaded
        /// </summary>
        protected override void WindowsLoaded()
        {
        }

        /// <summary>
        /// DeleteAllCookies
        /// </summary>
        public async void DeleteAllCookies()
        {
            await this.webBrowser.EnsureCoreWebView2Async();
            this.webBrowser.CoreWebView2.CookieManager.DeleteAllCookies();
        }

        #endregion Methods
    }
}
