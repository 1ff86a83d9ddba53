/*
 * Records a midsurface convert call in two phases. GeneratePreScript turns the initializer's
 * entities into a selection expression and keeps it in _selectionString. GenerateScript later
 * combines that expression with the thickness into one `result = Midsurface.Convert(...)` line, so
 * the pre-script phase has to run first.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using System;
using System.Text;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class ConvertMidsurfaceScriptGenerator : ScriptGenerator<ConvertMidsurfaceBodiesCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(ConvertMidsurfaceBodiesCommandInitializer initializer)
        {
            if (initializer.NomEntities == null || initializer.NomEntities.Count == 0) return;
            _selectionString = ScriptingHelper.GenerateSelection(initializer.NomEntities);
        }
        public override string GenerateScript(ConvertMidsurfaceBodiesCommandInitializer initializer)
        {
            // Returns null, so no script is written, when no selection was built or no thickness
            // is set.
            if (_selectionString == null || !initializer.Thickness.HasValue) return null;

            return $"result = Midsurface.Convert({_selectionString}, {ScriptingHelper.GenerateCodeForLength(initializer.Thickness.Value)})";
        }
    }
}
