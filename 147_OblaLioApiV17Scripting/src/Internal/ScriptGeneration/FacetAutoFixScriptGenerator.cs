/*
 * Produces a facet auto-fix script from selection points captured in GeneratePreScript.
 * GenerateScript only reads the stored selection text, so the pre-script step must run first or
 * the result is null.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.AdditiveManufacturing;
using OblaLio.Commands;
using OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class FacetAutoFixScriptGenerator : ScriptGenerator<MeshAutoFixCommandInitializer>
    {
        private string _selectionStrings;

        public string GenerateSpecificFix(MeshAutoFixCommandInitializer initializer)
        {
            // With no stored selection text there is nothing to fix, and the caller gets null
            // instead of a script.
            if (string.IsNullOrEmpty(_selectionStrings))
            {
                return null;
            }

            return string.Format("selection = {0}\nresult = FacetAutoFix.Execute(selection)\n",
                _selectionStrings);
        }

        public override string GenerateScript(MeshAutoFixCommandInitializer initializer)
        {
            return GenerateSpecificFix(initializer);
        }

        public override void GeneratePreScript(MeshAutoFixCommandInitializer initializer)
        {
            // A null point list leaves _selectionStrings as it was, so a value from an earlier
            // command stays in use.
            if (initializer.SelectionPoints == null)
            {
                return;
            }
            
            _selectionStrings = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), forFacetFixes:true);
        }
    }
}
