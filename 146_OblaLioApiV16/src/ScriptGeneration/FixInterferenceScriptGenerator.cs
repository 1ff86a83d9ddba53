/*
 * Records a fix of specific interferences as a single FixInterference.FixSpecific call on the
 * bodies selected in the initializer. GeneratePreScript renders those bodies to text before
 * GenerateScript runs.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixInterferenceScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixInterferenceCommandInitializer>
  {
    public override string GenerateScript(OblaLio.Commands.FixInterferenceCommandInitializer initializer)
    {
      if ((OblaLio.UserInterface.Session.Current.ScriptingContext == null) || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled) return null;
      OblaLio.Commands.Script.ICommandInfo commandInfo = initializer.CommandInfo;
      // The command name follows a comma only when command info exists, as in "FixSpecific(sel,
      // X)". A selection that was never stored is formatted as empty text.
      return string.Format("result = FixInterference.FixSpecific({0}{1})", _selectionString, commandInfo == null ? string.Empty : ", " + commandInfo.Name);
    }
    
    public override void GeneratePreScript(OblaLio.Commands.FixInterferenceCommandInitializer initializer)
    {
      if (initializer.Bodies != null)
        _selectionString = OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) initializer.Bodies.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>(), default, true);
    }
    
    string _selectionString;
  }
}
