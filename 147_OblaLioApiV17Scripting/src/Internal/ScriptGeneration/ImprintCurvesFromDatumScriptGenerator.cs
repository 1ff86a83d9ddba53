/*
 * Records imprinting curves from datums onto target bodies. GeneratePreScript puts the targets and
 * tool datums into the command field. GenerateScript then appends a MakeCurvesOptions block and a
 * Combine.Intersect call to it, or returns null when there is no scripting context or recording is
 * disabled.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class ImprintCurvesFromDatumScriptGenerator : ScriptGenerator<ImprintCurvesFromDatumCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(ImprintCurvesFromDatumCommandInitializer initializer)
        {
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(initializer.targetNomBodies));
            command += string.Format("tools = {0}\n", ScriptingHelper.GenerateSelection(initializer.toolDatums));
        }

        public override string GenerateScript(ImprintCurvesFromDatumCommandInitializer initializer)
        {


            // Outside recording no script is produced, and the pre-script text is left unused in
            // the field.
            if (Session.Current.ScriptingContext == null ||
                !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            command += "options = MakeCurvesOptions()\n";
            if (initializer.imprintAsEdges)
            {
                command += "options.ImprintAsEdges = True\n";
            }
            var cmdInfo = initializer.CommandInfo;
            // CommandInfo's Name, when CommandInfo is set, becomes an extra trailing argument of
            // the call.
            var autoMergeName = cmdInfo == null ? string.Empty : ", " + cmdInfo.Name;
            command += string.Format("result = Combine.Intersect(targets, tools, options{0})\n", autoMergeName);
            return command;
        }
    }
}
