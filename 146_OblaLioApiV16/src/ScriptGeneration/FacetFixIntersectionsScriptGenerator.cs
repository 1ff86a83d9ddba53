/*
 * Records a fix of facet intersections in two steps: the pre-script stores one selection string
 * built from the initializer's selection points, and the script step emits it as an assignment
 * followed by a FacetFixIntersections call.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class FacetFixIntersectionsScriptGenerator : ScriptGenerator<MeshFixIntersectionsCommandInitializer>
    {
        private string _selectionStrings;

        public string GenerateSpecificFix(MeshFixIntersectionsCommandInitializer initializer)
        {
            // A null or empty stored selection gives null, so no script is recorded; a pre-script
            // without selection points leaves the stored value as it was.
            if (string.IsNullOrEmpty(_selectionStrings))
                return null;

            return string.Format(
                "selection = {0}\nresult = FacetFixIntersections.Execute(selection)\n", _selectionStrings);
        }

        public override string GenerateScript(MeshFixIntersectionsCommandInitializer initializer)
        {
            return GenerateSpecificFix(initializer);
        }

        public override void GeneratePreScript(MeshFixIntersectionsCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
                return;

            _selectionStrings = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), null, true);
        }
    }
}
