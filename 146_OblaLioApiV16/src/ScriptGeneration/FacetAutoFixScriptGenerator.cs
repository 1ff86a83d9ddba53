/*
 * Records an automatic facet fix: the pre-script formats the initializer's selection points into
 * one selection string kept on the instance, and the script step wraps that string in an
 * assignment followed by a FacetAutoFix call.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class FacetAutoFixScriptGenerator : ScriptGenerator<MeshAutoFixCommandInitializer>
    {
        private string _selectionStrings;

        public string GenerateSpecificFix(MeshAutoFixCommandInitializer initializer)
        {
            // A missing or empty stored selection yields null, so no script is recorded.
            if (string.IsNullOrEmpty(_selectionStrings))
                return null;

            return string.Format(
                "selection = {0}\nresult = FacetAutoFix.Execute(selection)\n",
                _selectionStrings);
        }

        public override string GenerateScript(MeshAutoFixCommandInitializer initializer)
        {
            // The script step only delegates; the stored selection string, not the initializer,
            // supplies the text.
            return GenerateSpecificFix(initializer);
        }

        public override void GeneratePreScript(MeshAutoFixCommandInitializer initializer)
        {
            // With no selection points the pre-script returns without touching the stored string.
            if (initializer.SelectionPoints == null)
                return;

            _selectionStrings = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), null, true);
        }
    }
}
