/*
 * Records a merge as Combine.Merge over target bodies. GeneratePreScript stores a targets
 * assignment built from the Target of each nominal-body selection point, and GenerateScript
 * appends the Merge call to that stored text and returns it. Nothing is returned when there is no
 * scripting context or recording is disabled.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class MergeBodiesScriptGenerator : ScriptGenerator<MergeBodiesCommandInitializer>
    {
        private string command;

        public override void GeneratePreScript(MergeBodiesCommandInitializer initializer)
        {
            var nomBodySet = from p in initializer.NomSelPointBodies select p.Target as INominalBody;
            // To make a list from the set
            command = string.Format("targets = {0}\n", ScriptingHelper.GenerateSelection(nomBodySet.ToList()));
        }

        public override string GenerateScript(MergeBodiesCommandInitializer initializer)
        {
            if (UserInterface.Session.Current.ScriptingContext == null ||
                !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;

            var ci = initializer.CommandInfo;
            // When CommandInfo is present its Name becomes a second argument after targets;
            // otherwise the call is Merge(targets).
            var name = ci == null ? string.Empty : ", " + ci.Name;

            command += string.Format("result = Combine.Merge(targets{0})\n", name);

            return command;
        }
    }
}
