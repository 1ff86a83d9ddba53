/*
 * Emits a two-line script that turns the initializer's one evaluation into a selection and calls
 * ApplicationHelper.Collapse on it. The selection line comes first because the call refers to that
 * variable.
 */
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Api.V23;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class CollapseScriptGenerator : ScriptGenerator<CollapseCommandInitializer>
  {
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(CollapseCommandInitializer initializer)
    {
      var stringBuilder = new StringBuilder();

      // A one-item list adapts the single evaluation to GenerateSelection's list parameter.
      var selectionScript = ScriptingHelper.GenerateSelection(new List<IEvaluation> { initializer.Eval });
      stringBuilder.AppendLine( string.Format( "selection = {0}", selectionScript));
      stringBuilder.AppendLine( string.Format( "result = ApplicationHelper.Collapse(selection)"));

      return stringBuilder.ToString();
    }
  }
}
