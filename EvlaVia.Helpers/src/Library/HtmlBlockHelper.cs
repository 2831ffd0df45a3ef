using System;

namespace EvlaVia.Helpers.Library
{
    public static class HtmlBlockHelper
    {
        /// <summary>The customer's HTML block of that name from the EvlaViaCentral web API; empty when it has none.</summary>
        public static string GetHtmlBlock(string endpoint, int customerId, string blockName)
        {
            var response = ApiHelper.Get(endpoint, "api/HtmlBlockApi/GetHtmlBlock?customerId=" + customerId + "&blockName=" + Uri.EscapeDataString(blockName ?? ""));
            return response.IsSucceeded && response.Message != null ? response.Message.ToString() : "";
        }
    }
}
