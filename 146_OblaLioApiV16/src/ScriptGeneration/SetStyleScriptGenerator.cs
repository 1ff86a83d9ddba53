/*
 * Records a fill-style change as two script lines: a selection built from the initializer's
 * selection points, then a ColorHelper.SetFillStyle call. Types are left out of the selection's
 * casts, and optional arguments are written only when they carry a value.
 */
using System.Linq;
using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// Generates sceipt for SetStyle command on the V17
    /// scripting "helper" class
    /// </summary>
    public class SetStyleScriptGenerator : ScriptGenerator<SetStyleCommandInitializer>
    {
        /// <summary>
        /// Generates script
        /// </summary>
        /// <param name="initializer">The commant command initializer</param>
        /// <returns>Script as a sting</returns>
        public override string GenerateScript(SetStyleCommandInitializer initializer)
        {
            // includeTypeInCast is false, so the selection code is produced without type names in
            // its casts.
            string selection = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), includeTypeInCast: false);

            var builder = new StringBuilder();

            builder.AppendLine(string.Format("selection = {0}", selection));

            // A missing Style is written as None. A present one is first mapped to its external
            // value by FillStyleHelper. The ApplyTo argument is left out when it equals
            // FillStyle.Default, so the call then has only two arguments.
            builder.AppendLine(string.Format("ColorHelper.SetFillStyle(selection, {0}{1})",
                initializer.Style.HasValue ? ScriptingHelper.GenerateCodeForParameter(FillStyleHelper.GetExternal(initializer.Style.Value)) : "None",
                initializer.ApplyTo == OblaLio.FillStyle.Default ? string.Empty : ", " + ScriptingHelper.GenerateCodeForParameter(initializer.ApplyTo)));

            return builder.ToString();
        }
    }
}
