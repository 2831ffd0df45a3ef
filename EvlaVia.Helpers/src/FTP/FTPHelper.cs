using EvlaVia.Common.Models;
using System;
using System.Net;

namespace EvlaVia.Helpers.FTP
{
    public class FTPHelper
    {
        /// <summary>Logs in to the FTP server and lists the directory, to tell whether the settings work.</summary>
        public ServiceResponse IsValidConnection(string server, string port, string directory, string userName, string password, bool usePassive)
        {
            var response = new ServiceResponse();
            try
            {
                var host = server.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase) ? server.Substring(6) : server;
                var uri = "ftp://" + host.TrimEnd('/') + (string.IsNullOrWhiteSpace(port) || port == "0" ? "" : ":" + port)
                    + "/" + (directory ?? string.Empty).Trim('/');
                var request = (FtpWebRequest)WebRequest.Create(uri);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(userName, password);
                request.UsePassive = usePassive;
                request.Timeout = 15000;
                using (var ftpResponse = (FtpWebResponse)request.GetResponse())
                {
                    response.IsSucceeded = true;
                    response.Message = ftpResponse.StatusDescription;
                }
            }
            catch (Exception ex)
            {
                response.IsSucceeded = false;
                response.Message = ex.Message;
            }
            return response;
        }
    }
}
