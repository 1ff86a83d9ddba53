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
    /// Records a mesh reduce, writing each option only when verbose or when it differs from its
    /// default.
    /// </summary>
    public class FacetReduceScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshReduceCommandInitializer>
    {
        /// <summary>
        /// May stay null if GeneratePreScript was not run; GenerateScript then records a call
        /// without a selection.
        /// </summary>
        string _selectString;
        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshReduceCommandInitializer initializer)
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
        public override string GenerateScript(MeshReduceCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // The initializer holds the fraction of faces kept, while the script takes the
            // fraction removed. For example, keeping 0.3 records TriangleReduction = 0.7.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                               !Accuracy.EqualAngles(1 - initializer.FacePercentage, FacetReduceOptions.DefaultTriangleReduction) ||
                               !Accuracy.EqualAngles(initializer.MaxError, FacetReduceOptions.DefaultMaxError));

            if (useOptions)
            {
                sb.AppendLine("options = FacetReduceOptions()");
            }

            // Repeats the test from useOptions, so this line is written only when the options
            // object exists.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualAngles(1 - initializer.FacePercentage, FacetReduceOptions.DefaultTriangleReduction))
            {
                sb.AppendLine(string.Format("options.TriangleReduction = {0}",
                    ScriptingHelper.GenerateCodeForParameter(1 - initializer.FacePercentage)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualAngles(initializer.MaxError, FacetReduceOptions.DefaultMaxError))
            {
                sb.AppendLine(string.Format("options.MaxError = {0}",
                    ScriptingHelper.GenerateCodeForParameter(initializer.MaxError)));
            }

            // A null selection string means no selection was made, so the call reduces the default
            // target.
            if (_selectString != null)
            {
                sb.AppendLine(_selectString);
                sb.AppendLine(string.Format("result = FacetReduce.Create(selection{0})", useOptions ? ", options" : string.Empty));
            }
            else
            {
                // simplify the target when no selection specified
                sb.AppendLine(string.Format("result = FacetReduce.Create({0})", useOptions ? "options" : string.Empty));
            }

            return sb.ToString();
        }
    }
}
