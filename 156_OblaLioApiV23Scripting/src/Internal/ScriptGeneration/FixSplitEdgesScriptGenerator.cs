/*
 * Records a fix-specific-split-edges command as one FixSplitEdges.FixSpecific script line.
 * GeneratePreScript always assigns _selectionString, so GenerateScript never formats a null
 * selection once the pre-script step has run. The command-info name is appended after a comma when
 * CommandInfo is present.
 */
#region Using directives
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Commands.Script;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Script generator for fixing specific split edges
  /// </summary>
  public class FixSplitEdgesScriptGenerator : ScriptGenerator<FixSplitEdgesCommandInitializer>
  {
    #region ScriptGenerator overrides
    /// <summary>
    /// Uses the selection string captured in GeneratePreScript, an empty selection if SelPoints
    /// was null.
    /// </summary>
    public override string GenerateScript(FixSplitEdgesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      ICommandInfo cmdInfo = initializer.CommandInfo;
      // Example: with a name N the result is FixSpecific(sel, N), and without CommandInfo it is
      // FixSpecific(sel).
      string commandInfoString = (cmdInfo == null) ? string.Empty : ", " + cmdInfo.Name;
      string fixSplitEdgesCommand = string.Format("result = FixSplitEdges.FixSpecific({0}{1})", this._selectionString, commandInfoString);

      return fixSplitEdgesCommand;
    }

    public override void GeneratePreScript(FixSplitEdgesCommandInitializer initializer)
    {
      // Unlike the other specific generators, a null SelPoints overwrites the field with an
      // explicit empty-selection expression instead of leaving it unassigned.
      this._selectionString = (initializer.SelPoints != null) ? ScriptingHelper.GenerateSelection(initializer.SelPoints.Cast<ISelectionPoint>().ToList(), null, true) : "Selection.Empty()";
    }
    #endregion

    #region Data
    private string _selectionString;
    #endregion
  }
}
