/*
 * Records a delete of the initializer's Evals in two passes: GeneratePreScript turns them into a
 * selection expression kept in a field, and GenerateScript writes that selection followed by a
 * Delete.Execute call.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class DeleteItemsGenerator : ScriptGenerator<DeleteItemsScripter>
    {
        private string _selString;

        public override void GeneratePreScript(DeleteItemsScripter initializer)
        {
            // Cleared first, so an empty selection leaves nothing from an earlier command and
            // GenerateScript then returns null.
            _selString = null;
            var selectionString = ScriptingHelper.GenerateSelection(initializer.Evals);
            if (selectionString == string.Empty)
                return;

            // A selection string beginning with "#" is kept verbatim and later returned as the
            // whole script, with no selection assignment and no Delete call.
            if (selectionString.StartsWith("#"))
            {
                _selString = selectionString;
                return;
            }

            _selString = string.Format("selection = {0}", selectionString);
        }

        public override string GenerateScript(DeleteItemsScripter initializer)
        {
            if (string.IsNullOrEmpty(_selString))
                return null;

            if (_selString.StartsWith("#"))
                return _selString;

            var sb = new StringBuilder();
            sb.AppendLine(_selString);
            sb.AppendLine(string.Format("result = Delete.Execute(selection)"));

            return sb.ToString();
        }
    }
}
