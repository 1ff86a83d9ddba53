/*
 * Records merging an open form with a datum as a Combine.Merge script. GeneratePreScript writes
 * the targets line for the body and the tools line for the datum. GenerateScript appends the merge
 * call to those lines, or returns null when no scripting context exists or recording is off.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class MergeOpenFormWithDatumScriptGenerator : ScriptGenerator<MergeOpenFormWithDatumCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(MergeOpenFormWithDatumCommandInitializer initializer)
        {
            // Body and datum are each single objects, so each is wrapped in a collection for the
            // selection helper.
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.targetBody)));
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(CollectionHelper.Collection(initializer.datum)));
        }

        public override string GenerateScript(MergeOpenFormWithDatumCommandInitializer initializer)
        {
            // No script is returned outside recording, and the stored lines are then left unused.
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            var cmdInfo = initializer.CommandInfo;
            var autoMergeName = cmdInfo == null ? string.Empty : ", " + cmdInfo.Name;
            command += string.Format("result = Combine.Merge(targets, tools{0})\n", autoMergeName);
            return command;
        }
    }
}
