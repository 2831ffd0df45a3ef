// Stand-in of the EvlaViaCentral web API (licence server and central services), on 127.0.0.1.
// Licence activation and validation are always refused: no serial key is accepted and no licence is made.
// The other routes work on what they receive: data sources, sites, PC settings, backups and PC updates are kept in
// memory, notifications are recorded, and each answer returns what was stored. Sign-in (user credentials,
// Entra) is refused; HTML blocks, e-mail templates and releases are never uploaded here, so none is found.
// The sign-in redirect pages: OAuth/UPS trades the code for the token at the UPS host it is given, with the program's UPS
// client, and answers a page whose hidden field hfJson holds the token JSON; OAuth/Endicia answers a page whose hidden
// field hfCode holds the code. A missing or refused code gives a page without the field.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace EvlaVia.Stubs.Central
{
    public class EvlaViaCentralStub : StubServer
    {
        public const string Refusal = "The serial key is not valid.";

        private readonly object sync = new object();
        private readonly string upsUrl;
        private readonly string upsClientId;
        private readonly string upsSecret;
        private int nextId;

        /// <param name="upsUrl">The UPS host the program uses (its app setting UPS_BaseUrlDemo or UPS_BaseUrlLive).</param>
        /// <param name="upsClientId">The program's UPS client (its app settings UPS_ClientId and UPS_Secret). The defaults are the UPS
        /// stand-in's own, on the port the README starts it on.</param>
        public EvlaViaCentralStub(string upsUrl = "http://127.0.0.1:29101/", string upsClientId = "ups-client", string upsSecret = "ups-secret")
        {
            this.upsUrl = upsUrl;
            this.upsClientId = upsClientId;
            this.upsSecret = upsSecret;
        }

        public List<JObject> DataSources { get; } = new List<JObject>();
        public List<JObject> Sites { get; } = new List<JObject>();
        public List<JObject> CustomerPCs { get; } = new List<JObject>();
        public List<JObject> CustomerPCUpdates { get; } = new List<JObject>();
        public List<JObject> CustomerPCUpdateDetails { get; } = new List<JObject>();
        public List<JObject> SLCERPDataSources { get; } = new List<JObject>();
        public List<JObject> Notifications { get; } = new List<JObject>();
        public List<JObject> Backups { get; } = new List<JObject>();

        protected override void Handle(HttpListenerContext ctx, string body)
        {
            string route = ctx.Request.Url.AbsolutePath.Trim('/');
            JObject request = (string.IsNullOrWhiteSpace(body) ? null : JToken.Parse(body)) as JObject ?? new JObject();

            lock (sync)
            {
                switch (route)
                {
                    case "api/LicenseApi/ActivateLicense":
                    case "api/LicenseApi/ValidateLicense":
                    case "api/LicenseApi/ActivateCustomerLicense":
                    case "api/LicenseApi/ActivateSitePC":
                        Answer(ctx, false, Refusal);
                        return;
                    case "api/LicenseApi/GetActiveCustomers":
                    case "api/LicenseApi/GetCustomerGroups":
                        Answer(ctx, true, "[]");
                        return;
                    case "api/LicenseApi/RegisterSite":
                        var site = Store(Sites, (JObject)request["CustomerSite"], "CustomerSiteId");
                        var pc = (JObject)request["CustomerPC"];
                        pc["CustomerSiteId"] = site["CustomerSiteId"];
                        Answer(ctx, true, Store(CustomerPCs, pc, "Id"));
                        return;
                    case "api/LicenseApi/SaveEvlaViaDataSource":
                        DataSources.RemoveAll(p => (int?)p["CustomerId"] == (int?)request["CustomerId"] && (bool?)p["IsPrimary"] == (bool?)request["IsPrimary"]);
                        DataSources.Add(request);
                        Answer(ctx, true, request);
                        return;
                    case "api/LicenseApi/SaveConfigMode":
                        Answer(ctx, true, Replace(CustomerPCs, new JObject { ["Id"] = request["Id"], ["ConfigMode"] = request["ConfigMode"], ["GroupId"] = request["GroupId"] }));
                        return;
                    case "api/LicenseApi/UpdateCustomerPCOffline":
                        Answer(ctx, true, Replace(CustomerPCs, request));
                        return;
                    case "api/UserApi/ValidateCredentials":
                        Answer(ctx, false, "Invalid credentials");
                        return;
                    case "api/EntraApi/GetEntraConfig":
                        Answer(ctx, false, "Entra sign-in is not configured.");
                        return;
                    case "api/CustomerApi/AddCustomerSLCERPDataSource":
                        SLCERPDataSources.RemoveAll(p => (int?)p["CustomerId"] == (int?)request["CustomerId"]);
                        SLCERPDataSources.Add(request);
                        Answer(ctx, true, request);
                        return;
                    case "api/CustomerApi/GetCustomerSLCERPDataSource":
                        var customerId = ctx.Request.QueryString["customerId"];
                        Answer(ctx, true, SLCERPDataSources.FirstOrDefault(p => (string)p["CustomerId"] == customerId));
                        return;
                    case "api/NotificationApi/SendShipmentNotification":
                    case "api/NotificationApi/SendConsolidationShipmentNotification":
                        Notifications.Add(request);
                        Answer(ctx, true, "Notification queued.");
                        return;
                    case "api/HtmlBlockApi/GetCustomerHTMLBlocks":
                    case "api/EmailTemplateApi/GetCustomerEmailTemplates":
                        Answer(ctx, true, "[]");
                        return;
                    case "api/HtmlBlockApi/DeleteHTMLBlock":
                        Answer(ctx, false, "No HTML block " + request["HTMLBlockId"]);
                        return;
                    case "api/EmailTemplateApi/DeleteCustomerEmailTemplates":
                        Answer(ctx, false, "No e-mail template " + request["CustomerEmailTemplateId"]);
                        return;
                    case "api/SupportApi/SendSupportMessage":
                        Notifications.Add(request);
                        Answer(ctx, true, "Your message has been sent.");
                        return;
                    case "api/HtmlBlockApi/GetHtmlBlock":
                        Answer(ctx, false, "No HTML block " + ctx.Request.QueryString["blockName"]);
                        return;
                    case "api/BackupApi/UploadConfigurationSettings":
                        var backup = Store(Backups, request, "Id");
                        Answer(ctx, true, "Backup " + backup["Id"] + " uploaded.");
                        return;
                    case "api/BackupApi/GetConfigurationSettings":
                        var customer = ctx.Request.QueryString["customerId"];
                        Answer(ctx, true, Backups.Where(p => (string)p["CustomerId"] == customer)
                            .Select(p => { var b = (JObject)p.DeepClone(); b.Remove("BackupData"); return b; }).ToList());
                        return;
                    case "api/BackupApi/DownloadConfigurationSettings":
                        var found = Backups.FirstOrDefault(p => (string)p["Id"] == ctx.Request.QueryString["backupId"]);
                        Answer(ctx, found != null, found != null ? found["BackupData"] ?? new JArray() : (object)("No backup " + ctx.Request.QueryString["backupId"]));
                        return;
                    case "api/BackupApi/DeleteConfigurationSettings":
                        int removed = Backups.RemoveAll(p => (long?)p["Id"] == (long?)request["Id"]);
                        Answer(ctx, removed > 0, removed > 0 ? "Backup deleted." : "No backup " + request["Id"]);
                        return;
                    case "api/AutoUpdaterApi/GetLatestRelease":
                        Answer(ctx, false, "No release is published.");
                        return;
                    case "api/CustomerPCUpdateApi/CreateDetail":
                        Answer(ctx, true, Store(CustomerPCUpdateDetails, request, "Id"));
                        return;
                    case "api/CustomerPCUpdateApi/CustomerPCUpdate":
                        Answer(ctx, true, Replace(CustomerPCUpdates, request));
                        return;
                    case "OAuth/UPS":
                        SignInPage(ctx, "hfJson", UpsToken(ctx.Request.QueryString["code"]));
                        return;
                    case "OAuth/Endicia":
                        SignInPage(ctx, "hfCode", ctx.Request.QueryString["code"]);
                        return;
                    default:
                        Reply(ctx, 404, "text/plain", "No route " + route);
                        return;
                }
            }
        }

        // Adds a record under a new id (kept when the record already has one).
        private JObject Store(List<JObject> list, JObject record, string idName)
        {
            if ((long?)record[idName] == null || (long)record[idName] == 0)
            {
                record[idName] = ++nextId;
            }
            list.Add(record);
            return record;
        }

        // Merges the received fields into the record of the same Id, or adds it under a new id.
        private JObject Replace(List<JObject> list, JObject record)
        {
            var stored = list.FirstOrDefault(p => (long?)p["Id"] == (long?)record["Id"]);
            if (stored == null)
            {
                return Store(list, record, "Id");
            }
            stored.Merge(record);
            return stored;
        }

        // The token JSON UPS gives for the sign-in code (redirect_uri: this page), or null when there is no code or UPS refuses it.
        private string UpsToken(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            using (var web = new WebClient())
            {
                web.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(upsClientId + ":" + upsSecret));
                web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                try
                {
                    var token = web.UploadString(upsUrl.TrimEnd('/') + "/security/v1/oauth/token", "grant_type=authorization_code&code=" + Uri.EscapeDataString(code)
                        + "&redirect_uri=" + Uri.EscapeDataString(BaseUrl + "OAuth/UPS"));
                    return JObject.Parse(token)["access_token"] == null ? null : token;
                }
                catch (WebException)
                {
                    return null;
                }
            }
        }

        // The page the sign-in browser lands on: one hidden field holding the value, none without a value.
        private static void SignInPage(HttpListenerContext ctx, string field, string value)
        {
            Reply(ctx, 200, "text/html", "<!DOCTYPE html><html><body><form>"
                + (string.IsNullOrEmpty(value) ? "" : "<input type=\"hidden\" id=\"" + field + "\" value=\"" + WebUtility.HtmlEncode(value) + "\" />")
                + "</form></body></html>");
        }

        private static void Answer(HttpListenerContext ctx, bool isSucceeded, object message)
        {
            ReplyJson(ctx, 200, new JObject
            {
                ["IsSucceeded"] = isSucceeded,
                ["Message"] = message == null ? null : message as string ?? JsonConvert.SerializeObject(message)
            });
        }
    }
}
