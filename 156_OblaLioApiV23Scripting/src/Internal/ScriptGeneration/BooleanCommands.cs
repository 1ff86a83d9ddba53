/*
 * Turns boolean-style commands into lines of script text: intersecting bodies, imprinting curves
 * from a body or from datums, and removing regions. Each generator keeps a private command string.
 * GeneratePreScript starts that string with selection variable assignments, and GenerateScript
 * appends the option setup and a final result call, so GeneratePreScript must run first for the
 * same initializer. Three of the generators return null from GenerateScript when there is no
 * scripting context or recording is off; the remove-regions generator has no such check. When the
 * initializer carries CommandInfo, its Name is added as an extra trailing argument to the result
 * call.
 */
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class IntersectBodiesScriptGenerator : ScriptGenerator<IntersectBodiesCommandInitializer>
    {
        /// <summary>
        /// Built in two phases across the two overrides: it holds the selection lines from
        /// GeneratePreScript until GenerateScript appends to them.
        /// </summary>
        private string command;

        public override void GeneratePreScript(IntersectBodiesCommandInitializer initializer)
        {
            // This is an assignment rather than an append, so each pre-script pass starts a new
            // script instead of extending the previous one.
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(initializer.targetNomBodies));
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(initializer.toolNomBodies));
        }

        public override string GenerateScript(IntersectBodiesCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            command += "options = MakeSolidsOptions()\n";
            // Only the false case of KeepToolBodies produces a line; when tool bodies are kept, no
            // KeepCutter line is written.
            if (!initializer.intersectOptions.KeepToolBodies)
                command += "options.KeepCutter = False\n";

            // Only the SplitBodies operation adds MakeAllRegions; any other operation leaves the
            // options as constructed.
            if (initializer.intersectOptions.Operation == IntersectOptions.IntersectOperationType.SplitBodies)
                command += "options.MakeAllRegions = True\n";

            var command2 = initializer.CommandInfo;
            // For example, CommandInfo named info gives Combine.Intersect(targets, tools, options,
            // info); with no CommandInfo the call ends at options.
            var cmdName = command2 == null ? string.Empty : ", " + command2.Name;
            command += string.Format("result = Combine.Intersect(targets, tools, options{0})\n", cmdName);

            return command;
        }
    }

    public class ImprintCurvesFromBodyScriptGenerator : ScriptGenerator<OblaLio.Commands.ImprintCurvesFromBodyCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(ImprintCurvesFromBodyCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(initializer.targetNomBodies));
            // The single tool body is wrapped by Collection() so that it goes through the same
            // selection helper as the target list.
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(initializer.toolBody.Collection()));
        }

        public override string GenerateScript(ImprintCurvesFromBodyCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            command += "options = MakeCurvesOptions()\n";

            // Each flag adds its line only when true, so with both flags false the options object
            // is created with nothing set.
            if (initializer.imprintAsEdges)
                command += "options.ImprintAsEdges = True\n";

            if (initializer.extendEdges)
                command += "options.ExtendIntersections = True\n";


            var command2 = initializer.CommandInfo;
            var cmdName = command2 == null ? string.Empty : ", " + command2.Name;
            command += string.Format("result = Combine.Intersect(targets, tools, options{0})\n", cmdName);

            return command;
        }
    }

    public class ImprintCurvesFromDatumScriptGenerator : ScriptGenerator<OblaLio.Commands.ImprintCurvesFromDatumCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(ImprintCurvesFromDatumCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(initializer.targetNomBodies));
            // Tool datums take the place of tool bodies, and unlike the body variant there is no
            // extend-intersections flag.
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(initializer.toolDatums));
        }

        public override string GenerateScript(ImprintCurvesFromDatumCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            command += "options = MakeCurvesOptions()\n";

            if (initializer.imprintAsEdges)
                command += "options.ImprintAsEdges = True\n";


            var command2 = initializer.CommandInfo;
            var cmdName = command2 == null ? string.Empty : ", " + command2.Name;
            command += string.Format("result = Combine.Intersect(targets, tools, options{0})\n", cmdName);

            return command;
        }
    }


    public class RemoveRegionsScriptGenerator : ScriptGenerator<OblaLio.Commands.RemoveRegionCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(RemoveRegionCommandInitializer initializer)
        {
            // Only one selection variable is needed here; GenerateScript appends its result line
            // straight onto this string.
            command = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.targets));
        }

        public override string GenerateScript(RemoveRegionCommandInitializer initializer)
        {
            var command2 = initializer.CommandInfo;
            var cmdName = command2 == null ? string.Empty : ", " + command2.Name;
            command += string.Format("result = Combine.RemoveRegions(selection{0})\n", cmdName);

            return command;
        }
    }

}
