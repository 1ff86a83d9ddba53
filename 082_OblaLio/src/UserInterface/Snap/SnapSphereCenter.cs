/*
 * Offers the center of a sphere face as a snap point when that center lies near the reference
 * plane, and draws a plane through the center beside a green dot. Snap resolves the candidate to a
 * face and derives a reference plane. It accepts only spherical surfaces and checks the center's
 * distance to that plane against the hit distance. GetSnapInstance keeps one instance per face,
 * reusing it only while the center is unchanged. Each instance stores a plane parallel to the
 * reference plane and a UV extent sized from the reference face; its conversion constructor
 * carries both across coordinate systems.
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
  // Add a provider handling SnapCenter for sphere.
  class SnapSphereCenter : SnapProvider, ISolidSnapProvider
  {
    public SnapSphereCenter(IInteractionContext context) : base(context) { }

    public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
    {
      if (snapInfo.Candidate == null)
        yield break;

      // The bounded object is taken as a ready SnapFaceCandidate or, failing that, wrapped from a
      // live nominal face; anything else ends the search below.
      SnapFaceCandidate snapFace = snapInfo.Candidate.Bounded as SnapFaceCandidate;
      if (snapFace == null)
      {
        INominalFace nomFace = snapInfo.Candidate.Bounded as INominalFace;
        if (nomFace != null && !nomFace.IsDeleted)
          snapFace = new SnapFaceCandidate(nomFace.ModelerFace);
      }
      SnapFaceCandidate referenceFace = snapInfo.ReferenceFace;
      if (snapFace == null)
        yield break;
      if (snapFace == referenceFace)
        yield break;

      IPlane referencePlane = snapInfo.ReferencePlane;
      // Without an explicit reference plane, one is built through the reference face's midpoint
      // with its normal; with neither, no snap is possible.
      if (referencePlane == null && snapInfo.ReferenceFace != null)
      {
        referencePlane = new Plane(referenceFace.MidPoint, referenceFace.Normal);
      }

      if (referencePlane == null)
        yield break;

      ISurface surface = snapFace.Surface;
      if (!(surface is ISphere))
        yield break;

      // The center is read through IHasOrigin, so a sphere surface that does not expose it yields
      // nothing.
      IHasOrigin hasOrigin = surface as IHasOrigin;
      if (hasOrigin == null)
        yield break;

      Point3D snapPoint = hasOrigin.Origin;
      Point3D pointProjectOnPlane = referencePlane.ProjectPoint(snapPoint).Point;
      // The distance from the center to its projection is its distance from the plane. For
      // example, with HitDistance 2, a center 1.5 off the plane snaps and one 2.5 off does not.
      if ((snapPoint - pointProjectOnPlane).Magnitude < snapInfo.HitDistance)
      {
        yield return GetSnapInstance(snapInfo, snapFace, snapPoint, referenceFace, referencePlane);
      }
    }

    private SnapInstance GetSnapInstance(SnapInfo snapInfo, SnapFaceCandidate snapFace, Point3D snapPoint, SnapFaceCandidate referenceFace, IPlane referencePlane)
    {
      SnapInstance instance;
      if (instances.TryGetValue(snapFace, out instance))
      {
        SnapSphereCenterInstance sphereInstance = instance as SnapSphereCenterInstance;
        // A cached instance is kept only when its snap point equals the new center; otherwise it
        // is dropped and rebuilt, because its plane and extent are readonly and fixed at
        // construction.
        if (sphereInstance != null && sphereInstance.SnapPoint == snapPoint)
          return sphereInstance;
        else
          instances.Remove(snapFace);
      }
      instance = new SnapSphereCenterInstance(snapInfo, snapPoint, referenceFace, referencePlane, Category);
      instances.Add(snapFace, instance);
      return instance;
    }

    public override bool NeedsCurve
    {
      get { return true; }
    }

    public override SnapCategory Category
    {
      get { return SnapCategory.SnapAxisParallel; }
    }

    public SnapType Type
    {
      get { return SnapType.SphereCenter; }
    }
  }

  class SnapSphereCenterInstance : SnapInstanceWithSnapType
  {
    readonly IPlane plane;
    readonly Point3D[] endPoints;
    readonly BoxUV extent;
    public SnapSphereCenterInstance(SnapSphereCenterInstance other)
      : base(other.SnapPoint, other.Category)
    {
      this.SnapType = other.SnapType;
      this.Candidate = other.Candidate;
      this.SnapObject = other.SnapObject;
      this.plane = other.plane;
      this.endPoints = other.endPoints;
      this.extent = other.extent;
    }

    public SnapSphereCenterInstance(SnapSphereCenterInstance other, Point3D newSnapPoint, IInteractionContext context, bool toWindow)
      : base(newSnapPoint, other.Category)
    {
      Matrix matrix = toWindow ? context.TransformToWindow : context.TransformToContext;
      this.SnapType = other.SnapType;
      this.Candidate = toWindow ? other.Candidate.ConvertToWindow(context) : other.Candidate.ConvertToContext(context);
      this.plane = other.plane.CreateTransformedCopy(matrix);
      if (other.endPoints != null)
      {
        this.endPoints = new Point3D[other.endPoints.Length];
        for (int i = 0; i < endPoints.Length; i++)
        {
          this.endPoints[i] = matrix * other.endPoints[i];
        }
      }
      // The extent is carried over by taking the points it gives at [0,0] and [1,1], mapping them
      // through the matrix, and projecting them back onto the transformed plane to get the box in
      // that plane's UV.
      Point3D pt1 = matrix * other.plane.Evaluate(other.extent[0.0, 0.0]).Point;
      Point3D pt2 = matrix * other.plane.Evaluate(other.extent[1.0, 1.0]).Point;
      this.extent = new BoxUV(this.plane.ProjectPoint(pt1).Param, this.plane.ProjectPoint(pt2).Param);
    }

    public SnapSphereCenterInstance(SnapInfo snapInfo, Point3D snapPoint, SnapFaceCandidate referenceFace, IPlane referencePlane, SnapCategory category)
      : base(snapPoint, category)
    {
      this.SnapType = SnapType.AxisParallel;
      this.Candidate = snapInfo.Candidate;
      // The drawn plane passes through the sphere center with the reference plane's normal, so it
      // is parallel to the reference plane.
      this.plane = new OblaLio.Geometry.Plane(snapPoint, referencePlane.DirZ);
      // The extent starts at the center's own UV and grows to take in every bounding-box corner of
      // the reference face, or only the reference plane's origin when there is no face.
      this.extent = new BoxUV(this.plane.ProjectPoint(snapPoint).Param);
      if (referenceFace != null)
      {
        foreach (Point3D corner in referenceFace.GetBoundingBox(Matrix.Identity).Corners)
          this.extent = BoxUV.Unite(this.extent, new BoxUV(this.plane.ProjectPoint(corner).Param));
      }
      else
      {
        this.extent = BoxUV.Unite(this.extent, new BoxUV(this.plane.ProjectPoint(referencePlane.Origin).Param));
      }

      // The extent grows by 15% of its smaller side. A 10 by 4 box gives min(1.5, 0.6) = 0.6, so
      // both intervals are inflated by 0.6.
      double intervalSpan = Math.Min(this.extent.IntervalU.Span * 0.15, this.extent.IntervalV.Span * 0.15);
      Interval intervalU = this.extent.IntervalU.Inflate(intervalSpan);
      Interval intervalV = this.extent.IntervalV.Inflate(intervalSpan);
      this.extent = new BoxUV(intervalU, intervalV);
    }

    public override void Render(IGraphics render, RenderMode renderMode)
    {
      if (plane != null)
      {
        SnapHelper.DrawPlane(render, plane, extent);
      }
      SnapAnnotation.RenderSprite(render, "OblaLio.Resources.SnapDotMidpoint.png", SnapPoint, Vector.Zero, Color.Green);
    }

    public override IHasCurve IntersectionTrack
    {
      get { return null; }
    }



    public override SnapInstance Clone()
    {
      return new SnapSphereCenterInstance(this);
    }
    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
      return new SnapSphereCenterInstance(this, context.TransformToContext * SnapPoint, context, false);
    }
    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
      return new SnapSphereCenterInstance(this, context.TransformToWindow * SnapPoint, context, true);
    }

    public override string Name
    {
      get { return String.Empty; }
    }
  }
}
