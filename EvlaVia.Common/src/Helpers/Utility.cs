/*
 * Static helpers for a web application: build the site's base URL from the current request, read a
 * local file or a remote page into a string, geocode an address through the Google Maps XML
 * geocoding endpoint, strip HTML tags, check e-mail syntax and send HTML e-mail through SendGrid.
 * The methods share no mutable state; the only shared field is the compiled tag regex. GetSiteRoot
 * needs a live HttpContext. DeliverEmail turns each System.Net.Mail attachment into a SendGrid
 * attachment through GetSendGridAttachment, then blocks until the send completes.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Data.SqlTypes;
using System.Xml;
using SendGrid.Helpers.Mail;
using SendGrid;
using System.Net.Mail;
using System.Collections.Generic;

namespace EvlaVia.Common.Helpers
{
	public static class Utility
	{
		public static string GetSiteRoot()
		{
			var Port = System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT"];
			// Ports 80 and 443 are both dropped whatever the protocol, so a secure site on 80 also
			// gets no port suffix.
			if (Port == null || Port == "80" || Port == "443")
			{
				Port = "";
			}
			else
			{
				Port = ":" + Port;
			}

			var Protocol = System.Web.HttpContext.Current.Request.ServerVariables["SERVER_PORT_SECURE"];
			if (Protocol == null || Protocol == "0")
			{
				Protocol = "http://";
			}
			else
			{
				Protocol = "https://";
			}

			// TrimEnd turns a root path "/" into "", so callers can append "/page" without getting
			// a double slash.
			return $"{Protocol}{HttpContext.Current.Request.ServerVariables["SERVER_NAME"]}{Port}{HttpContext.Current.Request.ApplicationPath.TrimEnd('/')}";
		}

		public static string ReadHTMlSource(string Path)
		{
			StreamReader objStreamReader = new StreamReader(Path);
			string OutputText = objStreamReader.ReadToEnd();
			objStreamReader.Close();

			return OutputText;
		}

		/// <summary>
		/// Returns a two-slot array of strings, latitude then longitude; a slot stays null when
		/// that element is missing or any exception is thrown.
		/// </summary>
		public static string[] lnglatFromAdd(string address)
		{
			string[] coordinates = new string[2];
			try
			{

				int latitudesRead = 0;
				using (XmlTextReader xrdr = new XmlTextReader("http://maps.googleapis.com/maps/api/geocode/xml?address=" + Uri.EscapeDataString(address ?? string.Empty) + "&sensor=true"))
				{
				// A null resolver stops the reader from fetching external resources referenced by
				// the response.
				xrdr.XmlResolver = null;
				while (xrdr.Read())
				{
					// Only the first "lat" is kept, and the loop stops at the first "lng", so the
					// pair comes from the first coordinates in document order.
					if (xrdr.Name == "lat" && latitudesRead == 0)
					{
						// Moves from the start element to its text node, whose Value holds the
						// number.
						xrdr.Read();
						coordinates[0] = xrdr.Value;
						latitudesRead = latitudesRead + 1;
					}
					if (xrdr.Name == "lng")
					{
						xrdr.Read();
						coordinates[1] = xrdr.Value;
						break;
					}
				}
				}
			}
			catch (Exception ex)
			{

			}
			return coordinates;
		}

		/// <summary>
		/// The lazy "*?" matches from "&lt;" to the nearest "&gt;", and (.|\n) lets a tag span
		/// lines, so "&lt;b&gt;Hi&lt;/b&gt;" becomes "Hi".
		/// </summary>
		private static Regex oClearHtmlScript = new Regex("<(.|\\n)*?>",
													   RegexOptions.Compiled);

		/// <summary>
		/// Null, empty or whitespace-only input returns an empty string rather than echoing the
		/// whitespace.
		/// </summary>
		public static string RemoveAllHTMLTags(string sHtml)
		{
			if (String.IsNullOrWhiteSpace(sHtml))
			{
				return String.Empty;
			}
			return oClearHtmlScript.Replace(sHtml, String.Empty);
		}

		/// <summary>
		/// Downloads the whole response body as a string, using the process's default credentials;
		/// network errors propagate to the caller.
		/// </summary>
		public static string GetHTML(string URL)
		{
			using (var client = new WebClient())
			{
			client.Credentials = CredentialCache.DefaultCredentials;
			using (Stream myStream = client.OpenRead(URL))
			using (StreamReader reader = new StreamReader(myStream))
			{
			string html;
			html = reader.ReadToEnd();
			reader.Close();
			reader.Dispose();
			myStream.Close();
			myStream.Dispose();

			return html;
			}
			}
		}

		public static bool IsValidEmail(string email)
		{
			if (string.IsNullOrWhiteSpace(email))
				return false;

			return Regex.IsMatch(email,
			@"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
			RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// From Name will be the sender name to show, From will be the relolved e-mail address
		/// </summary>
		public static void DeliverEmail(string To, string From, string SenderName, string Subject, string Body, string CC = "", params System.Net.Mail.Attachment[] attachments)
        {
            try
            {
                var apiKey = ConfigurationManager.AppSettings["SendGridApiKey"];
                var client = new SendGridClient(apiKey);
                var msg = new SendGridMessage();
                msg.SetFrom(new EmailAddress(From, SenderName));
                msg.SetSubject(Subject);
                msg.AddContent(MimeType.Html, Body);
                msg.AddTo(new EmailAddress(To));
                // CC takes a single address.
                if (!string.IsNullOrWhiteSpace(CC))
                    msg.AddCc(new EmailAddress(CC));
                foreach (System.Net.Mail.Attachment attachment in attachments)
                {
                    if (attachment != null)
                    {
                        // Keeps only the text after the first underscore, so "123_report.pdf" is
                        // sent as "report.pdf".
                        if (attachment.Name.Contains("_"))
                        {
                            attachment.Name = attachment.Name.Substring(attachment.Name.IndexOf("_") + 1);
                        }
                        SendGrid.Helpers.Mail.Attachment sendgridAttachment = GetSendGridAttachment(attachment);
                        if (msg.Attachments == null)
                            msg.Attachments = new List<SendGrid.Helpers.Mail.Attachment>();
                        msg.Attachments.Add(sendgridAttachment);
                        // Each attachment is disposed here, so callers must not reuse the ones
                        // they pass in.
                        attachment.Dispose();
                    }
                }
                client.SendEmailAsync(msg).GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Copies the content stream from its current position into memory and Base64-encodes the
        /// bytes; a stream that has already been read yields empty content.
        /// </summary>
        private static SendGrid.Helpers.Mail.Attachment GetSendGridAttachment(System.Net.Mail.Attachment attachment)
        {
            using (var ms = new MemoryStream())
            {
                try
                {
                    attachment.ContentStream.CopyTo(ms);
                    var sendgridAttachment = new SendGrid.Helpers.Mail.Attachment()
                    {
                        Disposition = "attachment",
                        Type = attachment.ContentType.MediaType,
                        Filename = attachment.Name,
                        ContentId = attachment.ContentId,
                        Content = Convert.ToBase64String(ms.ToArray()) // Attachment Bytes
                    };
                    return sendgridAttachment;
                }
                finally
                {
                    ms.Close();
                }
            }
        }
    }
}
