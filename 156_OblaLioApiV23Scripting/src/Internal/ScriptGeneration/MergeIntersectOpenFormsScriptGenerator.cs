/*
 * Records the merging of a target body with a tool body. GeneratePreScript stores targets and
 * tools assignments, each built from one body passed through Collection(), and GenerateScript
 * appends a Combine.Merge(targets, tools) call to that text. It returns null when there is no
 * scripting context or recording is off.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class MergeIntersectOpenFormsScriptGenerator : ScriptGenerator<MergeIntersectOpenFormsCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(MergeIntersectOpenFormsCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(initializer.targetBody.Collection()));
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(initializer.toolBody.Collection()));
        }

        public override string GenerateScript(MergeIntersectOpenFormsCommandInitializer initializer)
        {
            if (UserInterface.Session.Current.ScriptingContext == null || 
                !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            var ci = initializer.CommandInfo;
            // When CommandInfo is present its Name is added after tools as a third argument.
            var name = ci == null ? string.Empty : ", " + ci.Name;

            command += string.Format("result = Combine.Merge(targets, tools{0})\n", name);

            return command;
        }
    }
}
