using System.Linq;
using System.Text;

using OblaLio.Commands;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a mesh intersect as a script that builds an optional options object, assigns the
    /// selection, then calls FacetIntersect.Create.
    /// </summary>
    public class FacetIntersectScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<MeshIntersectCommandInitializer>
    {
        /// <summary>
        /// Set by GeneratePreScript and read by GenerateScript, so the pre-script step must run
        /// first for each command.
        /// </summary>
        string _selectString;
        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(MeshIntersectCommandInitializer initializer)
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
        public override string GenerateScript(MeshIntersectCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // Options are written only in verbose recording or when KeepTargetBody differs from
            // its default of false.
            bool useOptions = (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                               initializer.KeepTargetBody);

            if (useOptions)
            {
                sb.AppendLine("options = FacetIntersectOptions()");
                sb.AppendLine(string.Format("options.KeepOriginal = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.KeepTargetBody)));
            }

            sb.AppendLine(_selectString);
            // The ", options" argument is appended only when the options object was built above,
            // so the script never names an undefined variable.
            sb.AppendLine(string.Format("result = FacetIntersect.Create(selection{0})", useOptions ? ", options" : string.Empty));

            return sb.ToString();
        }
    }
}
