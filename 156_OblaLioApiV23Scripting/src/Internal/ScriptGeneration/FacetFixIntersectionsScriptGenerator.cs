/*
 * Records a fix of self-intersections in facet bodies as a selection assignment followed by
 * FacetFixIntersections.Execute. GeneratePreScript renders all selection points into one string,
 * which GenerateScript needs; if no string was rendered or it is empty, no script is produced.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class FacetFixIntersectionsScriptGenerator : ScriptGenerator<MeshFixIntersectionsCommandInitializer>
    {
        private string _selectionStrings;
        public string GenerateSpecificFix(MeshFixIntersectionsCommandInitializer initializer)
        {
            if (string.IsNullOrEmpty(_selectionStrings))
                return null;
            return string.Format("selection = {0}\nresult = FacetFixIntersections.Execute(selection)\n", _selectionStrings);
        }

        public override string GenerateScript(MeshFixIntersectionsCommandInitializer initializer)
        {
            return GenerateSpecificFix(initializer);
        }

        public override void GeneratePreScript(MeshFixIntersectionsCommandInitializer initializer)
        {
            // A null point list leaves the stored string unchanged.
            if (initializer.SelectionPoints == null)
                return;
            _selectionStrings =
                ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), null, true, false);
        }
    }
}
