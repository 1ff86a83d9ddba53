/*
 * Records the creation of a tube body as script, using one StringBuilder across two calls.
 * GeneratePreScript appends a selection line for the paths. GenerateScript appends the
 * TubeBody.Create call with the radius and extrude mode, returns the joined text and clears the
 * builder.
 */
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class TubeScriptGenerator : ScriptGenerator<CreateTubeCommandCommandInitializer>
    {
        private StringBuilder commandString = new StringBuilder();

        public override void GeneratePreScript(CreateTubeCommandCommandInitializer initializer)
        {
            commandString.AppendFormat("selection = {0}\n", ScriptingHelper.GenerateCodeForParameter(initializer.Paths));
        }

        public override string GenerateScript(CreateTubeCommandCommandInitializer initializer)
        {
            // The call line has no newline. Clearing the builder after ToString leaves it empty
            // for the next command's pre-script.
            commandString.AppendFormat(string.Format(@"TubeBody.Create(selection, {0}, {1})",
               ScriptingHelper.GenerateCodeForLength(initializer.Radius),
               ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeMode)));

            var script = commandString.ToString();
            commandString.Clear();
            return script;
        }
    }
}
