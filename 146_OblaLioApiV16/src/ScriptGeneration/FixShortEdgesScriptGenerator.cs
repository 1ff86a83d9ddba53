/*
 * Records a fix of specific short edges as a single FixShortEdges.FixSpecific call, built from the
 * selection string that GeneratePreScript derives from the initializer's edges.
 */
#pragma warning disable 108

using System.Linq;

namespace OblaLio.Api.V16.ScriptGeneration
{

    public class FixShortEdgesScriptGenerator : OblaLio.Api.Scripting.ScriptGenerator<OblaLio.Commands.FixShortEdgesCommandInitializer>
    {
        public override string GenerateScript(OblaLio.Commands.FixShortEdgesCommandInitializer initializer)
        {
            if (OblaLio.UserInterface.Session.Current.ScriptingContext == null || !OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                return null;
            }
            // No command name is passed here. If Edges was null when the pre-script ran, the field
            // keeps its earlier value; on a fresh instance that value is null and is formatted as
            // empty.
            return string.Format("result = FixShortEdges.FixSpecific({0})", this._selectionString);
        }
        public override void GeneratePreScript(OblaLio.Commands.FixShortEdgesCommandInitializer initializer)
        {
            if (initializer.Edges != null)
            {
                this._selectionString = OblaLio.Api.V16.Scripting.Internal.ScriptingHelper.GenerateSelection(((System.Collections.Generic.IList<OblaLio.ISelectionPoint>)initializer.Edges.Cast<OblaLio.ISelectionPoint>().ToList<OblaLio.ISelectionPoint>()), default, true);
            }
        }
        private string _selectionString;
    }
}
