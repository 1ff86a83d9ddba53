/*
 * Records a ShareTopologyNamedSelection repair as a script, in the same shape as the force-share
 * generator. GeneratePreScript must run first to fill the excluded-area field that GenerateScript
 * reads. GenerateScript then writes an optional options block followed by either a construct,
 * find, exclude and fix sequence or a single FindAndFix call. Whether the options block appears
 * depends on the tolerance and on the session's verbose-record flag.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  public class FixAllSharedContactNamedSelectionScriptGenerator : ScriptGenerator<FixAllSharedContactNamedSelectionCommandInitializer>
  {
    /// <summary>
    /// Selection text per excluded area; this is null until GeneratePreScript runs and is replaced
    /// on every call to it.
    /// </summary>
    List<string> _excludedAreas;
    public override void GeneratePreScript(FixAllSharedContactNamedSelectionCommandInitializer initializer)
    {
      _excludedAreas = new List<string>();
      foreach (var input in initializer.ExcludedAreas)
      {
         // Each area is cast to ISelectionPoint items so that the whole area becomes one selection
         // expression.
         _excludedAreas.Add(ScriptingHelper.GenerateSelection(input.Cast<ISelectionPoint>().ToList()));
      }
    }
    /// <summary>
    /// Generates the script.
    /// </summary>
    /// <param name="initializer">The initializer.</param>
    /// <returns></returns>
    public override string GenerateScript(FixAllSharedContactNamedSelectionCommandInitializer initializer)
    {
      var stringBuilder = new StringBuilder();
      //options
      var options = GetOptions(initializer.Tolerance);
      // GetOptions already trims, so this Trim leaves the block unchanged and AppendLine adds the
      // single line break.
      if (!string.IsNullOrEmpty(options))
      {
        stringBuilder.AppendLine(options.Trim());
      }

      ICommandInfo commandInfoObject = null;
      var commandInfoArgument = commandInfoObject == null ? string.Empty : commandInfoObject.Name;
      var commdInfoArgumentWithComma = commandInfoObject == null ? string.Empty : ", " + commandInfoArgument;

      if (_excludedAreas.Any())
      {
        // The constructor receives options only when the block above defined that variable.
        stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "command = ShareTopologyNamedSelection({0})", string.IsNullOrEmpty(options) ? string.Empty : "options"));
        stringBuilder.AppendLine("problemAreas = command.FindProblemAreas()");
        foreach (var selection in _excludedAreas)
        {
          // One exclusion line is written per stored area, in the order GeneratePreScript
          // collected them.
          stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "command.ExcludeProblemArea({0})", selection));
        }
        stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "result = command.Fix({0})", commandInfoArgument));
      }
      else
      {
        // Example: with default tolerance and verbose recording off, this emits result =
        // ShareTopologyNamedSelection.FindAndFix(). A non-default tolerance instead emits the
        // options block followed by result = ShareTopologyNamedSelection.FindAndFix(options).
        stringBuilder.AppendLine(string.IsNullOrEmpty(options) ? string.Format(CultureInfo.InvariantCulture, "result = ShareTopologyNamedSelection.FindAndFix({0})", commandInfoArgument) : string.Format(CultureInfo.InvariantCulture, "result = ShareTopologyNamedSelection.FindAndFix(options{0})", commdInfoArgumentWithComma));
      }

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Returns the options for share topology named selection along with their initializer values
    /// </summary>
    /// <param name="tolerance">The tolerance.</param>
    /// <returns></returns>
    internal static string GetOptions(double tolerance)
    {
      var stringBuilder = new StringBuilder();
      //If the value is the default, do not generate the options code
      if(!Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord && Accuracy.EqualDoubles(tolerance, ShareTopologyNamedSelectionOptions.DeaultTolerance))
      {
        return string.Empty;
      }

      stringBuilder.AppendLine("options = ShareTopologyNamedSelectionOptions()");
      if (Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord || !Accuracy.EqualDoubles(tolerance, ShareTopologyNamedSelectionOptions.DeaultTolerance))
      {
        // The tolerance is written as a length expression through GenerateCodeForLength rather
        // than as a bare number.
        stringBuilder.AppendLine(string.Format(CultureInfo.InvariantCulture, "options.Tolerance = {0}", ScriptingHelper.GenerateCodeForLength(tolerance)));
      }
      return stringBuilder.ToString().Trim();
    }
  }
}
