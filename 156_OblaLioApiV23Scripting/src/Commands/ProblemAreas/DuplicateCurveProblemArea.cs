using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Api.V23.Scripting.Internal;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
  /// <summary>
  /// Sketch curves of one sketch that lie over each other: the first is the curve the others are
  /// made to match, each over its own overlap interval.
  /// </summary>
  public class DuplicateCurveProblemArea : ProblemArea
  {
    /// <summary>
    /// One wrapped document object per sketch curve, in the order given. The table from trimmed
    /// curves to their sketch curves is the one the curves were found with.
    /// </summary>
    internal DuplicateCurveProblemArea(ICollection<ISketchCurve> sketchCurves, ICollection<Interval> overlapIntervals,
      ISketchCurveContainer sketch, Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve) : base(new List<IDocObject>())
    {
      SketchCurves = sketchCurves;
      OverlapIntervals = overlapIntervals;
      Sketch = sketch;
      TrimmedCurveToSketchCurve = trimmedCurveToSketchCurve;
      foreach (ISketchCurve sketchCurve in sketchCurves)
      {
        DocObjects.Add(DocObjectGeneral.Wrap(sketchCurve));
      }
    }

    /// <summary>The curves that overlap, the one the others match first.</summary>
    internal ICollection<ISketchCurve> SketchCurves { get; private set; }

    /// <summary>The overlap on each curve, in the curves' order.</summary>
    internal ICollection<Interval> OverlapIntervals { get; private set; }

    /// <summary>The sketch (or body) the curves are in.</summary>
    internal ISketchCurveContainer Sketch { get; private set; }

    internal Dictionary<ITrimmedCurve, ISketchCurve> TrimmedCurveToSketchCurve { get; private set; }
  }
}
