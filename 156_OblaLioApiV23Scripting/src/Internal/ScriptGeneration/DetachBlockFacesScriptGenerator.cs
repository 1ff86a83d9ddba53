/*
 * Builds a two-line IronPython script from the initializer's blocking selection: it stores the
 * selection text in blockings, then calls DetachBlockFaces.Execute on it and keeps the output in
 * result.
 */
using System.Text;
using OblaLio.Api.Scripting;   // For ScriptGenerator
using OblaLio.Commands;        // For Convert3DTo2DCommandInitializer

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Generates the script for the DetachBlockFaces command.
    /// </summary>
    public class DetachBlockFacesScriptGenerator : ScriptGenerator<Convert3DTo2DCommandInitializer>
    {
        public override string GenerateScript(Convert3DTo2DCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // This must stay before the Execute line, and the name blockings must match its
            // argument, or the script refers to an undefined variable.
            sb.AppendLine("blockings = " + initializer.BlockingSelection.GenerateSelection(false));
            sb.AppendLine("result = DetachBlockFaces.Execute(blockings)");
            return sb.ToString();
        }
    }
}
