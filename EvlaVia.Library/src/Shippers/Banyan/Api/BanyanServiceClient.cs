using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace EvlaVia.Library.Shippers.Banyan.Api
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name = "ConnectivityPlatformSoap", Namespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Ezrate))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Location))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FullLoad))]
    internal class BanyanServiceClient : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        private System.Threading.SendOrPostCallback ImportForBookOperationCompleted;

        private System.Threading.SendOrPostCallback GetAccountsOperationCompleted;

        private System.Threading.SendOrPostCallback AddManualQuoteOperationCompleted;

        private System.Threading.SendOrPostCallback GetQuotesOperationCompleted;

        private System.Threading.SendOrPostCallback BookLoadOperationCompleted;

        private System.Threading.SendOrPostCallback UnBookLoadOperationCompleted;

        private System.Threading.SendOrPostCallback DispatchLoadOperationCompleted;

        private System.Threading.SendOrPostCallback CancelLoadOperationCompleted;

        private System.Threading.SendOrPostCallback UpdateLoadOperationCompleted;

        private System.Threading.SendOrPostCallback GetTrackingStatusesOperationCompleted;

        private System.Threading.SendOrPostCallback ValidateCarrierLoginOperationCompleted;

        private System.Threading.SendOrPostCallback GetDocumentsOperationCompleted;

        private System.Threading.SendOrPostCallback EZRateOperationCompleted;

        private System.Threading.SendOrPostCallback EZRate_SyncOperationCompleted;

        private System.Threading.SendOrPostCallback PendingImportOperationCompleted;

        private System.Threading.SendOrPostCallback ImportForQuoteOperationCompleted;

        private System.Threading.SendOrPostCallback ImportForQuote_SyncOperationCompleted;
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/ExecuteFunction", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ExecuteFunction(string xml)
        {
            object[] results = this.Invoke("ExecuteFunction", new object[] {
                    xml});
            return ((string)(results[0]));
        }

        internal BanyanServiceClient(string _url)
        {
            this.Url = _url;
        }

        /// <remarks/>
        internal event ImportForBookCompletedEventHandler ImportForBookCompleted;

        /// <remarks/>
        internal event GetAccountsCompletedEventHandler GetAccountsCompleted;

        /// <remarks/>
        internal event AddManualQuoteCompletedEventHandler AddManualQuoteCompleted;

        /// <remarks/>
        internal event GetQuotesCompletedEventHandler GetQuotesCompleted;

        /// <remarks/>
        internal event BookLoadCompletedEventHandler BookLoadCompleted;

        /// <remarks/>
        internal event UnBookLoadCompletedEventHandler UnBookLoadCompleted;

        /// <remarks/>
        internal event DispatchLoadCompletedEventHandler DispatchLoadCompleted;

        /// <remarks/>
        internal event CancelLoadCompletedEventHandler CancelLoadCompleted;

        /// <remarks/>
        internal event UpdateLoadCompletedEventHandler UpdateLoadCompleted;

        /// <remarks/>
        internal event GetTrackingStatusesCompletedEventHandler GetTrackingStatusesCompleted;

        /// <remarks/>
        internal event ValidateCarrierLoginCompletedEventHandler ValidateCarrierLoginCompleted;

        /// <remarks/>
        internal event GetDocumentsCompletedEventHandler GetDocumentsCompleted;

        /// <remarks/>
        internal event EZRateCompletedEventHandler EZRateCompleted;

        /// <remarks/>
        internal event EZRate_SyncCompletedEventHandler EZRate_SyncCompleted;

        /// <remarks/>
        internal event PendingImportCompletedEventHandler PendingImportCompleted;

        /// <remarks/>
        internal event ImportForQuoteCompletedEventHandler ImportForQuoteCompleted;

        /// <remarks/>
        internal event ImportForQuote_SyncCompletedEventHandler ImportForQuote_SyncCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/ImportForBook", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ImportBook_Response ImportForBook(ImportBook_Request request)
        {
            object[] results = this.Invoke("ImportForBook", new object[] {
                    request});
            return ((ImportBook_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginImportForBook(ImportBook_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ImportForBook", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal ImportBook_Response EndImportForBook(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ImportBook_Response)(results[0]));
        }

        /// <remarks/>
        internal void ImportForBookAsync(ImportBook_Request request)
        {
            this.ImportForBookAsync(request, null);
        }

        /// <remarks/>
        internal void ImportForBookAsync(ImportBook_Request request, object userState)
        {
            if ((this.ImportForBookOperationCompleted == null))
            {
                this.ImportForBookOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportForBookOperationCompleted);
            }
            this.InvokeAsync("ImportForBook", new object[] {
                    request}, this.ImportForBookOperationCompleted, userState);
        }

        private void OnImportForBookOperationCompleted(object arg)
        {
            if ((this.ImportForBookCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportForBookCompleted(this, new ImportForBookCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/GetAccounts", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetAccounts_Response GetAccounts(GetAccounts_Request request)
        {
            object[] results = this.Invoke("GetAccounts", new object[] {
                    request});
            return ((GetAccounts_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginGetAccounts(GetAccounts_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetAccounts", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal GetAccounts_Response EndGetAccounts(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetAccounts_Response)(results[0]));
        }

        /// <remarks/>
        internal void GetAccountsAsync(GetAccounts_Request request)
        {
            this.GetAccountsAsync(request, null);
        }

        /// <remarks/>
        internal void GetAccountsAsync(GetAccounts_Request request, object userState)
        {
            if ((this.GetAccountsOperationCompleted == null))
            {
                this.GetAccountsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountsOperationCompleted);
            }
            this.InvokeAsync("GetAccounts", new object[] {
                    request}, this.GetAccountsOperationCompleted, userState);
        }

        private void OnGetAccountsOperationCompleted(object arg)
        {
            if ((this.GetAccountsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountsCompleted(this, new GetAccountsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/AddManualQuote", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AddManualQuote_Response AddManualQuote(AddManualQuote_Request request)
        {
            object[] results = this.Invoke("AddManualQuote", new object[] {
                    request});
            return ((AddManualQuote_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginAddManualQuote(AddManualQuote_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("AddManualQuote", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal AddManualQuote_Response EndAddManualQuote(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((AddManualQuote_Response)(results[0]));
        }

        /// <remarks/>
        internal void AddManualQuoteAsync(AddManualQuote_Request request)
        {
            this.AddManualQuoteAsync(request, null);
        }

        /// <remarks/>
        internal void AddManualQuoteAsync(AddManualQuote_Request request, object userState)
        {
            if ((this.AddManualQuoteOperationCompleted == null))
            {
                this.AddManualQuoteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddManualQuoteOperationCompleted);
            }
            this.InvokeAsync("AddManualQuote", new object[] {
                    request}, this.AddManualQuoteOperationCompleted, userState);
        }

        private void OnAddManualQuoteOperationCompleted(object arg)
        {
            if ((this.AddManualQuoteCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddManualQuoteCompleted(this, new AddManualQuoteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/GetQuotes", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetQuotes_Response GetQuotes(GetQuotes_Request request)
        {
            object[] results = this.Invoke("GetQuotes", new object[] {
                    request});
            return ((GetQuotes_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginGetQuotes(GetQuotes_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetQuotes", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal GetQuotes_Response EndGetQuotes(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetQuotes_Response)(results[0]));
        }

        /// <remarks/>
        internal void GetQuotesAsync(GetQuotes_Request request)
        {
            this.GetQuotesAsync(request, null);
        }

        /// <remarks/>
        internal void GetQuotesAsync(GetQuotes_Request request, object userState)
        {
            if ((this.GetQuotesOperationCompleted == null))
            {
                this.GetQuotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuotesOperationCompleted);
            }
            this.InvokeAsync("GetQuotes", new object[] {
                    request}, this.GetQuotesOperationCompleted, userState);
        }

        private void OnGetQuotesOperationCompleted(object arg)
        {
            if ((this.GetQuotesCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQuotesCompleted(this, new GetQuotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/BookLoad", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BookLoad_Response BookLoad(BookLoad_Request request)
        {
            object[] results = this.Invoke("BookLoad", new object[] {
                    request});
            return ((BookLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginBookLoad(BookLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("BookLoad", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal BookLoad_Response EndBookLoad(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((BookLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void BookLoadAsync(BookLoad_Request request)
        {
            this.BookLoadAsync(request, null);
        }

        /// <remarks/>
        internal void BookLoadAsync(BookLoad_Request request, object userState)
        {
            if ((this.BookLoadOperationCompleted == null))
            {
                this.BookLoadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBookLoadOperationCompleted);
            }
            this.InvokeAsync("BookLoad", new object[] {
                    request}, this.BookLoadOperationCompleted, userState);
        }

        private void OnBookLoadOperationCompleted(object arg)
        {
            if ((this.BookLoadCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BookLoadCompleted(this, new BookLoadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/UnBookLoad", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UnBookLoad_Response UnBookLoad(UnBookLoad_Request request)
        {
            object[] results = this.Invoke("UnBookLoad", new object[] {
                    request});
            return ((UnBookLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginUnBookLoad(UnBookLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("UnBookLoad", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal UnBookLoad_Response EndUnBookLoad(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((UnBookLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void UnBookLoadAsync(UnBookLoad_Request request)
        {
            this.UnBookLoadAsync(request, null);
        }

        /// <remarks/>
        internal void UnBookLoadAsync(UnBookLoad_Request request, object userState)
        {
            if ((this.UnBookLoadOperationCompleted == null))
            {
                this.UnBookLoadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnBookLoadOperationCompleted);
            }
            this.InvokeAsync("UnBookLoad", new object[] {
                    request}, this.UnBookLoadOperationCompleted, userState);
        }

        private void OnUnBookLoadOperationCompleted(object arg)
        {
            if ((this.UnBookLoadCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnBookLoadCompleted(this, new UnBookLoadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/DispatchLoad", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DispatchLoad_Response DispatchLoad(DispatchLoad_Request request)
        {
            object[] results = this.Invoke("DispatchLoad", new object[] {
                    request});
            return ((DispatchLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginDispatchLoad(DispatchLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("DispatchLoad", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal DispatchLoad_Response EndDispatchLoad(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((DispatchLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void DispatchLoadAsync(DispatchLoad_Request request)
        {
            this.DispatchLoadAsync(request, null);
        }

        /// <remarks/>
        internal void DispatchLoadAsync(DispatchLoad_Request request, object userState)
        {
            if ((this.DispatchLoadOperationCompleted == null))
            {
                this.DispatchLoadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDispatchLoadOperationCompleted);
            }
            this.InvokeAsync("DispatchLoad", new object[] {
                    request}, this.DispatchLoadOperationCompleted, userState);
        }

        private void OnDispatchLoadOperationCompleted(object arg)
        {
            if ((this.DispatchLoadCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DispatchLoadCompleted(this, new DispatchLoadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/CancelLoad", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CancelLoad_Response CancelLoad(CancelLoad_Request request)
        {
            object[] results = this.Invoke("CancelLoad", new object[] {
                    request});
            return ((CancelLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginCancelLoad(CancelLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("CancelLoad", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal CancelLoad_Response EndCancelLoad(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((CancelLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void CancelLoadAsync(CancelLoad_Request request)
        {
            this.CancelLoadAsync(request, null);
        }

        /// <remarks/>
        internal void CancelLoadAsync(CancelLoad_Request request, object userState)
        {
            if ((this.CancelLoadOperationCompleted == null))
            {
                this.CancelLoadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelLoadOperationCompleted);
            }
            this.InvokeAsync("CancelLoad", new object[] {
                    request}, this.CancelLoadOperationCompleted, userState);
        }

        private void OnCancelLoadOperationCompleted(object arg)
        {
            if ((this.CancelLoadCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelLoadCompleted(this, new CancelLoadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/UpdateLoad", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateLoad_Response UpdateLoad(UpdateLoad_Request request)
        {
            object[] results = this.Invoke("UpdateLoad", new object[] {
                    request});
            return ((UpdateLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginUpdateLoad(UpdateLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("UpdateLoad", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal UpdateLoad_Response EndUpdateLoad(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void UpdateLoadAsync(UpdateLoad_Request request)
        {
            this.UpdateLoadAsync(request, null);
        }

        /// <remarks/>
        internal void UpdateLoadAsync(UpdateLoad_Request request, object userState)
        {
            if ((this.UpdateLoadOperationCompleted == null))
            {
                this.UpdateLoadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLoadOperationCompleted);
            }
            this.InvokeAsync("UpdateLoad", new object[] {
                    request}, this.UpdateLoadOperationCompleted, userState);
        }

        private void OnUpdateLoadOperationCompleted(object arg)
        {
            if ((this.UpdateLoadCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLoadCompleted(this, new UpdateLoadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/GetTrackingStatuses", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetTrackingStatuses_Response GetTrackingStatuses(GetTrackingStatuses_Request request)
        {
            object[] results = this.Invoke("GetTrackingStatuses", new object[] {
                    request});
            return ((GetTrackingStatuses_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginGetTrackingStatuses(GetTrackingStatuses_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetTrackingStatuses", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal GetTrackingStatuses_Response EndGetTrackingStatuses(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetTrackingStatuses_Response)(results[0]));
        }

        /// <remarks/>
        internal void GetTrackingStatusesAsync(GetTrackingStatuses_Request request)
        {
            this.GetTrackingStatusesAsync(request, null);
        }

        /// <remarks/>
        internal void GetTrackingStatusesAsync(GetTrackingStatuses_Request request, object userState)
        {
            if ((this.GetTrackingStatusesOperationCompleted == null))
            {
                this.GetTrackingStatusesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTrackingStatusesOperationCompleted);
            }
            this.InvokeAsync("GetTrackingStatuses", new object[] {
                    request}, this.GetTrackingStatusesOperationCompleted, userState);
        }

        private void OnGetTrackingStatusesOperationCompleted(object arg)
        {
            if ((this.GetTrackingStatusesCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTrackingStatusesCompleted(this, new GetTrackingStatusesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/ValidateCarrierLogin", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public LoginResponse ValidateCarrierLogin(CarrierTestLogin ctLogin)
        {
            object[] results = this.Invoke("ValidateCarrierLogin", new object[] {
                    ctLogin});
            return ((LoginResponse)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginValidateCarrierLogin(CarrierTestLogin ctLogin, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ValidateCarrierLogin", new object[] {
                    ctLogin}, callback, asyncState);
        }

        /// <remarks/>
        internal LoginResponse EndValidateCarrierLogin(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((LoginResponse)(results[0]));
        }

        /// <remarks/>
        internal void ValidateCarrierLoginAsync(CarrierTestLogin ctLogin)
        {
            this.ValidateCarrierLoginAsync(ctLogin, null);
        }

        /// <remarks/>
        internal void ValidateCarrierLoginAsync(CarrierTestLogin ctLogin, object userState)
        {
            if ((this.ValidateCarrierLoginOperationCompleted == null))
            {
                this.ValidateCarrierLoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateCarrierLoginOperationCompleted);
            }
            this.InvokeAsync("ValidateCarrierLogin", new object[] {
                    ctLogin}, this.ValidateCarrierLoginOperationCompleted, userState);
        }

        private void OnValidateCarrierLoginOperationCompleted(object arg)
        {
            if ((this.ValidateCarrierLoginCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateCarrierLoginCompleted(this, new ValidateCarrierLoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/GetDocuments", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetDocuments_Response GetDocuments(GetDocuments_Request request)
        {
            object[] results = this.Invoke("GetDocuments", new object[] {
                    request});
            return ((GetDocuments_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginGetDocuments(GetDocuments_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetDocuments", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal GetDocuments_Response EndGetDocuments(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((GetDocuments_Response)(results[0]));
        }

        /// <remarks/>
        internal void GetDocumentsAsync(GetDocuments_Request request)
        {
            this.GetDocumentsAsync(request, null);
        }

        /// <remarks/>
        internal void GetDocumentsAsync(GetDocuments_Request request, object userState)
        {
            if ((this.GetDocumentsOperationCompleted == null))
            {
                this.GetDocumentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocumentsOperationCompleted);
            }
            this.InvokeAsync("GetDocuments", new object[] {
                    request}, this.GetDocumentsOperationCompleted, userState);
        }

        private void OnGetDocumentsOperationCompleted(object arg)
        {
            if ((this.GetDocumentsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocumentsCompleted(this, new GetDocumentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/EZRate", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Ezrate_Response EZRate(Ezrate_Request request)
        {
            object[] results = this.Invoke("EZRate", new object[] {
                    request});
            return ((Ezrate_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginEZRate(Ezrate_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("EZRate", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal Ezrate_Response EndEZRate(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((Ezrate_Response)(results[0]));
        }

        /// <remarks/>
        internal void EZRateAsync(Ezrate_Request request)
        {
            this.EZRateAsync(request, null);
        }

        /// <remarks/>
        internal void EZRateAsync(Ezrate_Request request, object userState)
        {
            if ((this.EZRateOperationCompleted == null))
            {
                this.EZRateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEZRateOperationCompleted);
            }
            this.InvokeAsync("EZRate", new object[] {
                    request}, this.EZRateOperationCompleted, userState);
        }

        private void OnEZRateOperationCompleted(object arg)
        {
            if ((this.EZRateCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EZRateCompleted(this, new EZRateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/EZRate_Sync", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Ezrate_Response EZRate_Sync(Ezrate_Request request)
        {
            object[] results = this.Invoke("EZRate_Sync", new object[] {
                    request});
            return ((Ezrate_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginEZRate_Sync(Ezrate_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("EZRate_Sync", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal Ezrate_Response EndEZRate_Sync(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((Ezrate_Response)(results[0]));
        }

        /// <remarks/>
        internal void EZRate_SyncAsync(Ezrate_Request request)
        {
            this.EZRate_SyncAsync(request, null);
        }

        /// <remarks/>
        internal void EZRate_SyncAsync(Ezrate_Request request, object userState)
        {
            if ((this.EZRate_SyncOperationCompleted == null))
            {
                this.EZRate_SyncOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEZRate_SyncOperationCompleted);
            }
            this.InvokeAsync("EZRate_Sync", new object[] {
                    request}, this.EZRate_SyncOperationCompleted, userState);
        }

        private void OnEZRate_SyncOperationCompleted(object arg)
        {
            if ((this.EZRate_SyncCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EZRate_SyncCompleted(this, new EZRate_SyncCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/PendingImport", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FullLoad_Response PendingImport(FullLoad_Request request)
        {
            object[] results = this.Invoke("PendingImport", new object[] {
                    request});
            return ((FullLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginPendingImport(FullLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("PendingImport", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal FullLoad_Response EndPendingImport(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((FullLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void PendingImportAsync(FullLoad_Request request)
        {
            this.PendingImportAsync(request, null);
        }

        /// <remarks/>
        internal void PendingImportAsync(FullLoad_Request request, object userState)
        {
            if ((this.PendingImportOperationCompleted == null))
            {
                this.PendingImportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPendingImportOperationCompleted);
            }
            this.InvokeAsync("PendingImport", new object[] {
                    request}, this.PendingImportOperationCompleted, userState);
        }

        private void OnPendingImportOperationCompleted(object arg)
        {
            if ((this.PendingImportCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PendingImportCompleted(this, new PendingImportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/ImportForQuote", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FullLoad_Response ImportForQuote(FullLoad_Request request)
        {
            object[] results = this.Invoke("ImportForQuote", new object[] {
                    request});
            return ((FullLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginImportForQuote(FullLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ImportForQuote", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal FullLoad_Response EndImportForQuote(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((FullLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void ImportForQuoteAsync(FullLoad_Request request)
        {
            this.ImportForQuoteAsync(request, null);
        }

        /// <remarks/>
        internal void ImportForQuoteAsync(FullLoad_Request request, object userState)
        {
            if ((this.ImportForQuoteOperationCompleted == null))
            {
                this.ImportForQuoteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportForQuoteOperationCompleted);
            }
            this.InvokeAsync("ImportForQuote", new object[] {
                    request}, this.ImportForQuoteOperationCompleted, userState);
        }

        private void OnImportForQuoteOperationCompleted(object arg)
        {
            if ((this.ImportForQuoteCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportForQuoteCompleted(this, new ImportForQuoteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.banyantechnology.com/Services/ConnectivityPlatform/ImportForQuote_Sync", RequestNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", ResponseNamespace = "http://www.banyantechnology.com/Services/ConnectivityPlatform/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FullLoad_Response ImportForQuote_Sync(FullLoad_Request request)
        {
            object[] results = this.Invoke("ImportForQuote_Sync", new object[] {
                    request});
            return ((FullLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal System.IAsyncResult BeginImportForQuote_Sync(FullLoad_Request request, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ImportForQuote_Sync", new object[] {
                    request}, callback, asyncState);
        }

        /// <remarks/>
        internal FullLoad_Response EndImportForQuote_Sync(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((FullLoad_Response)(results[0]));
        }

        /// <remarks/>
        internal void ImportForQuote_SyncAsync(FullLoad_Request request)
        {
            this.ImportForQuote_SyncAsync(request, null);
        }

        /// <remarks/>
        internal void ImportForQuote_SyncAsync(FullLoad_Request request, object userState)
        {
            if ((this.ImportForQuote_SyncOperationCompleted == null))
            {
                this.ImportForQuote_SyncOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportForQuote_SyncOperationCompleted);
            }
            this.InvokeAsync("ImportForQuote_Sync", new object[] {
                    request}, this.ImportForQuote_SyncOperationCompleted, userState);
        }

        private void OnImportForQuote_SyncOperationCompleted(object arg)
        {
            if ((this.ImportForQuote_SyncCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportForQuote_SyncCompleted(this, new ImportForQuote_SyncCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        internal new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }
    }
}
