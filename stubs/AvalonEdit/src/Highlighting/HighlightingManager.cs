// Stand-in for AvalonEdit's highlighting (the package is not served here): definitions are found by name;
// the stand-in editor shows no colours.
namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public class HighlightingManager
    {
        public static HighlightingManager Instance { get; } = new HighlightingManager();

        public IHighlightingDefinition GetDefinition(string name) => string.IsNullOrEmpty(name) ? null : new Definition(name);

        private class Definition : IHighlightingDefinition
        {
            public Definition(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}
