/*
 * Records a fix-specific-interferences command as one script line. GeneratePreScript turns
 * initializer.Bodies into a selection string kept in _selectionString. GenerateScript, which must
 * be called after it, inserts that string into a FixSpecific call, followed by the command-info
 * name when there is one.
 */
#region Using directives
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;
#endregion

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
  using Session = OblaLio.UserInterface.Session;
  /// <summary>
  /// Script generator for fixing specific interferences
  /// </summary>
  public class FixInterferenceScriptGenerator : ScriptGenerator<FixInterferenceCommandInitializer>
  {
    #region Public Properties
    #endregion

    #region ScriptGenerator overrides
    public override string GenerateScript(FixInterferenceCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      ICommandInfo cmdInfo = initializer.CommandInfo;
      // The leading comma is built into the name part, so the call reads FixSpecific(sel) without
      // a name and FixSpecific(sel, N) with one.
      string commandInfoString = (cmdInfo == null) ? string.Empty : ", " + cmdInfo.Name;
      string fixInterferenceCommand = string.Format("result = FixInterference.FixSpecific({0}{1})", this._selectionString, commandInfoString);

      return fixInterferenceCommand;
    }

    public override void GeneratePreScript(FixInterferenceCommandInitializer initializer)
    {
      // With null Bodies the field keeps any earlier value or stays null; string.Format renders a
      // null argument as empty text.
      if (initializer.Bodies != null)
        this._selectionString = ScriptingHelper.GenerateSelection(initializer.Bodies.Cast<ISelectionPoint>().ToList(), null, true);
    }
    #endregion

    #region Data
    private string _selectionString;
    #endregion
  }
}
