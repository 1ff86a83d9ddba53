using System.Linq;
using System.Text;

using OblaLio.Commands;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a mesh subtract, writing KeepOriginal and KeepCutter only when verbose or when true.
    /// </summary>
    public class FacetSubtractScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshSubtractCommandInitializer>
    {
        /// <summary>
        /// Filled by GeneratePreScript before GenerateScript reads it.
        /// </summary>
        string _selectString;
        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshSubtractCommandInitializer initializer)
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
        public override string GenerateScript(MeshSubtractCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // Either flag being true is enough to create the options object. Each flag is then
            // written on its own condition.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                               initializer.KeepTargetBody ||
                               initializer.KeepCutter);

            if (useOptions)
            {
                sb.AppendLine("options = FacetSubtractOptions()");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.KeepTargetBody)
            {
                // The script's KeepOriginal corresponds to the initializer's KeepTargetBody.
                sb.AppendLine(string.Format("options.KeepOriginal = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.KeepTargetBody)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
               initializer.KeepCutter)
            {
                sb.AppendLine(string.Format("options.KeepCutter = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.KeepCutter)));
            }

            sb.AppendLine(_selectString);
            sb.AppendLine(string.Format("result = FacetSubtract.Create(selection{0})", useOptions ? ", options" : string.Empty));

            return sb.ToString();
        }
    }
}
