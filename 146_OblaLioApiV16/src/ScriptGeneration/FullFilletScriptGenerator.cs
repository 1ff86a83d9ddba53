/*
 * Records a full round of faces as script. GeneratePreScript stores a selection line for the
 * nominal faces, and GenerateScript writes that line followed by a FullRound.Execute call.
 */
using System.Text;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class FullFilletScriptGenerator : ScriptGenerator<FullFilletCommandInitializer>
    {
        private string selectionString;

        public override void GeneratePreScript(FullFilletCommandInitializer initializer)
        {
            selectionString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.NomFaces));
        }

        public override string GenerateScript(FullFilletCommandInitializer initializer)
        {
            var sb = new StringBuilder();

            // With no faces the script is an empty string, even though the pre-script has built a
            // selection line.
            if (initializer.NomFaces.Count > 0)
            {
                sb.AppendLine(selectionString);
                sb.AppendFormat("result = FullRound.Execute(selection)\n");
            }

            return sb.ToString();
        }
    }
}
