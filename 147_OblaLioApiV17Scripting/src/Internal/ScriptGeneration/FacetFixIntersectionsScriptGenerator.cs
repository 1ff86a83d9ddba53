/*
 * Produces a facet intersection-fix script from selection points stored by GeneratePreScript.
 * GenerateScript only formats that stored text into a selection line and an Execute call, so the
 * pre-script step must run first.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V17.Scripting.Internal.ScriptGeneration
{
    public class FacetFixIntersectionsScriptGenerator : ScriptGenerator<MeshFixIntersectionsCommandInitializer>
    {
        private string _selectionStrings;

        public string GenerateSpecificFix(MeshFixIntersectionsCommandInitializer initializer)
        {
            // Empty or missing selection text yields null rather than a script with no selection.
            if (string.IsNullOrEmpty(_selectionStrings))
            {
                return null;
            }

            return string.Format("selection = {0}\nresult = FacetFixIntersections.Execute(selection)\n",
                _selectionStrings);
        }

        public override string GenerateScript(MeshFixIntersectionsCommandInitializer initializer)
        {
            return GenerateSpecificFix(initializer);
        }

        public override void GeneratePreScript(MeshFixIntersectionsCommandInitializer initializer)
        {
            // A null point list keeps the previous _selectionStrings value.
            if (initializer.SelectionPoints == null)
            {
                return;
            }

            _selectionStrings = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), forFacetFixes: true);
        }
    }
}
