/*
 * Records a delete of evaluations: the pre-script turns the initializer's evaluations into a
 * selection assignment and stores it, and the script step emits that assignment followed by the
 * Delete call.
 */
using System;
using OblaLio.Api.Scripting;
using System.Text;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class DeleteItemsGenerator : ScriptGenerator<DeleteItemsScripter>
    {
        private string _selString;

        public override void GeneratePreScript(DeleteItemsScripter initializer)
        {
            // Cleared at the start of each pre-script, so a selection that formats to an empty
            // string leaves it null and GenerateScript then returns null, recording nothing.
            _selString = null;


            var sel = ScriptingHelper.GenerateSelection(initializer.Evals);
            if (sel == string.Empty)
                return;

            _selString = string.Format("selection = {0}", sel);
        }

        public override string GenerateScript(DeleteItemsScripter initializer)
        {
            if (String.IsNullOrEmpty(_selString))
                return null;

            var builder = new StringBuilder();
            // AppendLine supplies the line breaks, which is why the stored assignment carries no
            // newline of its own.
            builder.AppendLine(_selString);
            builder.AppendLine(string.Format("result = Delete.Execute(selection)"));

            return builder.ToString();
        }
    }
}
