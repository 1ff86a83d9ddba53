using System.Linq;
using System.Text;

using OblaLio.Commands;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a mesh merge as a script that builds an optional options object, assigns the
    /// selection, then calls FacetMerge.Create.
    /// </summary>
    public class FacetMergeScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshMergeCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript before GenerateScript reads it.
        /// </summary>
        string _selectString;
        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshMergeCommandInitializer initializer)
        {
            // Output the selection string
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Points.ToList()));
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshMergeCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // Options are written only in verbose recording or when KeepTargetBody is true, false
            // being the default.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                               initializer.KeepTargetBody);

            if (useOptions)
            {
                sb.AppendLine("options = FacetMergeOptions()");
                sb.AppendLine(string.Format("options.KeepOriginal = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.KeepTargetBody)));
            }

            sb.AppendLine(_selectString);
            // Passes options only when the lines above created the object.
            sb.AppendLine(string.Format("result = FacetMerge.Create(selection{0})", useOptions ? ", options" : string.Empty));

            return sb.ToString();
        }
    }
}
