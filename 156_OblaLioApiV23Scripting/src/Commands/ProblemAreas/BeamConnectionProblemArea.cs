/*
 * Records one beam connection gap for scripting. The gap, the curve lookup and the sketch
 * container are kept for internal use, and the doc objects are exposed for checking.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.Api.V23.Scripting.Internal.ScriptGeneration;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
  /// <summary>
  /// The data for each beam connection issue fixed by the BeamConnection command.
  /// </summary>
  public class BeamConnectionProblemArea : ProblemArea
  {
    /// <summary>
    /// Starts from an empty doc-object list and fills it from the selection points the script
    /// generator computes for this gap, wrapping each point's target. DocObjects keeps the order in
    /// which those points are returned.
    /// </summary>
    internal BeamConnectionProblemArea(FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve,
      ISketchCurveContainer container) : base(new List<IDocObject>())
    {
      Gap = gap;
      TrimmedCurveToSketchCurve = trimmedCurveToSketchCurve;
      Container = container;
      // Beams starts empty and can only be replaced through its private setter.
      Beams = new List<IBeam>();

      var selectionPoints = FixBeamConnectionsScriptGenerator.GetSelectionPoints(gap, trimmedCurveToSketchCurve);
      foreach (ISelectionPoint selectionPoint in selectionPoints)
      {
        IDocObject docObject = DocObjectGeneral.Wrap(selectionPoint.Target);
        DocObjects.Add(docObject);
      }
    }

    internal FixCurveGapsHelper.Gap Gap { get; set; }
    internal Dictionary<ITrimmedCurve, ISketchCurve> TrimmedCurveToSketchCurve { get; private set; }
    internal ISketchCurveContainer Container { get; private set; }
    public List<IBeam> Beams { get; private set; }
  }
}
