using System.Collections.Generic;
using System.Linq;
using EvlaVia.Formulas.Core;
using Xunit;

namespace EvlaVia.Tests.Formulas
{
    /// <summary>
    /// The generated formula source and the using list that the compiler and its diagnostics rest on.
    /// </summary>
    public class FormulaSourceTests
    {
        [Fact]
        public void AGeneratedLineMapsBackToThePartAndLineTheUserWrote()
        {
            var body = new FormulaPart("Main", "var a = 1;\r\nresult = a + Twice(a);");
            var script = new FormulaPart("document0", "Helpers", "using System.Text;\r\n// helpers\r\nint Twice(int x)\r\n{\r\n    return x * 2;\r\n}");

            var source = FormulaSourceGenerator.GenerateFormula("Total1", body, null, new List<FormulaPart> { script }, new[] { "System", "System.Linq" });
            var lines = source.Text.Split('\n').Select(p => p.TrimEnd('\r')).ToList();

            // The script's leading using is hoisted above the namespace, after the shared usings.
            Assert.Equal(new[] { "using System;", "using System.Linq;", "using System.Text;" }, lines.Take(3));
            Assert.True(lines.IndexOf("using System.Text;") < lines.FindIndex(p => p.StartsWith("namespace EvlaVia.Formulas")));

            var bodyLine = lines.FindIndex(p => p.Contains("result = a + Twice(a);"));
            var bodySection = source.FindByGeneratedLine(bodyLine);
            Assert.Equal("Main", bodySection.Name);
            Assert.Equal(2, source.ToSourceLine(bodySection, bodyLine));

            var scriptLine = lines.FindIndex(p => p.Contains("return x * 2;"));
            var scriptSection = source.FindByGeneratedLine(scriptLine);
            Assert.Equal("Helpers", scriptSection.Name);
            Assert.Equal(5, source.ToSourceLine(scriptSection, scriptLine));

            // A line of the generated wrapper belongs to no part.
            Assert.Null(source.FindByGeneratedLine(lines.FindIndex(p => p.Contains("public dynamic Execute("))));
        }

        [Fact]
        public void TheUsingListTakesDirectivesAndNamespacesAndReportsOtherLines()
        {
            List<string> invalid;
            var namespaces = FormulaUsings.Parse("using System;\n  System.Linq \n// a note\n\nusing static System.Math;\nusing (var x = y) { }\nSystem\nnot a namespace!", out invalid);

            Assert.Equal(new[] { "System", "System.Linq", "static System.Math" }, namespaces);
            Assert.Equal(new[] { "using (var x = y) { }", "not a namespace!" }, invalid);
            Assert.Equal("using System;\r\nusing System.Linq;", FormulaUsings.RenderBlock(new[] { "System", "System.Linq" }));
        }
    }
}
