/*
 * Records the deletion of selected structure items: the pre-script stores a selection assignment
 * and the script step emits it with a Delete call.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class DeleteScriptGenerator : ScriptGenerator<DeleteSelectedStructureItemsCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(DeleteSelectedStructureItemsCommandInitializer initializer)
        {
            // Cleared first, so an empty evaluation list, or one whose selection formats to an
            // empty string, leaves nothing stored and GenerateScript returns null instead of text
            // from an earlier command.
            _selectionString = null;

            var evals = initializer.SelectedEvals();

            if (evals.Count == 0)
                return;

            var sel = ScriptingHelper.GenerateSelection(evals);

            if (sel == string.Empty)
                return;

            _selectionString = string.Format("selection = {0}", sel);
        }

        public override string GenerateScript(DeleteSelectedStructureItemsCommandInitializer initializer)
        {
            if (string.IsNullOrEmpty(_selectionString))
                return null;

            var builder = new StringBuilder();
            builder.AppendLine(_selectionString);
            // This call is written as a bare statement, not assigned to result as in the
            // delete-items generator.
            builder.AppendLine(string.Format("Delete.Execute(selection)"));

            return builder.ToString();
        }
    }
}
