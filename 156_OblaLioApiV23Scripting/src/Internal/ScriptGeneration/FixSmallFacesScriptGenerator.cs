/*
 * Records a fix-specific-small-faces command as one FixSmallFaces.FixSpecific script line.
 * GeneratePreScript turns initializer.Faces into a selection string in _selectionString, and
 * GenerateScript, called afterwards, formats it into the call. No command-info name is added.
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
  /// Script generator for fixing specific small faces
  /// </summary>
  public class FixSmallFacesScriptGenerator : ScriptGenerator<FixSmallFacesCommandInitializer>
  {
    #region ScriptGenerator overrides
    public override string GenerateScript(FixSmallFacesCommandInitializer initializer)
    {
      if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        return null;

      // A _selectionString that is still null formats as empty text here, giving FixSpecific().
      string fixSmallFacesCommand = string.Format("result = FixSmallFaces.FixSpecific({0})", this._selectionString);

      return fixSmallFacesCommand;
    }

    public override void GeneratePreScript(FixSmallFacesCommandInitializer initializer)
    {
      // With null Faces the field is not assigned, so it keeps whatever value it already had.
      if (initializer.Faces != null)
        this._selectionString = ScriptingHelper.GenerateSelection(initializer.Faces.Cast<ISelectionPoint>().ToList(), null, true);
    }
    #endregion

    #region Data
    private string _selectionString;
    #endregion
  }
}
