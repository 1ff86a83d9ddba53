/*
 * Records a standard-hole search as a script. It first writes an options constructor built from
 * the initializer's match flags, series and tolerance, then a selection of the nominal bodies,
 * then a StandardHoles.Find call using both. The selection is written by id or by ray, depending
 * on the recording session's selection mode as read from the global Session when the script is
 * generated.
 */
using System;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class FindStandardHolesScriptGenerator : ScriptGenerator<FindStandardHolesCommandInitializer>
  {
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(FindStandardHolesCommandInitializer initializer)
    {
      var stringBuilder = new StringBuilder();

      string toleranceScript = ScriptingHelper.GenerateCodeForParameter(initializer.tolerance, ScriptValueType.Length);
      // The series is wrapped in double quotes to form a string literal, and the bool flags format
      // through ToString as True or False; only the tolerance goes through the length formatter.
      stringBuilder.AppendLine( String.Format( "options = FindStandardHoleOptions({0}, \"{1}\", {2}, {3}, {4}, {5}, {6})", initializer.matchStandardSeries, initializer.series, toleranceScript, initializer.matchThroughHole, initializer.matchBlindHole, initializer.matchCounterbore, initializer.matchCountersink));

      // Any mode other than ById takes the ray branch, not just ByRay itself.
      if ( Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode == ScriptSelectionMode.ById)
      {

        string nomSelection = ScriptingHelper.GenerateSelection(initializer.nomBodies, ScriptSelectionMode.ById);
        
        stringBuilder.AppendLine( String.Format( "selection = {0}", nomSelection));
        stringBuilder.AppendLine( String.Format( "identifiedHoles = StandardHoles.Find(selection, options)"));

      }
      else
      {
        string surfaceSelection = ScriptingHelper.GenerateSelection(initializer.nomBodies, ScriptSelectionMode.ByRay);

        stringBuilder.AppendLine( String.Format( "selection = {0}", surfaceSelection));
        stringBuilder.AppendLine( String.Format( "identifiedHoles = StandardHoles.Find(selection, options)"));
      }
      
      return stringBuilder.ToString();
    }
  }
}
