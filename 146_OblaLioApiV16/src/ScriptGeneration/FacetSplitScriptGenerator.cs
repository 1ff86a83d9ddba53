/*
 * Records a facet split as script text. GeneratePreScript stores a selection assignment for the
 * evaluated items, and GenerateScript writes an optional FacetSplitOptions block followed by the
 * FacetSplit.Create call that uses it.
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
    public class FacetSplitScriptGenerator : ScriptGenerator<MeshSplitCommandInitializer>
    {
        private string _selectString;

        public override void GeneratePreScript(MeshSplitCommandInitializer initializer)
        {
            _selectString = string.Format("selection = {0}", ScriptingHelper.GenerateSelection(initializer.Evals.ToList()));
        }

        public override string GenerateScript(MeshSplitCommandInitializer initializer)
        {
            StringBuilder sb = new StringBuilder();

            // The options object appears only in verbose mode or when Cap is set, and its single
            // line writes the Cap value to options.KeepOriginal.
            bool createOptionsObject = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || initializer.Cap;

            if (createOptionsObject)
            {
                sb.AppendLine("options = FacetSplitOptions()");
                sb.AppendLine(string.Format("options.KeepOriginal = {0}", ScriptingHelper.GenerateCodeForBoolean(initializer.Cap)));
            }

            // Relies on GeneratePreScript having set _selectString for this initializer.
            sb.AppendLine(_selectString);
            sb.AppendLine(string.Format("result = FacetSplit.Create(selection{0})", createOptionsObject ? ", options" : string.Empty));

            return sb.ToString();
        }
    }
}
