/*
 * Hosts a WebView2 page on the central service for adding, editing or copying an email template or
 * HTML block. The constructor builds the page address and registers a ScriptManager that page
 * script can call. Labels dragged onto the browser insert their text into the page through its
 * InsertVariable function.
 */
using Microsoft.Web.WebView2.Wpf;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using System;
using System.Configuration;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using System.Net.Http.Headers;
using System.Configuration.Provider;
using Newtonsoft.Json;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for AddEditWindow.xaml
    /// </summary>
    public partial class AddEditWindow : Window
    {
        private int id;

        public WebView2 Browser
        {
            get
            {
                return webBrowser;
            }
        }
        #region Constructors

        /// <summary>
        /// An id of 0 means a new item; type chooses both the page that is loaded and the title
        /// text.
        /// </summary>
        public AddEditWindow(int id, string type, bool isCopyFormula = false, bool isCreatedByOldEditor = false)
        {
            InitializeComponent();

            // The endpoint's trailing slash is trimmed, so joining "/CustomerEmailTemplates" never
            // produces a double slash. The flag is lowercased to "true" or "false".
            string url = Config.License.EvlaViaCentralEndpoint.TrimEnd('/') + "/CustomerEmailTemplates/EmailTemplate?CID=" + Config.License.CustomerId.ToString() + "&EmailTemplateId=" + id.ToString() + "&isCopyFormula=" + isCopyFormula.ToString().ToLower() + "&key=" + ConfigurationManager.AppSettings["SLCApiKey"];

            // Only the exact string "HTML Block" switches to the HTML block page; any other type
            // opens the email template page.
            if (type == "HTML Block")
            {
                url = Config.License.EvlaViaCentralEndpoint.TrimEnd('/') + "/HTMLBlock/AddEditHTMLBlock?CID=" + Config.License.CustomerId.ToString() + "&HTMLBlockId=" + id.ToString() + "&isCopyFormula=" + isCopyFormula.ToString().ToLower() + "&key=" + ConfigurationManager.AppSettings["SLCApiKey"];
            }
            this.id = id;
           
            // CoreWebView2 is null until initialization completes, so the "external" object is
            // added in this handler. Setting Source on the next line starts that initialization.
            Browser.CoreWebView2InitializationCompleted += (sender, e) => Browser.CoreWebView2?.AddHostObjectToScript("external", new ScriptManager(this));
            Browser.Source = new Uri(url);
            // The window takes the primary screen height less 40, and the browser is 120 shorter
            // than the window to leave room for the rest of its content.
            this.Height = SystemParameters.PrimaryScreenHeight - 40;
            Browser.Height = Convert.ToInt32(this.Height - 120);

            tbTitle.Text = "Add " + type;

            // Copy takes precedence over Edit. With id 5, isCopyFormula gives "Copy HTML Block"
            // and without it "Edit HTML Block"; id 0 without copy keeps "Add HTML Block".
            if (isCopyFormula)
            {
                tbTitle.Text = "Copy " + type;
            }
            else if (id != 0)
            {
                tbTitle.Text = "Edit " + type;
            }
        }

        #endregion

        #region Event Handlers
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            
        }
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void imgMinimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }


        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var lbl = sender as Label;
            // The label's Content becomes the drag data, which Browser_Drop reads back as Unicode
            // text.
            DragDrop.DoDragDrop(lbl, lbl.Content, DragDropEffects.Move);
        }

        #endregion
        #region bind events

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Drops onto the browser are handled only from the time the window has loaded.
            Browser.AllowDrop = true;
            Browser.Drop += Browser_Drop;
        }

        private async void Browser_Drop(object sender, DragEventArgs e)
        {
               // Drops with no text give an empty string. JsonConvert turns the text into a quoted
               // JavaScript string literal, so quotes or line breaks inside it stay within the
               // InsertVariable argument.
               var droppedText = e.Data.GetData(DataFormats.UnicodeText)?.ToString() ?? "";
               await Browser.ExecuteScriptAsync("InsertVariable(" + JsonConvert.SerializeObject(droppedText) + ");");

        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Releases the browser's resources when the window unloads.
            Browser.Dispose();
        }
        #endregion
    }
}
