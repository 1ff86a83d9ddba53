/*
 * Emits one-line script calls for two midsurface commands in two steps. GeneratePreScript turns
 * the command's selected entities into a selection expression and keeps it in a field.
 * GenerateScript then builds the call from that field, so it must run after GeneratePreScript for
 * the same initializer. It returns null, meaning no script, when the first step saw no entities.
 */
using OblaLio.Api.Scripting;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class ConvertMidsurfaceScriptGenerator : ScriptGenerator<ConvertMidsurfaceBodiesCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(ConvertMidsurfaceBodiesCommandInitializer initializer)
        {
            if (initializer.NomEntities == null || initializer.NomEntities.Count == 0)
                return;

            _selectionString = ScriptingHelper.GenerateSelection(initializer.NomEntities);
        }

        public override string GenerateScript(ConvertMidsurfaceBodiesCommandInitializer initializer)
        {
            // A missing thickness also yields null, because the length argument cannot be formed
            // without it.
            if (_selectionString == null || initializer.Thickness == null)
                return null;

            return string.Format("result = Midsurface.Convert({0}, {1})", _selectionString, ScriptingHelper.GenerateCodeForLength(initializer.Thickness.Value));
        }
    }

    public class ChangeMidsurfaceOffsetTypeScriptGenerator : ScriptGenerator<ChangeMidsurfaceOffsetTypeCommandInitializer>
    {
        private string _selectionString;

        public override void GeneratePreScript(ChangeMidsurfaceOffsetTypeCommandInitializer initializer)
        {
            if (initializer.NomEntities == null || initializer.NomEntities.Count == 0)
                return;

            _selectionString = ScriptingHelper.GenerateSelection(initializer.NomEntities);
        }

        public override string GenerateScript(ChangeMidsurfaceOffsetTypeCommandInitializer initializer)
        {
            // The result is also null when none of the selected bodies is a midsurface body, so no
            // offset change is recorded.
            if (_selectionString == null || !initializer.IsAnyMidSurfaceBody)
                return null;

            return string.Format("result = Midsurface.ChangeOffsetType({0}, {1})", _selectionString, ScriptingHelper.GenerateCodeForParameter(initializer.OffsetType));
        }
    }
}
