/*
 * Records a full-round fillet in two steps: GeneratePreScript stores a selection assignment for
 * the faces, and GenerateScript, which must run after it, emits that line and a FullRound.Execute
 * call.
 */
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Api.Scripting;
using System.Text;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class FullFilletScriptGenerator : ScriptGenerator<FullFilletCommandInitializer>
    {
        string selectionString;

        public override void GeneratePreScript(FullFilletCommandInitializer initializer)
        {
            selectionString = string.Format("selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.NomFaces));
        }

        public override string GenerateScript(FullFilletCommandInitializer initializer)
        {
            var scommand = new StringBuilder();

            // With no faces the result is an empty string, so nothing is recorded for an empty
            // selection.
            if (initializer.NomFaces.Count > 0)
            {
                scommand.AppendLine(selectionString);
                scommand.AppendFormat("result = FullRound.Execute(selection)\n");
            }

            return scommand.ToString();
        }
    }
}
