/*
 * Turns a recorded three-point cylinder command into one script line that assigns result from
 * CylinderBody.Create, passing the start point, first end point, drag point and extrude mode as
 * text from ScriptingHelper.
 */
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class CylinderScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<Sketch3PointCylinderCommandInitializer>
    {
        public override string GenerateScript(Sketch3PointCylinderCommandInitializer initializer)
        {
            // When CommandInfo is null the cast gives null and no command name is appended;
            // otherwise the name becomes a fifth argument.
            var commandInfo = (ICommandInfo)initializer.CommandInfo;

            string scommand =
                "result = CylinderBody.Create(" +
                    ScriptingHelper.GenerateCodeForParameter(initializer.StartPoint) + ", " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.EndPoint1) + ", " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.DragPoint) + ", " +
                    ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeMode) +
                    (commandInfo == null ? string.Empty : ", " + commandInfo.Name) +
                ")\n";

            return scommand;
        }
    }
}
