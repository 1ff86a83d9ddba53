/*
 * Records imprinting curves from a tool body onto target bodies as a Combine.Intersect script.
 * GeneratePreScript writes the targets and tools lines into the command field. GenerateScript adds
 * a MakeCurvesOptions block and the call to that text, or returns null when no scripting context
 * exists or recording is off.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ImprintCurvesFromBodyScriptGenerator : ScriptGenerator<ImprintCurvesFromBodyCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(ImprintCurvesFromBodyCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(initializer.targetNomBodies));
            // The single tool body is wrapped in a collection so it goes through the same
            // selection helper as the targets.
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.toolBody)));
        }

        public override string GenerateScript(ImprintCurvesFromBodyCommandInitializer initializer)
        {

            // Returns before touching command, so the target and tool lines from GeneratePreScript
            // stay in the field.
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            command += "options = MakeCurvesOptions()\n";
            // Options are written only when true, so false values fall back to whatever
            // MakeCurvesOptions starts with.
            if (initializer.imprintAsEdges)
            {
                command += "options.ImprintAsEdges = True\n";
            }
            if (initializer.extendEdges)
            {
                command += "options.ExtendIntersections = True\n";
            }
            var cmdInfo = initializer.CommandInfo;
            // A present CommandInfo adds its Name as one more argument; a null one leaves the call
            // with three arguments.
            var autoMergeName = cmdInfo == null ? string.Empty : ", " + cmdInfo.Name;
            command += string.Format("result = Combine.Intersect(targets, tools, options{0})\n", autoMergeName);
            return command;
        }
    }
}
