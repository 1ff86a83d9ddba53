/*
 * Records a small sketch-curve gap as a problem area with one wrapped doc object for each sketch
 * curve passed in, in enumeration order, and keeps the gap for internal use.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Modeler;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
  /// <summary>
  /// The data for each gap fixed by the SmallGaps command.
  /// </summary>
  public class SmallCurveProblemArea : ProblemArea
  {
    /// <summary>
    /// An empty sketchCurves leaves DocObjects empty, and Alive then reports true.
    /// </summary>
    internal SmallCurveProblemArea(ICollection<OblaLio.Sketch.ISketchCurve> sketchCurves, FixCurveGapsHelper.Gap gap) : base(new List<IDocObject>())
    {
      Gap = gap;
      foreach (Sketch.ISketchCurve sketchCurve in sketchCurves)
      {
        IDocObject docObject = DocObjectGeneral.Wrap(sketchCurve);
        DocObjects.Add(docObject);
      }      
    }

    internal FixCurveGapsHelper.Gap Gap {get; set;}

  }
}
