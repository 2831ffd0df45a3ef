using System.Xml;

namespace EvlaVia.Helpers
{
    public static class XmlHelper
    {
        /// <summary>The text of the first node the XPath selects; empty when none.</summary>
        public static string SelectString(string xml, string xpath)
        {
            var document = new XmlDocument();
            document.LoadXml(xml);
            return document.SelectSingleNode(xpath)?.InnerText ?? string.Empty;
        }
    }
}
