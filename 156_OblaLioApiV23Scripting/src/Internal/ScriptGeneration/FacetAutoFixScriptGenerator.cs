/*
 * Records a facet auto-fix as a selection assignment followed by FacetAutoFix.Execute.
 * GeneratePreScript renders the initializer's selection points into one selection string, and
 * GenerateScript, through GenerateSpecificFix, wraps that string into the two script lines.
 */
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Commands.AdditiveManufacturing;

namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    public class FacetAutoFixScriptGenerator : ScriptGenerator<MeshAutoFixCommandInitializer>
    {
        private string _selectionStrings;
        public string GenerateSpecificFix(MeshAutoFixCommandInitializer initializer)
        {
            // Returns null while no selection has been rendered or when the rendered string is
            // empty; a null SelectionPoints leaves any earlier string in place.
            if(string.IsNullOrEmpty(_selectionStrings))
                return null;
            return string.Format("selection = {0}\nresult = FacetAutoFix.Execute(selection)\n", _selectionStrings);
        }
        
        public override string GenerateScript(MeshAutoFixCommandInitializer initializer)
        {
            return GenerateSpecificFix(initializer);
        }
        public override void GeneratePreScript(MeshAutoFixCommandInitializer initializer)
        {
            if (initializer.SelectionPoints == null)
                return;
            _selectionStrings = ScriptingHelper.GenerateSelection(initializer.SelectionPoints.Cast<ISelectionPoint>().ToList(), null, true, false);
        }
    }
}
