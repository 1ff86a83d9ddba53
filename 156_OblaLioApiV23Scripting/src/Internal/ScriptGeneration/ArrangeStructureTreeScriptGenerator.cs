/*
 * Builds a three-line script that turns the initializer's single evaluation into a selection,
 * picks a sort direction and calls ApplicationHelper.SortStructureTree. The lines are returned as
 * one newline-separated string.
 */
using System.Collections.Generic;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class ArrangeStructureTreeScriptGenerator : ScriptGenerator<ArrangeStructureTreeCommandInitializer>
  {
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(ArrangeStructureTreeCommandInitializer initializer)
    {
      var stringBuilder = new StringBuilder();
       
      // The single evaluation is wrapped in a one-item list because GenerateSelection takes a
      // list.
      stringBuilder.AppendLine( string.Format( "selection = {0}", ScriptingHelper.GenerateSelection(new List<IEvaluation> { initializer.Eval })));
      // Only Ascending maps to SortAscending; any other ArrangeType value records SortDescending.
      if (initializer.ArrangeType == ArrangeStructureTreeType.Ascending)
      {
        stringBuilder.AppendLine( "type = ArrangeStructureTreeType.SortAscending");
      }
      else
      {
        stringBuilder.AppendLine( "type = ArrangeStructureTreeType.SortDescending");
      }
      stringBuilder.AppendLine( "result = ApplicationHelper.SortStructureTree(selection, type)");

      return stringBuilder.ToString();
    }
  }
}
