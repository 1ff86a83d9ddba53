/*
 * Records a facet conversion as a script. GeneratePreScript stores the selection line, and
 * GenerateScript then writes an optional FacetConvertOptions block, the selection and the
 * FacetConvert.Create call. Verbose recording writes every option. Otherwise only options that
 * differ from their defaults are written, and the options object is created and passed only when
 * at least one of them does.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetConvertScriptGenerator : ScriptGenerator<MeshConvertCommandInitializer>
    {
        /// <summary>
        /// Set by GeneratePreScript without a trailing newline; the AppendLine call in
        /// GenerateScript supplies it.
        /// </summary>
        private string _selectString;
        public override void GeneratePreScript(MeshConvertCommandInitializer initializer)
        {
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Points.ToList<ISelectionPoint>(),  forFacetFixes:false));
        }

        public override string GenerateScript(MeshConvertCommandInitializer initializer)
        {
            var sb = new StringBuilder();
            // True when any option will be written below. For example, non-verbose with default
            // deviation and angle, KeepOriginal false, AspectRatio -1 and MaxEdgeLength 2.0 gives
            // true, because only the edge length term holds.
            var specialOptions =
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.Deviation, FacetConvertOptions.DefaultDeviation) ||
                !Accuracy.EqualAngles(initializer.Angle, FacetConvertOptions.DefaultAngle) ||
                initializer.KeepOriginal ||
                initializer.AspectRatio >= 0.0 ||
                initializer.MaxEdgeLength >= 0.0;
            if (specialOptions)
            {
                sb.AppendLine("options = FacetConvertOptions()");
            }
            // Each option line below has a condition that is one term of specialOptions, so an
            // options property is never set before options has been created.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.Deviation, FacetConvertOptions.DefaultDeviation))
            {
                sb.AppendLine(string.Format("options.Deviation = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Deviation)));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualAngles(initializer.Angle, FacetConvertOptions.DefaultAngle))
            {
                sb.AppendLine(string.Format("options.Angle = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.Angle)));
            }
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepOriginal)
            {
                sb.AppendLine(string.Format("options.KeepOriginal = {0}",
                    ScriptingHelper.GenerateCodeForBoolean(initializer.KeepOriginal)));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.AspectRatio >= 0.0)
            {
                // A negative ratio means no value; it reaches this line only in verbose recording
                // and is then written as None.
                sb.AppendLine(string.Format("options.AspectRatio = {0}",
                    initializer.AspectRatio >= 0.0
                        ? ScriptingHelper.GenerateCodeForDouble(initializer.AspectRatio)
                        : "None"));
            }

            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                initializer.MaxEdgeLength >= 0.0)
            {
                // Same rule as AspectRatio: a negative length is written as None and appears only
                // in verbose recording.
                sb.AppendLine(string.Format("options.MaxEdgeLength = {0}",
                    initializer.MaxEdgeLength >= 0.0
                        ? ScriptingHelper.GenerateCodeForLength(initializer.MaxEdgeLength)
                        : "None"));
            }

            sb.AppendLine(_selectString);
            // The options argument is added only when the block above created options, so with all
            // defaults the call is just FacetConvert.Create(selection).
            sb.AppendLine(string.Format("result = FacetConvert.Create(selection{0})",
                specialOptions ? ", options" : string.Empty));
            return sb.ToString();
        }
    }
}
