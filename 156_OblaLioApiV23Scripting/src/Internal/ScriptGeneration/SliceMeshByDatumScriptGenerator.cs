using System.Linq;
using System.Text;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UserInterface;

using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Records a split by datum. The datum goes into the options, so the options object is always
    /// created.
    /// </summary>
    public class SliceMeshByDatumScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<SliceMeshByDatumCommandInitializer>
    {
        private string _selectString;
        /// <summary>
        /// Holds only the selection expression, without an assignment, because it is used inline as
        /// the SplitDatum value.
        /// </summary>
        private string _datumString;

        /// <summary>
        /// Generates code to run before selection is made.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        public override void GeneratePreScript(SliceMeshByDatumCommandInitializer initializer)
        {
            // Output the selection string
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Evals.ToList()));
            _datumString = string.Format("{0}", ScriptingHelper.GenerateSelection(initializer.Datum.List()));
        }

        /// <summary>
        /// Generates a string of code that can be saved to a file or put into the Script Editor, 
        /// defining what should occur when a command is executed.
        /// </summary>
        /// <param name="initializer">Initializer with user inputs</param>
        /// <returns>A code snippet that represents code needed to perform a OblaLio command with particular input</returns>
        public override string GenerateScript(SliceMeshByDatumCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // Written unconditionally, which is why the later call always passes options.
            sb.AppendLine("options = FacetSplitOptions()");
            sb.AppendLine(string.Format("options.SplitDatum = {0}", _datumString));

            // Cap and CapWithInteriorPoints default to false and are written only when true or in
            // verbose recording.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.Cap)
            {
                sb.AppendLine(string.Format("options.Cap = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.Cap)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.CapWithInteriorPoints)
            {
                sb.AppendLine(string.Format("options.CapWithInteriorPoints = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.CapWithInteriorPoints)));
            }

            sb.AppendLine(_selectString);
            sb.AppendLine("result = FacetSplit.Create(selection, options)");

            return sb.ToString();
        }
    }
}
