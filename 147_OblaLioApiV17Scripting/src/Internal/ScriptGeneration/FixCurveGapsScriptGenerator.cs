/*
 * Records a fix-curve-gaps command as a one-line FixSpecific call. GeneratePreScript runs first
 * and caches a selection expression built from the initializer's points. GenerateScript then
 * embeds that text, and returns null unless script recording is enabled.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V17.Scripting;
using OblaLio.UserInterface;
using Session=OblaLio.UserInterface.Session;
using OblaLio.Commands;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    public class FixCurveGapsScriptGenerator : ScriptGenerator<FixCurveGapsCommandInitializer>
    {
        private string _selectionString;

        public override string GenerateScript(FixCurveGapsCommandInitializer initializer)
        {
            if (Session.Current.ScriptingContext == null || !Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                return null;
            
            return string.Format("result = FixCurveGaps.FixSpecific({0})", _selectionString);
        }
        
        public override void GeneratePreScript(FixCurveGapsCommandInitializer initializer)
        {
            // A null CurveTable clears the cache, so string.Format writes an empty argument and
            // the call is recorded as FixSpecific().
            if (initializer.CurveTable != null)
                _selectionString = ScriptingHelper.GenerateSelection(initializer.Points.Cast<ISelectionPoint>().ToList(), null, true);
            else
                _selectionString = null;
        }
    }
}
