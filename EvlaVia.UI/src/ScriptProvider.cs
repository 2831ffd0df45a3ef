/*
 * Builds C# source fragments as plain strings: GetUsing yields a block of using directives and
 * GetVars yields three variable declarations. C# requires using directives ahead of other code, so
 * GetUsing's text must come first when the two are combined.
 */
namespace EvlaVia.UI
{
    public class ScriptProvider
    {
        public string GetUsing()
        {
            // The pieces are joined with no separator, which works because each one ends in a
            // semicolon or space, keeping every directive distinct.
            return @"using System; using System.Windows; using System.ComponentModel;" +
                       @"using System.Windows.Automation.Peers;" +
                       @"using System.Windows.Input.StylusPlugIns; using System.Windows.Markup; using System.Windows.Media; using System.Windows.Media.Animation; using System.Windows.Media.Effects; using System.Windows.Input;" +
                        @"using System.Windows.Controls; using System.Data; using System.Collections.Generic; using System.Linq; " +
                        @"using EvlaVia.Helpers.AdoDotNet; using EvlaVia.Helpers.Library; using EvlaVia.CarrierApi; using EvlaVia.WPF.UserControls.Prompts;" +
                        @"using EvlaVia.Configuration.Entities;" +
                        @"using EvlaVia.UI; " +
                        @"using Mono.Cecil;" +
                        @"using System.IO.Compression;using EvlaVia.Configuration.Entities.Partials.Extensions;" +
                        @"using EvlaVia.Drawing;" +
                        @"using System.Text; ";
        }

        public string GetVars()
        {
            // The result variable is declared dynamic, so its member lookups are resolved only at
            // run time.
            return "dynamic result;" +
                       "ShipRequest shipRequest = new ShipRequest();" +
                       "ShipResult shipResult = new ShipResult();";

        }
    }
}
