/*
 * Records slicing facets by a datum as script text for FacetSplit.Create. GeneratePreScript stores
 * both the selection assignment and the datum selection expression. GenerateScript always creates
 * FacetSplitOptions and sets the datum on it, then adds the cap flags and the call.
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
    [ScriptCommandClass(GeometryCommandProvider.FacetCategoryName, GeometryCommandGroups.FacetSplit)]
    public class SliceMeshByDatumScriptGenerator : ScriptGenerator<SliceMeshByDatumCommandInitializer>
    {
        private string _selectString;
        private string _datumString;

        public override void GeneratePreScript(SliceMeshByDatumCommandInitializer initializer)
        {
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Evals.ToList()));
            // Kept as a bare expression, without a variable name, because it is assigned straight
            // to options.SplitDatum.
            _datumString = string.Format("{0}",ScriptingHelper.GenerateSelection(OblaLio.Collections.ListHelper.List<OblaLio.ISelectionPoint>(initializer.Datum)));
        }

        public override string GenerateScript(SliceMeshByDatumCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();
            
            sb.AppendLine("options = FacetSplitOptions()");
            sb.AppendLine(string.Format("options.SplitDatum = {0}", _datumString));
            // Cap and CapWithInteriorPoints are written independently, each only when verbose
            // recording is on or that flag is true.
            if(Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Cap)
                sb.AppendLine(string.Format("options.Cap = {0}", ScriptingHelper.GenerateCodeForBoolean(initializer.Cap)));
            if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.CapWithInteriorPoints)
                sb.AppendLine(string.Format("options.CapWithInteriorPoints = {0}", ScriptingHelper.GenerateCodeForBoolean(initializer.CapWithInteriorPoints)));

            sb.AppendLine(_selectString);
            // The options are passed unconditionally because the block above is always written.
            sb.AppendLine("result = FacetSplit.Create(selection, options)");

            return sb.ToString();
        }
    }
}
