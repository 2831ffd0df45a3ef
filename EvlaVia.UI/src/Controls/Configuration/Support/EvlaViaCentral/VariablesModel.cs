/*
 * Plain data holder pairing a name with a class name, both freely settable.
 */
using System.Windows.Markup;

using System.Windows;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    public class VariablesModel
    {
        public string Name { get; set; }
        public string ClassName { get; set; }
    }
}
