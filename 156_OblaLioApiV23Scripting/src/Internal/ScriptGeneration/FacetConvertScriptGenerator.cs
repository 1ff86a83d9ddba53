/*
 * Records a facet conversion as script and writes a FacetConvertOptions block only when one is
 * needed. GeneratePreScript stores the selection line. GenerateScript then builds the option
 * lines, then that selection, then the FacetConvert.Create call, which gets the options argument
 * only when an options block was written. Each option line appears when verbose recording is on or
 * when its value differs from the default, so the first condition is the union of the later ones.
 */
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FacetConvertScriptGenerator : ScriptGenerator<MeshConvertCommandInitializer>
    {
        /// <summary>
        /// Holds the complete selection assignment line, which GenerateScript reuses verbatim.
        /// </summary>
        private string _selectString;
        public override void GeneratePreScript(MeshConvertCommandInitializer initializer)
        {
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Points.ToList<ISelectionPoint>(), null, false, false));
        }

        public override string GenerateScript(MeshConvertCommandInitializer initializer)
        {
            var command = new StringBuilder();
            // True when at least one option line below will be written. It decides both the
            // options constructor line and the trailing options argument, so any new option must
            // be added here as well as below.
            var verbose = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord
                          || !Accuracy.EqualLengths(initializer.Deviation, FacetConvertOptions.DefaultDeviation)
                          || !Accuracy.EqualAngles(initializer.Angle, FacetConvertOptions.DefaultAngle)
                           || initializer.KeepOriginal
                           || initializer.AspectRatio >= 0
                            || initializer.MaxEdgeLength >= 0;
            if (verbose)
                command.AppendLine("options = FacetConvertOptions()");
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualLengths(initializer.Deviation, FacetConvertOptions.DefaultDeviation))
                command.AppendLine(string.Format("options.Deviation = {0}", ScriptingHelper.GenerateCodeForLength(initializer.Deviation)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord ||
                !Accuracy.EqualAngles(initializer.Angle, FacetConvertOptions.DefaultAngle))
                command.AppendLine(string.Format("options.Angle = {0}", ScriptingHelper.GenerateCodeForAngle(initializer.Angle)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepOriginal)
                command.AppendLine(string.Format("options.KeepOriginal = {0}", ScriptingHelper.GenerateCodeForBoolean(initializer.KeepOriginal)));
            // A negative aspect ratio is treated as unset and is written as None, which only
            // happens in verbose mode; for example, -1 with verbose off writes nothing, while 2.5
            // writes its value.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.AspectRatio >= 0)
                command.AppendLine(string.Format("options.AspectRatio = {0}", initializer.AspectRatio >= 0 ? ScriptingHelper.GenerateCodeForDouble(initializer.AspectRatio) : "None"));
            // Max edge length follows the same rule: a negative value is written as None under
            // verbose recording and omitted otherwise.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.MaxEdgeLength >= 0)
                command.AppendLine(string.Format("options.MaxEdgeLength = {0}",
                    initializer.MaxEdgeLength >= 0
                        ? ScriptingHelper.GenerateCodeForLength(initializer.MaxEdgeLength)
                        : "None"));
            command.AppendLine(_selectString);
            command.AppendLine(string.Format("result = FacetConvert.Create(selection{0})", verbose ? ", options":string.Empty));
            return command.ToString();
        }
    }
}
