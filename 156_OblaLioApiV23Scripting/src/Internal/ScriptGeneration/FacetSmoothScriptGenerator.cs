using System.Linq;
using System.Text;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a mesh smooth, writing SmoothType and AngleTolerance only when verbose or not at
    /// their defaults.
    /// </summary>
    public class FacetSmoothScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshSmoothCommandInitializer>
    {
        /// <summary>
        /// May stay null if GeneratePreScript was not run, and the script then smooths the default
        /// target.
        /// </summary>
        string _selectString;
        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshSmoothCommandInitializer initializer)
        {
            // Output the selection string
            _selectString = string.Format("selection = {0}",
                ScriptingHelper.GenerateSelection(initializer.PrimeSelectionPoints.Cast<ISelectionPoint>().ToList()));
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(MeshSmoothCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // Detail is treated as the default smooth type here.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                               initializer.SmoothType != MeshSmoothCommand.SmoothType.Detail ||
                               !Accuracy.EqualAngles(initializer.AngleTolerance, FacetSmoothOptions.DefaultAngleTolerance));

            if (useOptions)
            {
                sb.AppendLine("options = FacetSmoothOptions()");
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.SmoothType != MeshSmoothCommand.SmoothType.Detail)
            {
                // Converts the internal smooth type to the scripting enum before formatting.
                sb.AppendLine(string.Format("options.SmoothType = {0}",
                    ScriptingHelper.GenerateCodeForParameter(SmoothTypeHelper.GetExternal(initializer.SmoothType))));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualAngles(initializer.AngleTolerance, FacetSmoothOptions.DefaultAngleTolerance))
            {
                sb.AppendLine(string.Format("options.AngleTolerance = {0}",
                    ScriptingHelper.GenerateCodeForAngle(initializer.AngleTolerance)));
            }

            // Null means no selection was recorded, so Create is called with only the options, or
            // with no arguments.
            if (_selectString != null)
            {
                sb.AppendLine(_selectString);
                sb.AppendLine(string.Format("result = FacetSmooth.Create(selection{0})", useOptions ? ", options" : string.Empty));
            }
            else
            {
                // simplify the target when no selection specified
                sb.AppendLine(string.Format("result = FacetSmooth.Create({0})", useOptions ? "options" : string.Empty));
            }

            return sb.ToString();
        }
    }
}
