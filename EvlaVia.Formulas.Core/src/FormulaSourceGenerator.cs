/*
 * Assembles a compilable formula from separately edited parts in a fixed order: the shared using
 * block, then each part's own leading using directives lifted to the top, then a namespace and
 * class holding the startup part as members, an Execute wrapper that runs the body, and the
 * additional scripts as further members. Each piece is written through FormulaSourceBuilder so
 * that every part gets a section that links generated lines back to the part's own text.
 * WriteHeader must run before any AppendBody, because it fills the map that tells AppendBody where
 * each part's code starts after its directives. GenerateClass wraps one user class in the same
 * namespace and lifts nothing.
 */
using System.Collections.Generic;

namespace EvlaVia.Formulas.Core
{
    // Generates compilable formula source from separate editor parts. Compiler diagnostics can then be
    // mapped back to the role-specific source part that the formula author actually wrote.
    public static class FormulaSourceGenerator
    {
        // The shared namespace every formula's class lives in.
        public const string FormulasNamespace = "EvlaVia.Formulas";

        private const string NewLine = "\r\n";

        public static FormulaSource GenerateFormula(
            string className,
            FormulaPart body,
            FormulaPart startup,
            IList<FormulaPart> additionalScripts,
            IEnumerable<string> usings)
        {
            // The scripts are copied so that a null list becomes empty and the loop below can
            // always run.
            var allScripts = additionalScripts == null
                ? new List<FormulaPart>()
                : new List<FormulaPart>(additionalScripts);
            // Directives are lifted in the order body, startup, then scripts; a null body or
            // startup is skipped.
            var parts = new List<FormulaPart>();
            if (body != null) parts.Add(body);
            if (startup != null) parts.Add(startup);
            parts.AddRange(allScripts);

            var builder = new FormulaSourceBuilder();
            var hoisted = WriteHeader(builder, usings, parts);
            builder.Append(NewLine)
                .Append("namespace " + FormulasNamespace + NewLine)
                .Append("{" + NewLine)
                .Append("    public class " + className + NewLine)
                .Append("    {" + NewLine)
                .Append("        ShipRequest shipRequest;" + NewLine)
                .Append("        ShipResult shipResult;" + NewLine)
                .Append("        dynamic result;");

            // The startup part sits at class-member level ahead of Execute, so it can declare
            // fields and methods but not bare statements.
            if (startup != null)
            {
                builder.Append(NewLine);
                AppendBody(builder, startup, hoisted);
            }

            // Execute stores its arguments in fields before calling DoExecute so that body code
            // can reach them, and it returns whatever the body assigned to result, or null if the
            // body assigned nothing.
            builder.Append(NewLine)
                .Append("        public dynamic Execute(ShipRequest shipRequest, ShipResult shipResult)" + NewLine)
                .Append("        {" + NewLine)
                .Append("            this.shipRequest = shipRequest;" + NewLine)
                .Append("            this.shipResult = shipResult;" + NewLine)
                .Append("            DoExecute();" + NewLine)
                .Append("            return result;" + NewLine)
                .Append("        }" + NewLine)
                .Append("        private void DoExecute()" + NewLine)
                .Append("        {" + NewLine)
                .Append("            ");
            // The body becomes the statements of DoExecute; a null body leaves that method empty.
            AppendBody(builder, body, hoisted);
            builder.Append(NewLine)
                .Append("        }" + NewLine)
                .Append("        ");

            // The scripts follow DoExecute as class members, with a newline between each pair.
            for (var i = 0; i < allScripts.Count; i++)
            {
                if (i > 0)
                {
                    builder.Append(NewLine);
                }
                AppendBody(builder, allScripts[i], hoisted);
            }

            builder.Append(NewLine)
                .Append("    }" + NewLine)
                .Append("}");

            return builder.ToSource();
        }

        // "Source" is a plain C# class the user authors directly. It is placed as written inside the
        // formula namespace, after the using block.
        public static FormulaSource GenerateClass(
            FormulaPart classSource,
            IEnumerable<string> usings)
        {
            var builder = new FormulaSourceBuilder();
            // An empty list lifts nothing, so any using lines in the class source stay where they
            // are, inside the namespace.
            WriteHeader(builder, usings, new List<FormulaPart>());
            builder.Append(NewLine).Append("namespace " + FormulasNamespace + NewLine).Append("{" + NewLine);
            builder.AppendPart(classSource);
            builder.Append(NewLine).Append("}");
            return builder.ToSource();
        }

        // The given usings (or the shipped defaults) form a shared block. Then each part that starts
        // with using directives of its own has that leading block hoisted out of its section and
        // written here, so the compiler still sees it as ordinary using directives.
        private static Dictionary<string, HoistedPart> WriteHeader(
            FormulaSourceBuilder builder,
            IEnumerable<string> usings,
            IList<FormulaPart> hoistFrom)
        {
            // A null list means the shipped defaults.
            builder.Append(FormulaUsings.RenderBlock(usings ?? FormulaUsings.Defaults));

            var hoisted = new Dictionary<string, HoistedPart>();
            foreach (var part in hoistFrom)
            {
                string directives;
                int bodyOffset, bodyLine;
                // A part whose text does not begin with using directives keeps its whole text in
                // its body section.
                if (!FormulaUsings.SplitLeadingDirectives(part.Text, out directives, out bodyOffset, out bodyLine))
                {
                    continue;
                }

                builder.Append(NewLine);
                // The lifted directives are recorded as a section under the part's own key with
                // offsets 0 and 0, so errors in them map to the first lines of that part.
                builder.AppendPart(part, directives, 0, 0);
                hoisted[part.Key] = new HoistedPart { BodyOffset = bodyOffset, BodyLine = bodyLine };
            }

            return hoisted;
        }

        private static void AppendBody(FormulaSourceBuilder builder, FormulaPart part, Dictionary<string, HoistedPart> hoisted)
        {
            if (part == null)
            {
                return;
            }

            HoistedPart hp;
            if (!hoisted.TryGetValue(part.Key, out hp))
            {
                builder.AppendPart(part);
                return;
            }

            // The body section starts at BodyOffset and BodyLine so that line and offset mapping
            // land on the right place in the part. For example, a part with two using lines
            // followed by code gives BodyLine 2.
            builder.AppendPart(part, part.Text.Substring(hp.BodyOffset), hp.BodyOffset, hp.BodyLine);
        }

        private class HoistedPart
        {
            public int BodyOffset { get; set; }
            public int BodyLine { get; set; }
        }
    }
}
