/*
 * Records a rename as two script lines: a selection of the renamed objects, then
 * RenameObject.Execute with the new name as a quoted literal.
 */
using System;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class RenameScriptGenerator : ScriptGenerator<RenameCommandInitializer>
    {
        /// <inheritdoc/>
        public override void GeneratePreScript(RenameCommandInitializer initializer)
        {
        }

        /// <inheritdoc/>
        public override string GenerateScript(RenameCommandInitializer initializer)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.objs));
            // Backslashes are doubled before quotes are escaped, so the escape backslashes added
            // for quotes are not doubled again. For example, the name a"b\ becomes a\"b\\. A null
            // name is written as an empty string.
            string newName = (initializer.NewName ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"");
            builder.AppendFormat("result = RenameObject.Execute(selection,\"{0}\")\n", newName);
            return builder.ToString();
        }
    }
}
