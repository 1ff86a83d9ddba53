/*
 * Emits a two-line script in which the initializer's single evaluation becomes the selection
 * variable. ApplicationHelper.ExpandAll is then called with that variable, and its return is
 * stored in result.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Api.V23;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class ExpandAllScriptGenerator : ScriptGenerator<ExpandAllCommandInitializer>
  {
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(ExpandAllCommandInitializer initializer)
    {
      var stringBuilder = new StringBuilder();

      var selectionScript = ScriptingHelper.GenerateSelection(new List<IEvaluation> { initializer.Eval });
      stringBuilder.AppendLine(string.Format("selection = {0}", selectionScript));
      // string.Format has no placeholders here, so the literal is appended unchanged.
      stringBuilder.AppendLine(string.Format("result = ApplicationHelper.ExpandAll(selection)"));

      return stringBuilder.ToString();
    }
  }
}
