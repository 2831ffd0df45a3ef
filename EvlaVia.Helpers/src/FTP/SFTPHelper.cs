using EvlaVia.Common.Models;
using Renci.SshNet;
using System;

namespace EvlaVia.Helpers.FTP
{
    public class SFTPHelper
    {
        /// <summary>Logs in to the SFTP server, to tell whether the settings work.</summary>
        public ServiceResponse IsValidConnection(string server, int port, string userName, string password)
        {
            var response = new ServiceResponse();
            try
            {
                using (var client = new SftpClient(server, port > 0 ? port : 22, userName, password))
                {
                    client.Connect();
                    response.IsSucceeded = client.IsConnected;
                    client.Disconnect();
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
