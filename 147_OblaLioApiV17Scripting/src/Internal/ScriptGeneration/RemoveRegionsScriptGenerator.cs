/*
 * Records region removal as a Combine.RemoveRegions script. It joins the selection line stored by
 * GeneratePreScript with the call that GenerateScript appends.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;


namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class RemoveRegionsScriptGenerator : ScriptGenerator<RemoveRegionCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(RemoveRegionCommandInitializer initializer)
        {
            command = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.targets));
        }

        public override string GenerateScript(RemoveRegionCommandInitializer initializer)
        {
            // Unlike several other generators, this one does not check the recording state before
            // building the script; a non-null CommandInfo adds its Name as a second argument.
            var cmdInfo = initializer.CommandInfo;
            var autoMergeName = cmdInfo == null ? string.Empty : ", " + cmdInfo.Name;
            command += string.Format("result = Combine.RemoveRegions(selection{0})\n",autoMergeName);
            return command;
        }
    }
}
