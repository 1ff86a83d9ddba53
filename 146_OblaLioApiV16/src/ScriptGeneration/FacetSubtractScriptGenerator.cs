/*
 * Records a facet subtraction as script text for FacetSubtract.Create. GeneratePreScript turns the
 * initializer's points into a selection assignment. GenerateScript adds an options block only when
 * verbose recording is on or the target body or cutter is to be kept, then writes the selection
 * and the call.
 */
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.UserInterface;
using System.Linq;
using System.Text;

namespace OblaLio.Api.V16.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    [ScriptCommandClass(GeometryCommandProvider.FacetCategoryName, GeometryCommandGroups.FacetSubtract)]
    public class FacetSubtractScriptGenerator : ScriptGenerator<MeshSubtractCommandInitializer>
    {
        private string _selectString;


        public override void GeneratePreScript(MeshSubtractCommandInitializer initializer)
        {
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Points.ToList())); 
        }

        public override string GenerateScript(MeshSubtractCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            // Each condition here matches one of the option lines below, so any line that assigns
            // to options has the variable in place.
            bool createOptionsObject = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepTargetBody || initializer.KeepCutter;
            if (createOptionsObject)
            {
                sb.AppendLine("options = FacetSubtractOptions()");
            }
            // KeepTargetBody is written under the script name KeepOriginal.
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepTargetBody)
                sb.AppendLine(string.Format("options.KeepOriginal = {0}", ScriptingHelper.GenerateCodeForBoolean(initializer.KeepTargetBody)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.KeepCutter)
                sb.AppendLine(string.Format("options.KeepCutter = {0}", ScriptingHelper.GenerateCodeForBoolean(initializer.KeepCutter)));

            // The selection line follows the options so that it sits directly before the call;
            // GeneratePreScript must have run first.
            sb.AppendLine(_selectString);
            sb.AppendLine(string.Format("result = FacetSubtract.Create(selection{0})", createOptionsObject ? ", options" : string.Empty));

            return sb.ToString();
        }
    }
}
