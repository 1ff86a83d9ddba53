/*
 * Records a delete of the structure items that the initializer reports as selected.
 * GeneratePreScript converts them to a selection expression kept in a field, and GenerateScript
 * emits that assignment plus a Delete.Execute call, or null when nothing was selected.
 */
using System;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class DeleteScriptGenerator : ScriptGenerator<DeleteSelectedStructureItemsCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(DeleteSelectedStructureItemsCommandInitializer initializer)
        {
            // Reset so that a call with no selection cannot reuse the previous command's text.
            _selectionString = null;

            var evals = initializer.SelectedEvals();

            // No selected evals means no script, and GenerateScript then returns null.
            if (evals.Count == 0)
                return;

            string selectionString = ScriptingHelper.GenerateSelection(evals);
            if (selectionString == string.Empty)
                return;

            // A selection string beginning with "#" is stored as it is and returned as the entire
            // script, without a selection variable or a Delete call.
            if (selectionString.StartsWith("#"))
            {
                _selectionString = selectionString;
                return;
            }

            _selectionString = string.Format("selection = {0}", selectionString);
        }

        public override string GenerateScript(DeleteSelectedStructureItemsCommandInitializer initializer)
        {
            if (string.IsNullOrEmpty(_selectionString))
                return null;

            if (_selectionString.StartsWith("#"))
                return _selectionString;

            var sb = new StringBuilder();
            sb.AppendLine(_selectionString);
            sb.AppendLine(string.Format("result = Delete.Execute(selection)"));

            return sb.ToString();
        }

    }
}
