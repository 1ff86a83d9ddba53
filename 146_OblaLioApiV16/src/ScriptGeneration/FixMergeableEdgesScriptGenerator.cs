/*
 * Records a fix of specific mergeable edges as a single FixExtraEdges.FixSpecific call.
 * GeneratePreScript renders the initializer's points as a selection string, which GenerateScript
 * then inserts.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixMergeableEdgesScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixMergeableEdgesCommandInitializer>
  {
    public override string GenerateScript(OblaLio.Commands.FixMergeableEdgesCommandInitializer initializer)
    {
      if ((OblaLio.UserInterface.Session.Current.ScriptingContext == null) || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
      OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
      // With command info named X, the call reads "FixSpecific(sel, X)". Without command info only
      // the selection is passed, and a null selection string is formatted as empty.
      return string.Format("result = FixExtraEdges.FixSpecific({0}{1})", _selectionString, commandInfo == null ? string.Empty : ", " + commandInfo.Name);
    }
    
    public override void GeneratePreScript(OblaLio.Commands.FixMergeableEdgesCommandInitializer initializer)
    {
      if (initializer.Points != null)
        _selectionString = OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) initializer.Points.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>(), default, true);
    }
    
    string _selectionString;
  }
}
