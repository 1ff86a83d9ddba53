/*
 * Records a fix of specific gaps as a single FixGaps.FixSpecific call, using a selection string
 * that GeneratePreScript builds from the initializer's edges.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{
  public class FixGapsScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixGapsCommandInitializer>
  {
    /// <summary>
    /// If no selection was ever stored, string.Format writes the null field as empty text, giving
    /// "FixGaps.FixSpecific()".
    /// </summary>
    public override string GenerateScript(OblaLio.Commands.FixGapsCommandInitializer initializer) { return OblaLio.UserInterface.Session.Current.ScriptingContext == null || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled ? null : string.Format("result = FixGaps.FixSpecific({0})", _selectionString); }
    
    public override void GeneratePreScript(OblaLio.Commands.FixGapsCommandInitializer initializer)
    {
      // When Edges is null, the field keeps whatever it held before this call.
      if (initializer.Edges != null)
        _selectionString = OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection((System.Collections.Generic.IList<OblaLio.ISelectionPoint>) initializer.Edges.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>(), default, true);
    }
    
    string _selectionString;
  }
}
