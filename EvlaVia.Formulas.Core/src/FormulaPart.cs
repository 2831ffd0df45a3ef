namespace EvlaVia.Formulas.Core
{
    // A named section of formula code extracted from the generated source.
    public class FormulaPart
    {
        public FormulaPart(string key, string name, string text)
        {
            Key = key;
            Name = name;
            Text = text ?? string.Empty;
        }

        public FormulaPart(string name, string text)
            : this(name, name, text)
        {
        }

        public string Key { get; private set; }
        public string Name { get; private set; }
        public string Text { get; private set; }
    }
}
