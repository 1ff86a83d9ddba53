/*
 * Records the merging of a target body with a datum. GeneratePreScript stores targets from the
 * target body and tools from the datum, each passed through Collection(), and GenerateScript
 * appends a Combine.Merge(targets, tools) call. It returns null when no scripting context exists
 * or recording is disabled.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class MergeOpenFormWithDatumScriptGenerator : ScriptGenerator<MergeOpenFormWithDatumCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(MergeOpenFormWithDatumCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n",ScriptingHelper.GenerateSelection(initializer.targetBody.Collection()));
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(initializer.datum.Collection()));
        }

        public override string GenerateScript(MergeOpenFormWithDatumCommandInitializer initializer)
        {
            if (UserInterface.Session.Current.ScriptingContext == null ||
                !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            var ci = initializer.CommandInfo;
            // When CommandInfo is present its Name follows tools as a third argument; otherwise
            // only targets and tools are passed.
            var name = ci == null ? string.Empty : ", " + ci.Name;

            command += string.Format("result = Combine.Merge(targets, tools{0})\n", name);

            return command;
        }
    }
}
