/*
 * Turns a recorded sketch-sphere command into one script line calling SphereBody.Create with the
 * start point, first end point and extrude mode, each rendered by ScriptingHelper.
 */
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	public class CreateSphereScriptGenerator : ScriptGenerator<SketchSphereCommandInitializer>
    {
        public override string GenerateScript(SketchSphereCommandInitializer initializer)
        {
            // A null CommandInfo casts to null, and the call is then written without the command
            // name argument.
            var commandInfo = (ICommandInfo)initializer.CommandInfo;

            string scommand =
                "SphereBody.Create(" +
                    ScriptingHelper.GenerateCodeForParameter(initializer.StartPoint) + ", " + 
                    ScriptingHelper.GenerateCodeForParameter(initializer.EndPoint1) + ", " + 
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeMode) + 
                    (commandInfo == null ? string.Empty : ", " + commandInfo.Name) +
                ")\n";

            return scommand;
        }
    }
}
