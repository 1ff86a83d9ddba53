/*
 * Records an edge offset as script. GeneratePreScript stores a selection line built from the
 * target of each input edge. GenerateScript appends an OffsetEdges.Execute call with the offset
 * length, and returns null when no scripting context exists or recording is off.
 */
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands;
using OblaLio.Api.Scripting;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class OffsetEdgesScriptGenerator : ScriptGenerator<OffsetEdgesCommandInitializer>
    {
        private string _selection;

        public override void GeneratePreScript(OffsetEdgesCommandInitializer initializer)
        {
            _selection = null;
            _selection = string.Format("selection = {0}\n", ScriptingHelper.GenerateSelection(initializer.inputEdges.Select((e) => e.Target)));
        }

        public override string GenerateScript(OffsetEdgesCommandInitializer initializer)
        {
            if (UserInterface.Session.Current.ScriptingContext == null || !UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }

            // If GeneratePreScript has not run, _selection is null and only the call line is
            // returned.
            return _selection + string.Format("result = OffsetEdges.Execute(selection, {0})\n", ScriptingHelper.GenerateCodeForLength(initializer.Offset));
        }
    }
}
