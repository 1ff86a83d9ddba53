using System.Text;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records detaching several pieces, with the same script shape as the single-piece generator.
    /// </summary>
    public class FacetSeparatePiecesScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshDetachPiecesCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript before GenerateScript reads it.
        /// </summary>
        string _selectString;
        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshDetachPiecesCommandInitializer initializer)
        {
            // Output the selection string
            _selectString = string.Format("selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.Mesh.List()));
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshDetachPiecesCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // Manifold defaults to true, so only false, or verbose recording, writes options.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                               !initializer.Manifold);

            if (useOptions)
            {
                sb.AppendLine("options = FacetSeparateOptions()");
                sb.AppendLine(string.Format("options.Manifold = {0}",
                    ScriptingHelper.GenerateCodeForParameter(initializer.Manifold)));
            }

            sb.AppendLine(_selectString);
            // Passes options only when they were written above.
            sb.AppendLine(string.Format("result = FacetSeparate.Create(selection{0})", useOptions ? ", options" : string.Empty));

            return sb.ToString();
        }
    }
}
