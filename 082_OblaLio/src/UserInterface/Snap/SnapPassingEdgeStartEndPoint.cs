/*
 * Offers snap points at the start and end of an edge whose endpoints lie on the reference plane,
 * drawn as green dot sprites. Snap runs only while the drag references an edge or a sketch curve.
 * It resolves the cursor's candidate into a SnapEdgeCandidate, projects both curve endpoints onto
 * snapInfo.ReferencePlane, and yields an instance for each endpoint close enough to that plane.
 * The provider's table holds one cached instance per edge, which Instance refreshes in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface.Snap
{
  // Add a provider snapping to the start and end points of an edge lying on the reference plane.
  class SnapPassingEdgeStartEndPoint : SnapProvider, ISolidSnapProvider
  {
    public SnapPassingEdgeStartEndPoint(IInteractionContext context) : base(context) { }

    public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
    {
      if (snapInfo.Candidate == null)
        yield break;

      if (snapInfo.ReferenceObject == null)
        yield break;
      // These two casts only gate the search; the edge that gets snapped comes from the candidate
      // below, where nomEdge is reused.
      INominalEdge nomEdge = snapInfo.ReferenceObject as INominalEdge;
      ISketchCurve referenceSketchCurve = snapInfo.ReferenceObject as ISketchCurve;
      if (nomEdge == null && referenceSketchCurve == null)
        yield break;

      // The candidate's bounded object is tried first as a ready SnapEdgeCandidate, then as a
      // modeler edge, then through its nominal edge; a deleted nominal edge ends the search.
      SnapEdgeCandidate edge = snapInfo.Candidate.Bounded as SnapEdgeCandidate;
      if (edge == null)
      {
        IEdge modEdge = snapInfo.Candidate.Bounded as IEdge;
        if (modEdge != null)
          edge = new SnapEdgeCandidate(modEdge, false);
        else
        {
          nomEdge = snapInfo.Candidate.Eval as INominalEdge;
          if (nomEdge == null || nomEdge.IsDeleted)
            yield break;
          edge = new SnapEdgeCandidate(nomEdge.ModelerEdge, false);
        }
      }
      if (edge == null)
        yield break;

      ITrimmedCurve curve = edge.TrimmedCurve;
      if (curve == null)
        yield break;

      Point3D startPoint = curve.StartPoint;
      Point3D endPoint = curve.EndPoint;

      IPlane plane = snapInfo.ReferencePlane;
      // Each vector runs from an endpoint to its projection on the plane, so its length is that
      // endpoint's distance from the plane.
      Vector startToPlaneVec = plane.ProjectPoint(startPoint).Point - startPoint;
      Vector endToPlaneVec = plane.ProjectPoint(endPoint).Point - endPoint;
      bool startSnapped = false;
      if (startToPlaneVec.Magnitude < Accuracy.LengthAccuracy * 100000)
      {
        startSnapped = true;
        yield return Instance(snapInfo, startPoint, edge);
      }
      if (endToPlaneVec.Magnitude < Accuracy.LengthAccuracy * 100000)
      {
        // When both endpoints lie on the plane, the start has already taken the cached instance
        // for this edge. Routing the end through Instance would move that same object's snap point
        // to the end, so the end gets a fresh, uncached instance instead.
        if (startSnapped)
          yield return new SnapPassingEdgeStartEndPointInstance(snapInfo, endPoint, edge, Category);
        else
          yield return Instance(snapInfo, endPoint, edge);
      }
    }

    private SnapInstance Instance(SnapInfo snapInfo, OblaLio.Geometry.Point3D snapPoint, SnapEdgeCandidate edge)
    {
      SnapInstance instance;
      if (instances.TryGetValue(edge, out instance))
      {
        // The cached instance is updated in place with this call's point, edge and candidate, so
        // any object returned earlier changes as well.
        instance.TrySetSnapPoint(snapPoint);
        // The refreshed SnapObject is the resolved edge, as the instance's type expects.
        instance.SnapObject = edge;
        instance.Candidate = snapInfo.Candidate;
        return instance;
      }
      instance = new SnapPassingEdgeStartEndPointInstance(snapInfo, snapPoint, edge, Category);
      instances.Add(edge, instance);
      return instance;
    }

    public override bool NeedsCurve
    {
      get { return true; }
    }

    public override SnapCategory Category
    {
      get { return SnapCategory.SnapMidpoint; }
    }

    public SnapType Type
    {
      get { return SnapType.EdgeMidPoint; }
    }
  }

  class SnapPassingEdgeStartEndPointInstance : SnapInstance<SnapEdgeCandidate>
  {
    public SnapPassingEdgeStartEndPointInstance(SnapInfo snapInfo, OblaLio.Geometry.Point3D snapPoint, SnapEdgeCandidate edge, SnapCategory category)
      : base(snapPoint, category)
    {
      SnapType = SnapType.EdgeMidPoint;
      SnapObject = edge;
      Candidate = snapInfo.Candidate;
    }

    /// <summary>
    /// Used by Clone and the conversions, which carry an existing candidate rather than a SnapInfo.
    /// </summary>
    private SnapPassingEdgeStartEndPointInstance(SnapCandidate candidate, OblaLio.Geometry.Point3D snapPoint, SnapEdgeCandidate edge, SnapCategory category)
      : base(snapPoint, category)
    {
      SnapType = SnapType.EdgeMidPoint;
      SnapObject = edge;
      Candidate = candidate;
    }


    public override void Render(IGraphics render, RenderMode renderMode)
    {
      SnapAnnotation.RenderSprite(render, "OblaLio.Resources.SnapDotMidpoint.png", SnapPoint, Vector.Zero, Color.Green);
    }

    public override SnapInstance Clone()
    {
      return new SnapPassingEdgeStartEndPointInstance(this.Candidate, this.SnapPoint, this.SnapObject, Category);
    }
    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
      return new SnapPassingEdgeStartEndPointInstance(this.Candidate.ConvertToContext(context), context.TransformToContext * this.SnapPoint, this.SnapObject.CreateTransformedCopy(context.TransformToContext), Category);
    }
    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
      return new SnapPassingEdgeStartEndPointInstance(this.Candidate, context.TransformToWindow * this.SnapPoint, this.SnapObject.CreateTransformedCopy(context.TransformToWindow), Category);
    }
    public override string Name
    {
      get { return String.Empty; }
    }
  }
}
