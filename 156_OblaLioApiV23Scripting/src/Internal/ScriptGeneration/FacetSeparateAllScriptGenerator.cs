using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Separating all pieces needs no selection or options, so the script is a single fixed call.
    /// </summary>
    public class FacetSeparateAllScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshDetachAllPiecesCommandInitializer>
    {
        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshDetachAllPiecesCommandInitializer initializer)
        {
            // No trailing newline, unlike the other generators, which end each line with
            // AppendLine.
            return "result = FacetSeparate.All()";
        }
    }
}
