/*
 * Records a fix-specific-mergeable-edges command as one FixExtraEdges.FixSpecific script line.
 * GeneratePreScript turns initializer.Points into a selection string stored in _selectionString.
 * GenerateScript, which must run after it, inserts that string followed by the command-info name
 * when one exists.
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
  /// Script generator for fixing specific mergeable edges
  /// </summary>
  public class FixMergeableEdgesScriptGenerator : ScriptGenerator<FixMergeableEdgesCommandInitializer>
  {
    #region ScriptGenerator overrides
    public override string GenerateScript(FixMergeableEdgesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      ICommandInfo cmdInfo = initializer.CommandInfo;
      // The comma is part of the name text, so a null CommandInfo leaves a call with the selection
      // alone.
      string commandInfoString = (cmdInfo == null) ? string.Empty : ", " + cmdInfo.Name;
      string fixGapsCommand = string.Format("result = FixExtraEdges.FixSpecific({0}{1})", this._selectionString, commandInfoString);

      return fixGapsCommand;
    }

    public override void GeneratePreScript(FixMergeableEdgesCommandInitializer initializer)
    {
      // If Points is null the field is not assigned, and a null value formats as an empty
      // argument.
      if (initializer.Points != null)
        this._selectionString = ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList(), null, true);
    }
    #endregion

    #region Data
    private string _selectionString;
    #endregion
  }
}
