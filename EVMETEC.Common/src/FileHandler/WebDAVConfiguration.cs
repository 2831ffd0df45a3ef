/*
 * Reads WebDAV settings from the application configuration on each access. BaseUrl comes from the
 * webdavFileServerSettings section; if that section is absent, InvalidOperationException is
 * thrown, but a missing key yields null. The credentials come from authenticationStrings, and each
 * yields null when its section or key is absent.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;

namespace EVMETEC.Common.FileHandler
{
    internal static class WebDAVConfiguration
    {
        public static string BaseUrl
        {
            get
            {
                var settings = ConfigurationManager.GetSection("webdavFileServerSettings") as NameValueCollection;

                if (settings == null)
                {
                    throw new InvalidOperationException("WebDAV configuration has not been specified.");
                }

                return settings["BaseUrl"];
            }
        }

        public static string Username =>
            (ConfigurationManager.GetSection("authenticationStrings") as NameValueCollection)?["WebDAVUsername"];

        public static string Password =>
            (ConfigurationManager.GetSection("authenticationStrings") as NameValueCollection)?["WebDAVPassword"];
    }
}
