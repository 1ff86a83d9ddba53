/*
 * Records a fix-specific-short-edges command as one FixShortEdges.FixSpecific script line.
 * GeneratePreScript turns initializer.Edges into a selection string in _selectionString, and
 * GenerateScript, called afterwards, formats it into the call. No command-info name is added.
 */
#region Using directives
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.UserInterface;
using OblaLio.Commands.Script;
using OblaLio.Commands;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Script generator for fixing specific short edges
  /// </summary>
  public class FixShortEdgesScriptGenerator : ScriptGenerator<FixShortEdgesCommandInitializer>
  {
    #region ScriptGenerator overrides
    public override string GenerateScript(FixShortEdgesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      // A _selectionString that is still null formats as empty text here, giving FixSpecific().
      string fixShortEdgesCommand = string.Format("result = FixShortEdges.FixSpecific({0})", this._selectionString);

      return fixShortEdgesCommand;
    }

    public override void GeneratePreScript(FixShortEdgesCommandInitializer initializer)
    {
      // With null Edges the field is not assigned, so it keeps whatever value it already had.
      if (initializer.Edges != null)
        this._selectionString = ScriptingHelper.GenerateSelection(initializer.Edges.Cast<ISelectionPoint>().ToList(), null, true);
    }
    #endregion

    #region Data
    private string _selectionString;
    #endregion
  }
}
