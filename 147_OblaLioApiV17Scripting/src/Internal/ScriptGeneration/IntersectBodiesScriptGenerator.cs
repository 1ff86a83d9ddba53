/*
 * Records a body intersection as a Combine.Intersect script. GeneratePreScript fills the command
 * field with the targets and tools lines. GenerateScript appends a MakeSolidsOptions block and the
 * call, or returns null without a scripting context or when recording is off. Only settings that
 * differ from what MakeSolidsOptions starts with are written.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;
using static OblaLio.Commands.IntersectOptions;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class IntersectBodiesScriptGenerator : ScriptGenerator<IntersectBodiesCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(IntersectBodiesCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(initializer.targetNomBodies));
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(initializer.toolNomBodies));
        }

        public override string GenerateScript(IntersectBodiesCommandInitializer initializer)
        {
            // Both checks are needed: a missing context is tested first so the recording flag is
            // read only when a context exists.
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            command += "options = MakeSolidsOptions()\n";
            // KeepCutter is written only when the tool bodies are not kept.
            if (!initializer.intersectOptions.KeepToolBodies)
            {
                command += "options.KeepCutter = False\n";
            }
            // Only the CREATE_REGIONS operation adds MakeAllRegions; any other operation type
            // writes no line for it.
            if (initializer.intersectOptions.Operation == IntersectOperationType.CREATE_REGIONS)
            {
                command += "options.MakeAllRegions = True\n";
            }
            var cmdInfo = initializer.CommandInfo;
            // A non-null CommandInfo adds its Name as one more argument after options.
            var autoMergeName = cmdInfo == null ? string.Empty : ", " + cmdInfo.Name;
            command += string.Format("result = Combine.Intersect(targets, tools, options{0})\n", autoMergeName);
            return command;
        }
    }
}
