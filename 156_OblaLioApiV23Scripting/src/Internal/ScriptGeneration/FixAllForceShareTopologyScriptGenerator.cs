/*
 * Records a force-share topology repair as a script. GeneratePreScript must run before
 * GenerateScript: it turns each excluded area into selection text and keeps the list in a field
 * that GenerateScript reads, so the instance carries state between the two calls. GenerateScript
 * writes an optional options block, then writes one of two forms: a construct, find, exclude and
 * fix sequence when areas were excluded, or a single FindAndFix call when none were.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class FixAllForceShareTopologyScriptGenerator : ScriptGenerator<FixAllForceShareTopologyCommandInitializer>
  {
    /// <summary>
    /// Selection strings for the excluded problem areas; this is null until GeneratePreScript runs
    /// and is rebuilt on each call.
    /// </summary>
    List<string> _excludedAreas;
    public override void GeneratePreScript(FixAllForceShareTopologyCommandInitializer initializer)
    {
      _excludedAreas = new List<string>();
      foreach (var input in initializer.ExcludedAreas)
      {
         // Each area's items are cast to ISelectionPoint, so GenerateSelection yields one
         // selection expression per area.
         _excludedAreas.Add(ScriptingHelper.GenerateSelection(input.Cast<ISelectionPoint>().ToList()));
      }
    }
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(FixAllForceShareTopologyCommandInitializer initializer)
    {
      var stringBuilder = new StringBuilder();
      //options
      var options = GetOptions(initializer.Tolerance);
      if (!string.IsNullOrEmpty(options))
      {
        stringBuilder.AppendLine(options.Trim());
      }

      var commandInfoObject = initializer.CommandInfo;
      // With no command info, both arguments are empty. Otherwise the name is used bare when it is
      // the only argument, and comma-prefixed when it follows options.
      var commandInfoArgument = commandInfoObject == null ? string.Empty : commandInfoObject.Name;
      var commdInfoArgumentWithComma = commandInfoObject == null ? string.Empty : ", " + commandInfoArgument;

      if (_excludedAreas.Any())
      {
        // The constructor gets the options variable only when an options block was emitted above,
        // so the script never names an undefined variable.
        stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "command = ForceShare({0})", string.IsNullOrEmpty(options) ? string.Empty : "options"));
        stringBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (var selection in _excludedAreas)
        {
          stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "command.ExcludeProblemArea({0})", selection));
        }
        stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = command.Fix({0})", commandInfoArgument));
      }
      else
      {
        // Example: with default tolerance, no verbose recording and a command info named X, this
        // gives result = ForceShare.FindAndFix(X). A non-default tolerance gives result =
        // ForceShare.FindAndFix(options, X).
        stringBuilder.AppendLine(string.IsNullOrEmpty(options) ? string.Format(CultureInfo.InvariantCulture, "result = ForceShare.FindAndFix({0})", commandInfoArgument) : string.Format(CultureInfo.InvariantCulture, "result = ForceShare.FindAndFix(options{0})", commdInfoArgumentWithComma));
      }

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Returns the options for force share along with their initializer values
    /// </summary>
    /// <param name="tolerance">The tolerance.</param>
    /// <returns></returns>
    internal static string GetOptions(double tolerance)
    {
      var stringBuilder = new StringBuilder();
      //If the value is the default, do not generate the options code
      if(!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord && Accuracy.EqualDoubles(tolerance, ForceShareOptions.DeaultTolerance))
      {
        return string.Empty;
      }

      stringBuilder.AppendLine("options = ForceShareOptions()");
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(tolerance, ForceShareOptions.DeaultTolerance))
      {
        stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "options.Tolerance = {0}", ScriptingHelper.GenerateCodeForLength(tolerance)));
      }
      return stringBuilder.ToString().Trim();
    }
  }
}
