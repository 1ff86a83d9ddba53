/*
 * Records a facet smoothing operation as script text that calls FacetSmooth.Create.
 * GeneratePreScript stores a selection assignment for the prime selection points. GenerateScript
 * writes option lines for global smoothing (as Regularize), local smoothing and angle tolerance,
 * each only when verbose recording is on or the value differs from its default. It then calls
 * Create with whatever selection and options it has.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptCommandClass(GeometryCommandProvider.FacetCategoryName, GeometryCommandGroups.FacetSmooth)]
    public class FacetSmoothScriptGenerator : ScriptGenerator<MeshSmoothCommandInitializer>
    {
        /// <summary>
        /// Stays null until GeneratePreScript runs; GenerateScript checks it to decide whether the
        /// call gets a selection argument.
        /// </summary>
        private string _selectString;

        public override void GeneratePreScript(MeshSmoothCommandInitializer initializer)
        {
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.PrimeSelectionPoints.Cast<OblaLio.ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(MeshSmoothCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // The smooth type maps to two flags; a type that is neither Global nor Local leaves
            // both false, so neither line is written outside verbose mode.
            bool regularize = initializer.SmoothType == MeshSmoothCommand.SmoothType.Global;
            bool localSmooth = initializer.SmoothType == MeshSmoothCommand.SmoothType.Local;
            bool createOptionsObject = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord | regularize | localSmooth || !Accuracy.EqualAngles(initializer.AngleTolerance, FacetSmoothOptions.DefaultAngleTolerance);
            if (createOptionsObject)
                sb.AppendLine("options = FacetSmoothOptions()");

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord | regularize)
                sb.AppendLine(string.Format("options.Regularize = {0}", ScriptingHelper.GenerateCodeForParameter(regularize)));

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord | localSmooth)
                sb.AppendLine(string.Format("options.LocalSmoothing = {0}", ScriptingHelper.GenerateCodeForParameter(localSmooth)));

            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualAngles(initializer.AngleTolerance, FacetSmoothOptions.DefaultAngleTolerance))
                sb.AppendLine(string.Format("options.AngleTolerance = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.AngleTolerance)));

            if (_selectString != null)
            {
                sb.AppendLine(_selectString);
                sb.AppendLine(string.Format("result = FacetSmooth.Create(selection{0})", createOptionsObject? ", options": string.Empty));
            }
            else
            {
                // Without a stored selection, the call gets only the options, or no arguments at
                // all when no options object was made.
                sb.AppendLine(string.Format("result = FacetSmooth.Create({0})", createOptionsObject ? "options" : string.Empty));
            }

            return sb.ToString();
        }
    }
}
