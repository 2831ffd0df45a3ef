/*
 * Holds one package search hit and turns its raw fields into display text: a release line, a short
 * download count, an author line, a tidied summary and a project link that can fall back to a
 * nuget.org package page. The setters of Published and ProjectUrl, and SetDependencies, raise
 * PropertyChanged for the stored value and for each computed property that reads it, so a bound
 * view refreshes the derived text as well. Id, LatestVersion, Description, Authors, DownloadCount
 * and the flags raise nothing, so changing them after binding does not update the view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EvlaVia.Formulas.Core
{
    // A package search result with display-ready text for its fields.
    public class FormulaPackageSearchResult : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Id { get; set; }

        private DateTimeOffset? published;
        public DateTimeOffset? Published
        {
            get { return published; }
            set
            {
                published = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Published"));
                    // Released is computed from Published, so it is announced along with it.
                    PropertyChanged(this, new PropertyChangedEventArgs("Released"));
                }
            }
        }

        public string Released
        {
            get
            {
                // A year before 1950 gives an empty string instead of a release line.
                // LocalDateTime converts to the machine's time zone first, so the shown day can
                // differ from the stored offset's day.
                if (Published.HasValue && Published.Value.Year >= 1950)
                {
                    return "Released " + Published.Value.LocalDateTime.ToString("d MMM yyyy");
                }

                return string.Empty;
            }
        }

        public string LatestVersion { get; set; }

        // The project web page supplied with the package. It is not always present, and is only
        // offered as a link when it is an absolute http(s) address.
        private Uri projectUrl;
        public Uri ProjectUrl
        {
            get { return projectUrl; }
            set
            {
                projectUrl = value;
                OnPropertyChanged("ProjectUrl");
                // ProjectLink, ProjectLinkText and HasProjectLink are all computed from
                // ProjectUrl, so each is announced when it changes.
                OnPropertyChanged("ProjectLink");
                OnPropertyChanged("ProjectLinkText");
                OnPropertyChanged("HasProjectLink");
            }
        }

        // Whether the package is from nuget.org. Its package page there stands in when no usable
        // project URL is given; a package from any other source then gets no link.
        public bool IsFromNuGetOrg { get; set; }

        public Uri ProjectLink
        {
            get
            {
                // Only absolute http or https addresses are used as given; a relative URL or any
                // other scheme falls through to the nuget.org fallback.
                if (ProjectUrl != null && ProjectUrl.IsAbsoluteUri && (ProjectUrl.Scheme == Uri.UriSchemeHttps || ProjectUrl.Scheme == Uri.UriSchemeHttp))
                {
                    return ProjectUrl;
                }

                return IsFromNuGetOrg && !string.IsNullOrEmpty(Id)
                    ? new Uri("https://www.nuget.org/packages/" + Uri.EscapeDataString(Id))
                    : null;
            }
        }

        public bool HasProjectLink
        {
            get { return ProjectLink != null; }
        }

        public string ProjectLinkText
        {
            get
            {
                var url = ProjectLink;

                return url == null
                    ? string.Empty
                    : (url.Host + url.PathAndQuery).TrimEnd('/');
            }
        }

        public string DependenciesVersion { get; private set; }

        private string dependencies;
        public string Dependencies
        {
            get { return dependencies; }
        }

        public bool HasDependencies
        {
            // Only null counts as absent, so an empty text passed to SetDependencies still reports
            // dependencies.
            get { return dependencies != null; }
        }

        public string DependenciesHeading
        {
            get
            {
                return string.IsNullOrEmpty(DependenciesVersion)
                    ? "Dependencies"
                    : "Dependencies of v" + DependenciesVersion;
            }
        }

        /// <summary>
        /// The version and the text change together, and all four dependent names are raised
        /// afterwards so the heading and the text never disagree.
        /// </summary>
        public void SetDependencies(string version, string text)
        {
            DependenciesVersion = version;
            dependencies = text;
            OnPropertyChanged("DependenciesVersion");
            OnPropertyChanged("Dependencies");
            OnPropertyChanged("HasDependencies");
            OnPropertyChanged("DependenciesHeading");
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public string Description { get; set; }
        public string Authors { get; set; }
        public long? DownloadCount { get; set; }

        public bool IsProvidedByEvlaVia { get; set; }

        public string Initial
        {
            // The first character of Id, upper-cased; "?" when Id is null or empty.
            get { return !string.IsNullOrEmpty(Id) ? Id.Substring(0, 1).ToUpperInvariant() : "?"; }
        }

        public string Summary
        {
            get
            {
                var lines = new List<string>();
                // Line endings are normalised, each line is trimmed, leading blank lines are
                // dropped and runs of blank lines shrink to one. For example, "\n a \n\n\n b \n"
                // keeps "a", "", "b", "" here, and the loop below removes the trailing blank.
                foreach (var raw in (Description ?? string.Empty).Replace("\r\n", "\n").Split('\n'))
                {
                    var line = raw.Trim();
                    if (line.Length > 0 || (lines.Count > 0 && lines[lines.Count - 1].Length > 0))
                    {
                        lines.Add(line);
                    }
                }

                while (lines.Count > 0 && lines[lines.Count - 1].Length == 0)
                {
                    lines.RemoveAt(lines.Count - 1);
                }

                return string.Join(Environment.NewLine, lines);
            }
        }

        public string Details
        {
            get
            {
                // A null LatestVersion still yields "v".
                var version = "v" + LatestVersion;

                return !string.IsNullOrEmpty(Downloads)
                    ? version + "  ·  " + Downloads + " downloads"
                    : version;
            }
        }

        public string ByAuthors
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Authors)
                    ? "by " + Authors
                    : string.Empty;
            }
        }

        public string Downloads
        {
            get
            {
                if (!DownloadCount.HasValue)
                {
                    return string.Empty;
                }

                var count = DownloadCount.Value;

                // The "0.#" format keeps at most one decimal, using the current culture's
                // separator: 1,500,000 gives "1.5M", 2,000,000 gives "2M", 12,340 gives "12.3K"
                // and 999 gives "999".
                if (count >= 1000000)
                {
                    return string.Format("{0:0.#}M", count / 1000000.0);
                }

                return count >= 1000 ? string.Format("{0:0.#}K", count / 1000.0) : count.ToString();
            }
        }
    }
}
