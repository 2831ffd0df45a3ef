using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace EvlaVia.Helpers
{
    public static class Utils
    {
        #region Input checks
        /// <summary>Whether typed text may go into an amount box: digits and the decimal point.</summary>
        public static bool IsTextAllowed(string text)
        {
            return !new Regex("[^0-9.]+").IsMatch(text);
        }

        public static bool IsIntegerTextAllowed(string text)
        {
            return !new Regex("[^0-9]+").IsMatch(text);
        }

        public static bool IsDecimalTextAllowed(string text)
        {
            return !new Regex("[^0-9.-]+").IsMatch(text);
        }

        /// <summary>Whether the whole text of an amount box is an amount with at most two decimals.</summary>
        public static bool IsValidInput(string text)
        {
            return new Regex(@"^[0-9]*(\.[0-9]{0,2})?$").IsMatch(text);
        }

        public static bool IsDecimal(string text)
        {
            return decimal.TryParse(text, out _);
        }

        public static bool IsEmailValid(string email)
        {
            return Common.Helpers.Utility.IsValidEmail(email);
        }
        #endregion

        #region Strings
        public static string Left(string text, int length)
        {
            if (text == null)
                return null;
            return text.Length <= length ? text : text.Substring(0, length);
        }

        /// <summary>Doubles the single quotes of a value that goes into a SQL literal.</summary>
        public static string Replace(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>Doubles the double quotes of a value that goes into a quoted identifier or string.</summary>
        public static string ReplaceDoubleQuote(string value)
        {
            return value?.Replace("\"", "\"\"");
        }

        /// <summary>The digits of an order id.</summary>
        public static string SplitNumbers(string text)
        {
            return new string(text.Where(char.IsDigit).ToArray());
        }

        /// <summary>The characters of an order id that are not digits.</summary>
        public static string SplitCharacters(string text)
        {
            return new string(text.Where(c => !char.IsDigit(c)).ToArray());
        }

        /// <summary>Left-pads an order id with zeros to the ERP's length.</summary>
        public static string PadOrderId(this string orderId, int padding)
        {
            return (orderId ?? string.Empty).Trim().PadLeft(padding, '0');
        }

        /// <summary>Left-pads an order id with spaces to the ERP's length (right-aligned keys).</summary>
        public static string PadOrderIdWithSpace(string orderId, int padding)
        {
            return (orderId ?? string.Empty).Trim().PadLeft(padding, ' ');
        }

        public static string FormatDecimal(string text)
        {
            decimal value;
            return decimal.TryParse(text, out value) ? value.ToString("0.00", CultureInfo.InvariantCulture) : "0.00";
        }

        /// <summary>The folder path with a closing separator, so a file name can be appended.</summary>
        public static string FormatPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            return path.EndsWith("\\") || path.EndsWith("/") ? path : path + Path.DirectorySeparatorChar;
        }

        /// <summary>XML of an object (the carrier web services' request and response logs).</summary>
        public static string SerializeObject(object obj, Type type)
        {
            var serializer = new XmlSerializer(type);
            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static DateTime ConvertUnixTimeStampToDateTime(string input)
        {
            long unixTimeStamp = long.Parse(input);
            return DateTimeOffset.FromUnixTimeMilliseconds(unixTimeStamp).LocalDateTime;
        }

        public static DateTime AddBusinessDays(DateTime date, int days)
        {
            while (days > 0)
            {
                date = date.AddDays(1);
                if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday)
                    days--;
            }
            return date;
        }

        /// <summary>The path of a file in the program's shared data folder (e.g. the label logo).</summary>
        public static string GetDestinationPath(string fileName, string folderName)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), folderName);
            if (!Directory.Exists(folder))
                Directory.CreateDirectory(folder);
            return Path.Combine(folder, fileName);
        }
        #endregion

        #region Network
        public static IPAddress GetIPAddress()
        {
            return Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(p => p.AddressFamily == AddressFamily.InterNetwork)
                ?? IPAddress.Loopback;
        }

        /// <summary>Whether the central web API (app setting EvlaViaCentralURL) can be reached.</summary>
        public static bool IsInternetAvailable()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                return false;
            string centralUrl = ConfigurationManager.AppSettings["EvlaViaCentralURL"];
            if (string.IsNullOrWhiteSpace(centralUrl))
                return false;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(centralUrl);
                request.Method = "HEAD";
                request.Timeout = 10000;
                using (request.GetResponse())
                    return true;
            }
            catch (WebException ex)
            {
                return ex.Response != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The central web API of a customer's sub-domain: the EvlaViaCentralURL setting with the sub-domain put before its host
        /// (a setting that names this machine, localhost or an address, is taken as it is).
        /// </summary>
        public static string GetEvlaViaCentralEndpoint(string subDomain)
        {
            var centralUri = new Uri(ConfigurationManager.AppSettings["EvlaViaCentralURL"]);
            if (string.IsNullOrWhiteSpace(subDomain) || centralUri.IsLoopback || centralUri.HostNameType != UriHostNameType.Dns)
                return centralUri.ToString();
            var host = centralUri.Host.StartsWith("www.") ? centralUri.Host.Substring(4) : centralUri.Host;
            return new UriBuilder(centralUri) { Host = subDomain.Trim().ToLower() + "." + host }.Uri.ToString();
        }

        /// <summary>Whether a SQL Server database can be opened with these credentials.</summary>
        public static bool IsConnectionSuccessful(string server, string userId, string password, string databaseName, bool isWindowsAuthentication)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = server,
                InitialCatalog = databaseName,
                IntegratedSecurity = isWindowsAuthentication,
                ConnectTimeout = 15
            };
            if (!isWindowsAuthentication)
            {
                builder.UserID = userId;
                builder.Password = password;
            }
            return new AdoDotNet.SqlClientHelper(builder.ConnectionString).IsValidConnection();
        }

        /// <summary>Whether the FTP host accepts the login (a directory listing is read).</summary>
        public static bool IsValidFtp(string host, string userName, string password)
        {
            var response = new FTP.FTPHelper().IsValidConnection(host, "", "", userName, password, true);
            if (!response.IsSucceeded)
                LogHelper.LogMessage("FTP connection failed: " + response.Message);
            return response.IsSucceeded;
        }
        #endregion

        /// <summary>Ends the other instances of this program left running in the user's session.</summary>
        public static void KillEvlaViaProcesses()
        {
            var current = Process.GetCurrentProcess();
            foreach (var process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id != current.Id && process.SessionId == current.SessionId)
                {
                    try { process.Kill(); } catch (Exception) { }
                }
            }
        }
    }
}
