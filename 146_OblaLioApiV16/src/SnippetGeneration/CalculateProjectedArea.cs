/*
 * Gives the script editor one Measure snippet. Its script builds a ZX plane, passes the active
 * selection and that plane to CalculateProjectedArea.Execute, and prints the result's Area and
 * AreaInProjectUnits.
 */
using OblaLio.Api.Scripting;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

    /// <exclude />
    public class CalculateProjectedArea : SnippetGenerator
    {
        static public void BuildSnippets()
        {
            // Snippets is not declared here; it is a static member inherited from
            // SnippetGenerator, and this method assigns it a new list.
            Snippets = new System.Collections.Generic.List<Snippet>
            {
                new Snippet("Calculate Projected Area",
                            "Measure",
                            "plane = Plane.PlaneZX\nresult = CalculateProjectedArea.Execute(Selection.GetActive(), plane)\nprint result.Area\nprint result.AreaInProjectUnits", 
                            "Calculate the projected area to the ZX plane."),
            };
        }
    }
}
