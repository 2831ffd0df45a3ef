// Stand-in for AvalonEdit's search (the package is not served here): a pattern, plain, wildcard or regular
// expression, found in a document by a Regex.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ICSharpCode.AvalonEdit.Document;

namespace ICSharpCode.AvalonEdit.Search
{
    public enum SearchMode
    {
        Normal,
        RegEx,
        Wildcards
    }

    public interface ISearchResult : ISegment
    {
        /// <summary>The replacement text, with $1 and the like filled from the match.</summary>
        string ReplaceWith(string replacement);
    }

    public interface ISearchStrategy
    {
        IEnumerable<ISearchResult> FindAll(TextDocument document, int offset, int length);

        ISearchResult FindNext(TextDocument document, int offset, int length);
    }

    public class SearchPatternException : Exception
    {
        public SearchPatternException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    public static class SearchStrategyFactory
    {
        public static ISearchStrategy Create(string searchPattern, bool ignoreCase, bool matchWholeWords, SearchMode mode)
        {
            string pattern = mode == SearchMode.RegEx ? searchPattern
                : mode == SearchMode.Wildcards ? Regex.Escape(searchPattern).Replace("\\*", ".*").Replace("\\?", ".")
                : Regex.Escape(searchPattern);
            if (matchWholeWords)
            {
                pattern = "\\b" + pattern + "\\b";
            }
            try
            {
                return new RegexSearchStrategy(new Regex(pattern, ignoreCase ? RegexOptions.IgnoreCase | RegexOptions.Multiline : RegexOptions.Multiline));
            }
            catch (ArgumentException ex)
            {
                throw new SearchPatternException(ex.Message, ex);
            }
        }

        private class RegexSearchStrategy : ISearchStrategy
        {
            private readonly Regex regex;

            public RegexSearchStrategy(Regex regex)
            {
                this.regex = regex;
            }

            public IEnumerable<ISearchResult> FindAll(TextDocument document, int offset, int length)
            {
                string text = document.Text;
                int end = offset + length;
                for (Match m = regex.Match(text, offset); m.Success && m.Index + m.Length <= end; m = m.NextMatch())
                {
                    if (m.Length > 0)
                    {
                        yield return new SearchResult(m);
                    }
                }
            }

            public ISearchResult FindNext(TextDocument document, int offset, int length)
            {
                foreach (ISearchResult result in FindAll(document, offset, length))
                {
                    return result;
                }
                return null;
            }
        }

        private class SearchResult : ISearchResult
        {
            private readonly Match match;

            public SearchResult(Match match)
            {
                this.match = match;
            }

            public int Offset => match.Index;

            public int Length => match.Length;

            public int EndOffset => match.Index + match.Length;

            public string ReplaceWith(string replacement) => match.Result(replacement);
        }
    }
}
