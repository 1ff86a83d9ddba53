/*
 * Records a fill-style change as a two-line script. The first line is a selection built from the
 * initializer's points. The second is a ColorHelper.SetFillStyle call whose style argument is None
 * when no style is set.
 */
using System;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Helpers;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  public class SetStyleScriptGenerator : ScriptGenerator<SetStyleCommandInitializer>
  {
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(SetStyleCommandInitializer initializer)
    {
      var selectionSet = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), null, false);
      var stringBuilder = new StringBuilder();

      stringBuilder.AppendLine(string.Format( "selection = {0}", selectionSet));
      // The internal style is converted by FillStyleHelper.GetExternal before formatting. The
      // ApplyTo argument is left out entirely when it equals FillStyle.All and is appended after a
      // comma otherwise.
      stringBuilder.AppendLine(string.Format( "ColorHelper.SetFillStyle(selection, {0}{1})", (initializer.Style.HasValue?ScriptingHelper.GenerateCodeForParameter(Helpers.FillStyleHelper.GetExternal(initializer.Style.Value)):"None"), (initializer.ApplyTo == FillStyle.All ? String.Empty : ", " + ScriptingHelper.GenerateCodeForParameter(initializer.ApplyTo))));

      return stringBuilder.ToString();
    }

  }
}
