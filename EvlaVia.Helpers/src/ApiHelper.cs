using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using Newtonsoft.Json;
using System.Configuration;

namespace EvlaVia.Helpers
{
    /// <summary>
    /// Client of the EvlaViaCentral web API. The server answers a ServiceResponse; calls without an endpoint use the
    /// app setting EvlaViaCentralURL. A server that cannot be reached throws.
    /// </summary>
    public class ApiHelper
    {
        public ServiceResponse ValidateCredentials(string endpoint, LoginModel loginModel)
        {
            return Post(endpoint, "api/UserApi/ValidateCredentials", loginModel);
        }

        public ServiceResponse GetCustomerSLCERPDataSource(int customerId)
        {
            return Get(null, "api/CustomerApi/GetCustomerSLCERPDataSource?customerId=" + customerId);
        }

        public ServiceResponse AddCustomerSLCERPDataSource(CustomerSLCERPDataSourceModel model)
        {
            return Post(null, "api/CustomerApi/AddCustomerSLCERPDataSource", model);
        }

        public ServiceResponse SendShipmentNotification<T>(string endpoint, T model)
        {
            return Post(endpoint, "api/NotificationApi/SendShipmentNotification", model);
        }

        public ServiceResponse SendConsolidationShipmentNotification<T>(string endpoint, T model)
        {
            return Post(endpoint, "api/NotificationApi/SendConsolidationShipmentNotification", model);
        }

        public ServiceResponse GetEntraConfig(string endpoint)
        {
            return Get(endpoint, "api/EntraApi/GetEntraConfig");
        }

        public ServiceResponse GetCustomerHTMLBlocks(string endpoint, int customerId)
        {
            return Get(endpoint, "api/HtmlBlockApi/GetCustomerHTMLBlocks?customerId=" + customerId);
        }

        public ServiceResponse DeleteHTMLBlock(string endpoint, long htmlBlockId)
        {
            return Post(endpoint, "api/HtmlBlockApi/DeleteHTMLBlock", new { HTMLBlockId = htmlBlockId });
        }

        public ServiceResponse GetCustomerEmailTemplates(string endpoint, int customerId)
        {
            return Get(endpoint, "api/EmailTemplateApi/GetCustomerEmailTemplates?customerId=" + customerId);
        }

        public ServiceResponse DeleteCustomerEmailTemplates(string endpoint, long customerEmailTemplateId)
        {
            return Post(endpoint, "api/EmailTemplateApi/DeleteCustomerEmailTemplates", new { CustomerEmailTemplateId = customerEmailTemplateId });
        }

        public ServiceResponse SendSupportMessage<T>(T model)
        {
            return Post(null, "api/SupportApi/SendSupportMessage", model);
        }

        internal static ServiceResponse Post(string endpoint, string route, object request)
        {
            return Read(new HttpClient().PostJson(Endpoint(endpoint), route, request));
        }

        internal static ServiceResponse Get(string endpoint, string route)
        {
            return Read(new HttpClient().GetServiceResponse(Endpoint(endpoint), route));
        }

        private static string Endpoint(string endpoint)
        {
            return string.IsNullOrWhiteSpace(endpoint) ? ConfigurationManager.AppSettings["EvlaViaCentralURL"] : endpoint;
        }

        // A reply with an error status keeps its text as the message.
        private static ServiceResponse Read(ServiceResponse response)
        {
            return response.IsSucceeded ? JsonConvert.DeserializeObject<ServiceResponse>(response.Message.ToString()) : response;
        }
    }
}
