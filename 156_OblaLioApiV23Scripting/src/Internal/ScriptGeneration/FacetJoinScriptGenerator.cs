using System.Text;

using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    /// <summary>
    /// Records a mesh stitch as FacetJoin.Create on the user's selection; this command takes no
    /// options.
    /// </summary>
    public class FacetJoinScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshStitchCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript before GenerateScript reads it.
        /// </summary>
        string _selectString;

        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshStitchCommandInitializer initializer)
        {
            // Output the selection string
            _selectString = string.Format("selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.Evals.ToList()));
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshStitchCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(_selectString);
            // No options object is written even in verbose recording, because this generator
            // records none.
            sb.AppendLine("result = FacetJoin.Create(selection)");

            return sb.ToString();
        }
    }
}
