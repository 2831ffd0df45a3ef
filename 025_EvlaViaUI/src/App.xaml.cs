using System.Windows;

namespace EvlaVia.UI
{
    /// <summary>The program's start.</summary>
    public partial class App : Application
    {
    }
}
