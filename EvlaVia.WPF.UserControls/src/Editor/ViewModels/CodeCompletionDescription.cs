/*
 * Holds a completion item's description, which Roslyn supplies as a task. The constructor starts
 * awaiting it, and SetProperty raises change notification once the summary arrives, so bindings
 * refresh.
 */
using Microsoft.CodeAnalysis;

using System.Collections.Immutable;
using System.Threading.Tasks;
using System.Waf.Foundation;

namespace EvlaVia.WPF.UserControls.Editor.ViewModels
{
    public class CodeCompletionDescription : Model
    {
        /// <summary>
        /// Stays a default array until the task completes. TaggedTextListConverter shows "..." for
        /// that state.
        /// </summary>
        private ImmutableArray<TaggedText> summary;

        public CodeCompletionDescription(Task<ImmutableArray<TaggedText>> lazySummary)
        {
            UpdateSummary(lazySummary);
        }

        public ImmutableArray<TaggedText> Summary
        {
            get => summary;
            private set => SetProperty(ref summary, value);
        }

        private async void UpdateSummary(Task<ImmutableArray<TaggedText>> lazySummary)
        {
            Summary = await lazySummary;
        }
    }
}
