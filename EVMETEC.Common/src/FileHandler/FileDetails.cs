using System;
using System.IO;

namespace EVMETEC.Common.FileHandler
{
    /// <summary>
    /// The details of a given file.	
    /// </summary>
    public sealed class FileDetails : IEquatable<FileDetails>
    {
        internal const long BytesPerKiB = 1024;

        internal const long OneKiB = BytesPerKiB;
        internal const long OneMiB = OneKiB * BytesPerKiB;
        internal const long OneGiB = OneMiB * BytesPerKiB;
        internal const long OneTiB = OneGiB * BytesPerKiB;

        public FileDetails() : this(FileResourceKind.File) { }

        public FileResourceMeta Properties { get; set; } = new FileResourceMeta();

        /// <summary>
        /// Creates a new instance of the <see cref="FileDetails"/> with the given <see cref="FileResourceKind"/>.
        /// </summary>
        public FileDetails(FileResourceKind resourceKind)
        {
            ResourceKind = resourceKind;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="FileDetails"/> with the given <paramref name="name"/>
        /// using the optional <see cref="FileResourceKind"/> <paramref name="resourceKind"/> (defaults to <see cref="FileResourceKind.File"/>).	
        /// </summary>
        public FileDetails(string name, FileResourceKind resourceKind = FileResourceKind.File) : this(resourceKind)
        {
            Name = name;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="FileDetails"/> with the given <paramref name="name"/> located 
        /// at the given <paramref name="folderPath"/> using the optional <see cref="FileResourceKind"/> <paramref name="resourceKind"/> 
        /// (defaults to <see cref="FileResourceKind.File"/>).	
        /// </summary>
        public FileDetails(string folderPath, string name, FileResourceKind resourceKind = FileResourceKind.File) : this(name, resourceKind)
        {
            Path = folderPath;
        }

        /// <summary>
        /// The (display) name of this instance.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The file size, in kilobytes, of this instance.	
        /// </summary>
        public string SizeInKB
        {
            get { return (SizeInBytes / OneKiB).ToString(); }
            set
            {
                if (long.TryParse(value, out long kiloBytes))
                {
                    SizeInBytes = (kiloBytes * OneKiB);
                    return;
                }
                else
                {
                    SizeInBytes = 0;
                }
            }
        }

        /// <summary>
        /// The file size, in bytes, of this instance.	
        /// </summary>
        public long? SizeInBytes { get; set; }

        /// <summary>
        /// The path location of this resource.
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// The date/time of the last file modification.
        /// </summary>
        public DateTimeOffset? LastModificationTime { get; set; }

        /// <summary>
        /// The resource kind.
        /// </summary>
        public FileResourceKind ResourceKind { get; }

        /// <summary>
        /// The combined path and file name of this instance.
        /// </summary>
        public string FullPath
        {
            get
            {
                return System.IO.Path.Combine(Path ?? string.Empty, Name ?? string.Empty);
            }
        }

        /// <summary>
        /// Returns a string representation of information for this instance.	
        /// <para>E.g. "resource-type: file-name@absolute-path"</para>	
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}: {1}@{2}", ResourceKind, Name, Path);
        }

        /// <inheritdoc/>
        public bool Equals(FileDetails other)
        {
            if (other == null) return false;
            return other.FullPath == this.FullPath && other.ResourceKind == this.ResourceKind;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (obj == this) return true;

            if (obj.GetType() != typeof(FileDetails)) return false;

            return Equals((FileDetails)obj);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return FullPath.GetHashCode() * ResourceKind.GetHashCode();
        }
    }
}
