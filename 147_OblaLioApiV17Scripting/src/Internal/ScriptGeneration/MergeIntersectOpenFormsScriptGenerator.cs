/*
 * Records merging two open forms as a Combine.Merge script. GeneratePreScript stores the targets
 * and tools lines, each built from a single body wrapped in a collection. GenerateScript appends
 * the merge call to them, or returns null without a scripting context or when recording is
 * disabled.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;


namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class MergeIntersectOpenFormsScriptGenerator : ScriptGenerator<MergeIntersectOpenFormsCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(MergeIntersectOpenFormsCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.targetBody)));
            command+= string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.toolBody)));
        }

        public override string GenerateScript(MergeIntersectOpenFormsCommandInitializer initializer)
        {
            // The context null test comes first so ScriptRecordManager is read only when a context
            // exists.
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            var cmdInfo = initializer.CommandInfo;
            // When CommandInfo is set, its Name follows tools as an extra argument; otherwise the
            // call has two arguments.
            var autoMergeName = cmdInfo == null ? string.Empty : ", " + cmdInfo.Name;
            command += string.Format("result = Combine.Merge(targets, tools{0})\n", autoMergeName);
            return command;
        }
    }
}
