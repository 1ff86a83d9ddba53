/*
 * Records the merging of named selections into a target: GeneratePreScript builds the full
 * NamedSelection.Merge call, with the target name first and then each merging name, and
 * GenerateScript returns it, or null before GeneratePreScript has run.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class MergeNamedSelectionCommandGenerator : ScriptGenerator<MergeNamedSelectionsCommandInitializer>
    {
        private StringBuilder _commandString;

        /// <summary>
        /// Escapes backslashes before quotes so that the inserted escape characters are not
        /// doubled; null input yields null.
        /// </summary>
        private static string EscapeLiteral(string s)
        {
            return s?.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        public override void GeneratePreScript(MergeNamedSelectionsCommandInitializer initializer)
        {
            _commandString = new StringBuilder();
            // For example, target A with B and C gives result = NamedSelection.Merge("A", "B",
            // "C").
            _commandString.AppendFormat("result = NamedSelection.Merge(\"{0}\", {1})\n", EscapeLiteral(initializer.TargetNamedSelection.Name),
                 StringHelper.CreateList(from i in initializer.MergingNamedSelections select "\"" + EscapeLiteral(i.Name) + "\"", ", "));
        }

        public override string GenerateScript(MergeNamedSelectionsCommandInitializer initializer)
        {
            return _commandString?.ToString();
        }
    }
}
