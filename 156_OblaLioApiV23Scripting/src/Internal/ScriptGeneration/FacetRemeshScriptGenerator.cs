/*
 * Records a facet remesh. GeneratePreScript stores a selection assignment for the initializer's
 * prime selection points, and GenerateScript writes an optional FacetRemeshOptions block followed
 * by the FacetRemesh.Create call. Options are written only when recording is verbose or a value
 * differs from its default, so a default remesh records a single Create call with no options
 * argument. MaxError is written as the Deviation option.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetRemeshScriptGenerator : ScriptGenerator<MeshRemeshCommandInitializer>
    {
        private string _selectString;

        public override void GeneratePreScript(MeshRemeshCommandInitializer initializer)
        {
            _selectString =
                string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.PrimeSelectionPoints.Cast<ISelectionPoint>().ToList()));
        }

        public override string GenerateScript(MeshRemeshCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // bUseOptions is the OR of every condition that guards the option lines below, so
            // whenever any option property is assigned the options object has already been
            // created; a CurvatureDependent of false counts as the default.
            bool bUseOptions = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualAngles(initializer.AngleTolerance, FacetRemeshOptions.DefaultAngleTolerance) ||
                !Accuracy.EqualLengths(initializer.MaxEdgeLength, FacetRemeshOptions.DefaultMaxEdgeLength) ||
                !Accuracy.EqualLengths(initializer.MaxError, FacetRemeshOptions.DefaultDeviation) ||
                initializer.CurvatureDependent;
            if (bUseOptions)
                sb.AppendLine("options = FacetRemeshOptions()");
            // Each property line has its own test; for example, with only MaxEdgeLength changed
            // the script gets the constructor, the MaxEdgeLength line and Create(selection,
            // options).
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.MaxEdgeLength, FacetRemeshOptions.DefaultMaxEdgeLength))
                sb.AppendLine(string.Format("options.MaxEdgeLength = {0}", ScriptingHelper.GenerateCodeForLength(initializer.MaxEdgeLength)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualAngles(initializer.AngleTolerance, FacetRemeshOptions.DefaultAngleTolerance))
                sb.AppendLine(string.Format("options.AngleTolerance = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.AngleTolerance)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.MaxError, FacetRemeshOptions.DefaultDeviation))
                sb.AppendLine(string.Format("options.Deviation = {0}", ScriptingHelper.GenerateCodeForLength(initializer.MaxError)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.CurvatureDependent)
                sb.AppendLine(string.Format("options.CurvatureDependent = {0}", ScriptingHelper.GenerateCodeForBoolean(initializer.CurvatureDependent)));
            // GeneratePreScript always sets this through string.Format, so it is null only when
            // GeneratePreScript was not called on this instance, and then Create is written
            // without a selection.
            if (_selectString != null)
            {
                sb.AppendLine(_selectString);
                sb.AppendLine(string.Format("result = FacetRemesh.Create(selection{0})", bUseOptions ? ", options" : string.Empty));
            }
            else
            {
                sb.AppendLine(string.Format("result = FacetRemesh.Create({0})",
                    bUseOptions ? "options" : string.Empty));
            }
            return sb.ToString();
        }
    }
}
