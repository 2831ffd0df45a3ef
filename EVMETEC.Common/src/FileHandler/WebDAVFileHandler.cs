/*
 * Stores, lists, fetches and deletes files on a WebDAV server using synchronous WebRequest calls.
 * Every address is built from BaseUrl, a folder path and an optional file name. Listing sends a
 * fixed PROPFIND body at depth 1 and turns each successful multistatus entry into a FileDetails,
 * including custom properties in the P21Namespace. Uploading first tries MKCOL on the target
 * folder. On 409 Conflict it walks the path from the root, checking each folder and creating the
 * missing ones, and then sends the PUT. Credentials are read from configuration at construction
 * and attached only when both are non-empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;

namespace EVMETEC.Common.FileHandler
{
    public class WebDAVFileHandler : IFileHandler
    {
        /// <summary>
        /// The request body and the response parser must use this same URI, or configid and
        /// lastp21user are never found.
        /// </summary>
        private const string P21Namespace = "http://schemas.example/prinetra";

        /// <summary>
        /// ContentLength is set from this string's Length, which equals the UTF-8 byte count only
        /// while the body stays ASCII.
        /// </summary>
        private const string PropFindBody =
            "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n" +
            "<D:propfind xmlns:D=\"DAV:\">\r\n" +
            " <D:prop xmlns:EVMETEC=\"" + P21Namespace + "\">\r\n" +
            "  <D:displayname/>\r\n" +
            "  <D:iscollection/>\r\n" +
            "  <D:getcontentlength/>\r\n" +
            "  <D:getlastmodified/>\r\n" +
            "  <D:getcontenttype/>\r\n" +
            "  <D:ishidden/>\r\n" +
            "  <D:getetag/>\r\n" +
            "  <EVMETEC:configid/>\r\n" +
            "  <EVMETEC:lastp21user/>\r\n" +
            " </D:prop>\r\n" +
            "</D:propfind>";

        /// <summary>
        /// Public and settable; GetUri and href resolution read it on every call, so changing it
        /// redirects later requests.
        /// </summary>
        public string BaseUrl { get; set; }

        protected string Username { get; set; }

        protected string Password { get; set; }

        /// <summary>
        /// Construction throws InvalidOperationException when the WebDAV settings section is
        /// missing.
        /// </summary>
        public WebDAVFileHandler()
        {
            BaseUrl = WebDAVConfiguration.BaseUrl;
            Username = WebDAVConfiguration.Username;
            Password = WebDAVConfiguration.Password;
        }

        /// <summary>
        /// Builds BaseUrl, a slash, the folder path with a trailing slash, then the file name. For
        /// example, BaseUrl "root", filePath "/a/b" and fileName "x.txt" give "root/a/b/x.txt". An
        /// empty or "/" path adds nothing, and a null name leaves a folder address ending in "/".
        /// </summary>
        private Uri GetUri(string filePath, string fileName)
        {
            if (string.IsNullOrEmpty(BaseUrl))
            {
                throw new ArgumentException("BaseUrl must be specified");
            }

            var address = BaseUrl + (BaseUrl.EndsWith("/") ? "" : "/");

            if (!string.IsNullOrEmpty(filePath) && filePath != "/")
            {
                address = address + filePath.TrimStart('/') + (filePath.EndsWith("/") ? "" : "/");
            }

            if (!string.IsNullOrEmpty(fileName))
            {
                address += fileName;
            }

            return new Uri(address);
        }

        /// <summary>
        /// A username without a password, or the reverse, sends no credentials at all.
        /// </summary>
        private WebRequest CreateWebRequest(Uri uri, string method)
        {
            var request = WebRequest.Create(uri);
            request.Method = method;

            if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
            {
                request.Credentials = new NetworkCredential(Username, Password);
                request.PreAuthenticate = true;
            }

            return request;
        }

        public List<FileDetails> GetFilesInfo()
        {
            return GetFilesInfo("/");
        }

        public List<FileDetails> GetFilesInfo(string filePath)
        {
            return CheckFileDetails(filePath, null);
        }

        /// <summary>
        /// At depth 1 a folder reports itself plus its direct members, so folder listings normally
        /// include the folder's own entry as well.
        /// </summary>
        private List<FileDetails> CheckFileDetails(string filePath, string fileName = null)
        {
            var request = CreateWebRequest(GetUri(filePath, fileName), "PROPFIND");
            request.Headers.Add("Depth", "1");

            if (request is HttpWebRequest httpRequest)
            {
                httpRequest.Accept = "application/xml";
            }

            request.ContentType = "application/xml";
            // The length must be set before GetRequestStream is called.
            request.ContentLength = PropFindBody.Length;

            using (var writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(PropFindBody);
            }

            // Error statuses such as 404 surface as a WebException from GetResponse; GetFileInfo
            // and FolderExists rely on this.
            using (var response = request.GetResponse())
            {
                return ToFileDetails(response.GetResponseStream());
            }
        }

        private List<FileDetails> ToFileDetails(Stream responseStream)
        {
            var result = new List<FileDetails>();

            // The whole response is buffered into a string, then parsed with DTDs ignored and no
            // resolver, so no external references are loaded.
            var reader = new XmlTextReader(new StringReader(new StreamReader(responseStream).ReadToEnd()))
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };
            var document = XDocument.Load(reader);

            var ns = XNamespace.Get("DAV:");
            var p21ns = XNamespace.Get(P21Namespace);

            // First throws when the reply has no multistatus element. Entries without a 200
            // propstat are skipped.
            foreach (var response in document.Descendants(ns + "multistatus").First().Descendants(ns + "response"))
            {
                if (TryProcessMultiStatusResponse(response, ns, p21ns, out var details))
                {
                    result.AddRange(details);
                }
            }

            return result;
        }

        private bool TryProcessMultiStatusResponse(XElement response, XNamespace ns, XNamespace p21ns, out List<FileDetails> details)
        {
            var href = GetFirstDescendantValue(response, ns + "href");
            // A relative href is resolved against BaseUrl; a missing href falls back to BaseUrl
            // itself.
            var hrefUri = new Uri(new Uri(BaseUrl), href ?? BaseUrl);

            // Only the first propstat whose status contains "200 OK" is used, and properties
            // reported under other statuses are dropped. A propstat without a status element makes
            // First throw.
            var propStat = response.Descendants(ns + "propstat")
                .FirstOrDefault(s => s.Descendants(ns + "status").First().Value.Contains("200 OK"));

            if (propStat == null)
            {
                details = null;
                return false;
            }

            details = propStat.Descendants(ns + "prop")
                .Select(prop => ProcessProp(prop, ns, p21ns, hrefUri))
                .ToList();

            return details.Any();
        }

        private FileDetails ProcessProp(XElement prop, XNamespace ns, XNamespace p21ns, Uri hrefUri)
        {
            // Without a display name, the last href segment is used. For example, the href
            // "/dav/docs/" yields "docs/", trailing slash included.
            var name = GetFirstDescendantValue(prop, ns + "displayname", hrefUri.Segments.Last());
            var lastModified = GetFirstDescendantValue(prop, ns + "getlastmodified");
            // Only the value "1" marks a folder; an absent element means a file.
            var isCollection = GetFirstDescendantValue(prop, ns + "iscollection", "0") == "1";

            // DateTimeOffset.Parse throws when the server omits getlastmodified from the 200
            // propstat, so that property is required.
            var details = new FileDetails(isCollection ? FileResourceKind.Folder : FileResourceKind.File)
            {
                Path = hrefUri.AbsolutePath,
                Name = name,
                LastModificationTime = DateTimeOffset.Parse(lastModified)
            };

            // Stored as the text "True" or "False".
            details.Properties["is-hidden"] = (GetFirstDescendantValue(prop, ns + "ishidden", "0") == "1").ToString();

            var configId = GetFirstDescendantValue(prop, p21ns + "configid");
            if (configId != null)
            {
                details.Properties["owner-evmetec-configuration-id"] = configId;
            }

            var lastUser = GetFirstDescendantValue(prop, p21ns + "lastp21user");
            if (lastUser != null)
            {
                details.Properties["last-accessed-by-evmetec-user"] = lastUser;
            }

            // Size, content type and ETag are read only for files; a missing content length counts
            // as 0.
            if (!isCollection)
            {
                details.SizeInBytes = long.Parse(GetFirstDescendantValue(prop, ns + "getcontentlength", "0"));

                var contentType = GetFirstDescendantValue(prop, ns + "getcontenttype");
                if (contentType != null)
                {
                    details.Properties["content-type"] = contentType;
                }

                var etag = GetFirstDescendantValue(prop, ns + "getetag");
                if (etag != null)
                {
                    details.Properties["etag"] = etag;
                }
            }

            // GetType returns the runtime type, so a subclass records its own name here.
            details.Properties["filehandler-storage-source-type"] = GetType().AssemblyQualifiedName;

            return details;
        }

        /// <summary>
        /// Matches at any depth and returns the first match's text; an empty element gives "", not
        /// the default.
        /// </summary>
        private static string GetFirstDescendantValue(XContainer parentElement, XName descendantName, string defaultValue = null)
        {
            return parentElement.Descendants(descendantName).FirstOrDefault()?.Value ?? defaultValue;
        }

        public FileDetails UploadFile(string fileName, bool replaceExisting, Stream fileContent)
        {
            return UploadFile(fileName, "/", replaceExisting, fileContent);
        }

        /// <summary>
        /// The folder step swallows most failures, so an unusable folder usually shows up as a
        /// failed PUT instead.
        /// </summary>
        public FileDetails UploadFile(string fileName, string filePath, bool replaceExisting, Stream fileContent)
        {
            TryMkCol(filePath);
            return Put(filePath, fileName, replaceExisting, fileContent);
        }

        /// <summary>
        /// Any failure other than an HTTP protocol error is swallowed by the bare catch. Protocol
        /// errors that HandleProtocolError does not accept are rethrown.
        /// </summary>
        private void TryMkCol(string filePath)
        {
            try
            {
                using (CreateWebRequest(GetUri(filePath, null), "MKCOL").GetResponse())
                {
                }
            }
            catch (WebException ex) when (ex.Status == WebExceptionStatus.ProtocolError)
            {
                if (!HandleProtocolError(ex, filePath))
                {
                    throw;
                }
            }
            catch
            {
            }
        }

        private bool HandleProtocolError(WebException webException, string filePath)
        {
            // Returning true marks the error as handled, so TryMkCol does not rethrow. A protocol
            // error without an HTTP response is treated this way.
            if (!(webException.Response is HttpWebResponse response))
            {
                return true;
            }

            // The server refused MKCOL on the path, which is treated as the folder already being
            // there.
            if (response.StatusCode == HttpStatusCode.MethodNotAllowed)
            {
                return true;
            }

            // The path is split on both slash kinds, so "a/b\c" is checked as "/a", "/a/b" and
            // "/a/b/c". Each missing folder is created through TryMkCol, which may recurse on
            // shorter prefixes, and the target folder is created as the last step.
            if (response.StatusCode == HttpStatusCode.Conflict)
            {
                var segments = filePath.Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
                var currentPath = string.Empty;

                foreach (var segment in segments)
                {
                    currentPath = currentPath + "/" + segment;

                    if (!FolderExists(currentPath))
                    {
                        TryMkCol(currentPath);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Lists the folder to test it: 404 means absent, other HTTP errors propagate, and any
        /// non-protocol WebException is not caught at all.
        /// </summary>
        private bool FolderExists(string folderPath)
        {
            try
            {
                GetFilesInfo(folderPath);
            }
            catch (WebException ex) when (ex.Status == WebExceptionStatus.ProtocolError)
            {
                // A protocol error without an HTTP response leaves the catch and counts as
                // existing.
                if (ex.Response is HttpWebResponse response)
                {
                    if (response.StatusCode == HttpStatusCode.NotFound)
                    {
                        return false;
                    }

                    throw;
                }
            }

            return true;
        }

        private FileDetails Put(string filePath, string fileName, bool replaceExisting, Stream fileContent)
        {
            var request = CreateWebRequest(GetUri(filePath, fileName), "PUT");

            // Without replaceExisting, no Overwrite header is sent at all.
            if (replaceExisting)
            {
                request.Headers.Add("Overwrite", "T");
            }

            // The length is known only for seekable streams; chunked sending is turned on in every
            // case.
            if (fileContent.CanSeek)
            {
                request.ContentLength = fileContent.Length;
            }

            if (request is HttpWebRequest httpRequest)
            {
                httpRequest.SendChunked = true;
            }

            using (var requestStream = request.GetRequestStream())
            {
                fileContent.CopyTo(requestStream);
            }

            using (request.GetResponse())
            {
            }

            // Built locally rather than read back from the server; the size is null for
            // non-seekable content.
            var details = new FileDetails(filePath, fileName, FileResourceKind.File);
            details.SizeInBytes = fileContent.CanSeek ? fileContent.Length : (long?)null;

            return details;
        }

        public Stream DownloadFile(string fileName)
        {
            return DownloadFile(fileName, "/");
        }

        public Stream DownloadFile(string fileName, string filePath)
        {
            var request = CreateWebRequest(GetUri(filePath, fileName), "GET");
            request.Headers.Add("Translate", "F");

            // The caller owns the returned stream and must dispose it. The cast throws for
            // non-HTTP responses.
            return ((HttpWebResponse)request.GetResponse()).GetResponseStream();
        }

        public bool DeleteFile(string fileName)
        {
            // An empty path addresses the root exactly as "/" does in GetUri.
            return DeleteFile(fileName, "");
        }

        public bool DeleteFile(string fileName, string filePath)
        {
            var request = CreateWebRequest(GetUri(filePath, fileName), "DELETE");
            // With infinite depth, deleting a folder removes everything beneath it.
            request.Headers["Depth"] = "infinity";

            using (var response = request.GetResponse())
            {
                if (response is HttpWebResponse httpResponse)
                {
                    // OK, No Content and Not Found return true; other success codes, such as 207
                    // Multi-Status or 202 Accepted, return false.
                    return httpResponse.StatusCode == HttpStatusCode.OK || httpResponse.StatusCode == HttpStatusCode.NoContent || httpResponse.StatusCode == HttpStatusCode.NotFound;
                }
            }

            return true;
        }

        public FileDetails GetFileInfo(string fileName)
        {
            return GetFileInfo(fileName, "/");
        }

        public FileDetails GetFileInfo(string fileName, string filePath)
        {
            try
            {
                // Depth 1 on a file returns just its own entry, and on a folder the folder's entry
                // comes first. The result is null when no entry survives parsing.
                return CheckFileDetails(filePath, fileName).FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Only a 404 becomes null; every other failure, including a non-HTTP one, is
                // rethrown.
                if (((ex as WebException)?.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
                {
                    return null;
                }

                throw;
            }
        }
    }
}
