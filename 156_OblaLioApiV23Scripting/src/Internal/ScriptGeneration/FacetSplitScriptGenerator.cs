using System.Linq;
using System.Text;

using OblaLio.Commands;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a mesh split, writing Cap only when verbose or when it is true.
    /// </summary>
    public class FacetSplitScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshSplitCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript before GenerateScript reads it.
        /// </summary>
        string _selectString;
        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshSplitCommandInitializer initializer)
        {
            // Output the selection string
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Evals.ToList()));
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshSplitCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // Cap defaults to false, so only true, or verbose recording, creates options.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                               initializer.Cap);

            if (useOptions)
            {
                sb.AppendLine("options = FacetSplitOptions()");
                sb.AppendLine(string.Format("options.Cap = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.Cap)));
            }

            sb.AppendLine(_selectString);
            // Passes options only when they were written above.
            sb.AppendLine(string.Format("result = FacetSplit.Create(selection{0})", useOptions ? ", options" : string.Empty));

            return sb.ToString();
        }
    }
}
