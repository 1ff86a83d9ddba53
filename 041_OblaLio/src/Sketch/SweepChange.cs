/*
 * Collects, per sweep sketch, the replacement trimmed curves proposed for that sketch's curves
 * during a body change. ChangeFunction, registered by SweepCurveSketch for ISweepSketchCurve,
 * reuses the SweepChange already present for the same master sketch or creates a new one. It
 * stores the values under the master curve. As an IBodyChange it reports no affected faces, no
 * replacement geometry and no trimming, so its only content is the curve table.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Sketch
{
  internal class SweepChange : IBodyChange
  {
    private readonly SweepCurveSketch sketch;
    private readonly ModifiedCurveTable changes = new ModifiedCurveTable();

    private SweepChange(SweepCurveSketch sketch)
    {
      this.sketch = sketch;
    }

    public INominalBody Body
    {
      get { return sketch.Parent; }
    }

    public ICollection<INominalFace> AffectedFaces
    {
      get { return EmptyCollection<INominalFace>.Default; }
    }

    public ICollection<NominalFaceGeometry> GetReplacement(out Matrix transform, out bool trimmedOrDeleted)
    {
      trimmedOrDeleted = false;
      transform = null;
      return EmptyCollection<NominalFaceGeometry>.Default;
    }

    public bool TrimFaces()
    {
      return false;
    }


    public static IBodyChange ChangeFunction(
      ISketchCurve curve,
      ICollection<IBodyChange> currentChanges,
      ICollection<OblaLio.Geometry.ITrimmedCurve> values,
      IGeometryMapping pointMapping,
      IEnumerable<ISketchCurve> startCurves,
      IEnumerable<ISketchCurve> endCurves)
    {
      var derivedCurve = curve as ISweepSketchCurve;
      if (derivedCurve == null)
        return null;
      var sketch = (SweepCurveSketch)Occurrence.GetMaster<ISweepCurveSketch>(derivedCurve.Parent);
      var change = currentChanges.OfType<SweepChange>().FirstOrDefault(c => c.sketch == sketch) ?? new SweepChange(sketch);
      // Values arrive in the occurrence's coordinates; the inverse of the master-to-occurrence
      // transform maps them into master coordinates before storing, and the mapping is skipped
      // when that transform is the identity.
      var transform = TransformOcc.GetTransformFromMaster(curve).Inverse;
      if (!transform.IsIdentity)
        values = values.Select(c => TrimmedCurve.Create(c, transform)).ToArray();

      change.changes.AddRange(Occurrence.GetMaster<ISketchCurve>(curve), values);
      return change;
    }
  }
}
