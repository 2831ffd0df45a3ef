/*
 * A string-keyed dictionary of metadata for a file resource, with constants naming the well-known
 * keys such as storage source, owner, content type, ETag and hidden flag.
 */
namespace EVMETEC.Common.FileHandler
{
    public sealed class FileResourceMeta : System.Collections.Generic.Dictionary<string, string>
    {
        public const string StorageSourceType = "filehandler-storage-source-type";
        public const string OwnerP21ConfigurationId = "owner-evmetec-configuration-id";
        public const string LastAccessedByP21User = "last-accessed-by-evmetec-user";
        public const string ContentType = "content-type";
        public const string ETag = "etag";
        public const string Hidden = "is-hidden";
    }
}
