/*
 * Records a tube command in two calls sharing one builder: GeneratePreScript appends the path
 * selection line and GenerateScript appends the TubeBody.Create call with radius and extrude mode,
 * returns the whole text and clears the builder.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Scripting.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
	public class TubeScriptGenerator : ScriptGenerator<CreateTubeCommandCommandInitializer>
	{
        StringBuilder commandString = new StringBuilder();
        
        public override void GeneratePreScript(CreateTubeCommandCommandInitializer initializer)
        {
            commandString.AppendFormat(
                "selection = {0}\n",
                ScriptingHelper.GenerateCodeForParameter(initializer.Paths));
        }
        
		public override string GenerateScript(CreateTubeCommandCommandInitializer initializer)
		{
			commandString.AppendFormat(
			string.Format(
				"result = TubeBody.Create(selection, {0}, {1})",
				ScriptingHelper.GenerateCodeForLength(initializer.Radius),
				ScriptingHelper.GenerateCodeForParameter(initializer.ExtrudeMode)));

            string scommand = commandString.ToString();
            // Clearing lets the next pre-script and script pair start from empty text instead of
            // repeating this command.
            commandString.Clear();
			
			return scommand;
		}
	}
}
