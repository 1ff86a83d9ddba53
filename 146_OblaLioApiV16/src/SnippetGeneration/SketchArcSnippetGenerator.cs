/*
 * Builds two Sketch Arc templates and assigns the list to the inherited Snippets member: one from
 * the origin and two points, one from a circle and a parameter interval.
 */
using System.Collections.Generic;
using OblaLio.Api.V16.Scripting.Internal;
using OblaLio.Api.Scripting;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.Api.V16.SnippetGeneration
{
    using Snippet = ScriptEditorContracts.Snippet;

	public class SketchArcSnippetGenerator : SnippetGenerator
	{
		/// <summary>
		/// Builds the example snippets.
		/// </summary>
		public new static void BuildSnippets()
		{
            List<Snippet> snippets = new List<Snippet>();
            // The two points lie 1E-2 m along X and along Y. Each is turned into script text by
            // GenerateCodeForParameter with metre units and a null third argument.
            snippets.Add(new Snippet("Sketch Arc", "Sketch Tools\\Sketch Arc", "result = SketchArc.Create(Point.Origin, " + ScriptingHelper.GenerateCodeForParameter(new Point3D(1E-2, 0, 0), LengthType.Meter, null) + ", " + ScriptingHelper.GenerateCodeForParameter(new Point3D(0, 1E-2, 0), LengthType.Meter, null) + ")", "Create an arc around the origin."));
            // The interval runs from the circle's start parameter to half the width of its bounds.
            // For example, bounds 0 to 2π give 0 to π.
            snippets.Add(new Snippet("Sketch Arc from Circle", "Sketch Tools\\Sketch Arc", "circle = Circle.Create(Frame.World, " + ScriptingHelper.GenerateCodeForLength(4E-3) + ")\ninterval = circle.Parameterization.Bounds\nresult = SketchArc.Create(circle, Interval.Create(interval.Start, (interval.End - interval.Start)/2))", "Creates an arc from a circle."));
            Snippets = snippets;
        }
    }
}
