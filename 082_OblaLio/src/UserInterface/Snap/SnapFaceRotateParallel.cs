using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface.Snap
{
  // This provider snaps to parallel face.  
  // It handles the case where we are drawing on a face
  // Adding another face to the destination face
  // This class of snap handles the rotation of a cylinder when hitting at the end of the diameter of the cylinder
  // It may also be used for the extension of a face parallel to another face
  class SnapFaceRotateParallel : SnapProvider, ISolidSnapProvider
  {
    public SnapFaceRotateParallel(IInteractionContext context) : base(context) { }

    public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
    {
      if (snapInfo.Candidate == null) 
        yield break;

      // snapInfo.ReferenceObject is the object (INominalFace, IDatum or SketchPlane)
      // that the drag element was referencing (came from).  
      if ((snapInfo.ReferenceObject as INominalFace) == null
        && (snapInfo.ReferenceObject as IDatum) == null)
        yield break;

      // the ReferenceFace in this case is the face where we are drawing 
      // on a face or copying a body off another body
      SnapFaceCandidate snappedFace = snapInfo.Candidate.Bounded as SnapFaceCandidate;
      // ReferenceFace may be null; the fallback plane below is only built when it is present.
      SnapFaceCandidate referenceFace = snapInfo.ReferenceFace;

      // A face never snaps to itself; this also exits when both the candidate and the reference
      // are null.
      if (snappedFace == referenceFace)
        yield break;

      IPlane referencePlane = snapInfo.ReferencePlane;
      if (referencePlane == null && referenceFace != null)
      {
        // With no plane from the drag, the reference face's midpoint and normal stand in for one.
        referencePlane = new Plane(referenceFace.MidPoint, referenceFace.Normal);
      }

      if (snappedFace == null || referencePlane == null)  
        yield break;

      if (snapInfo.ReferenceAxis == null) {
        yield break;
      }

      // if the two faces are coincident, we're going to ignore this snap, as it is probably an extend or related
      // to very small facet angles.
      if (Plane.Coincident(referencePlane, (snappedFace.Surface as IPlane))) {
        yield break;
      }

      // get the normal to the face being snapped from
      // this is the normal at the midpoint
      Direction snappedFaceNormal = snappedFace.Normal;

      // if the axis of rotation is not perpendiculat to the normal of the snapped face
      // then we're not looking for this. 
      if (!snapInfo.ReferenceAxis.Direction.IsPerpendicularTo(snappedFaceNormal)) {
        yield break;
      }
      
      // The normal is flipped to lie on the same side as the reference normal, so the snap angle
      // stays small. Without this, a face pointing the other way would read close to pi instead of
      // close to zero.
      if (Vector.Dot(snappedFaceNormal, referencePlane.DirZ) < 0.0)
        snappedFaceNormal = -snappedFaceNormal;


      // The triple product of two unit normals and the axis is the sine of the turn about that
      // axis. For example, normals 0.05 rad apart about a perpendicular axis give asin(0.05) =
      // 0.05.
      double snapAngle = AngleHelper.Asin(Vector.Tripple(referencePlane.DirZ, snappedFaceNormal, snapInfo.ReferenceAxis.Direction));


      double snapAngleTolerance;
      // Files marked as legacy at 1.078 keep a fixed tolerance of about 4 degrees; newer files use
      // the tolerance from the user's snap settings.
      if (LegacyBehavior.IsLegacy(1.078))
      {
        snapAngleTolerance = 0.06981;
      } else
      {
        snapAngleTolerance = snapInfo.SnapSettings.RotationSnapTolerance;
      }
      
      // The sign of the angle is kept so that the rotation matrix in the instance turns the
      // reference in the right direction.
      if (Math.Abs(snapAngle) < snapAngleTolerance)      
         yield return Instance(snapInfo, snappedFace, referencePlane, referenceFace, snapAngle, snapInfo.ReferenceAxis);
      
    }
    private SnapInstance Instance(SnapInfo snapInfo, SnapFaceCandidate snappedFace, IPlane referencePlane, SnapFaceCandidate referenceFace, double angle, ILine referenceAxis)
    {
      SnapInstance instance;
      // One instance is kept per snapped face and refreshed in place, so repeated Snap calls keep
      // giving back the same object.
      if (instances.TryGetValue(snappedFace, out instance))
      {
        SnapFaceParallelInstance faceInstance = instance as SnapFaceParallelInstance;
        if (faceInstance != null)
          faceInstance.Update(snapInfo, snappedFace, referencePlane, referenceFace, angle, referenceAxis);

        return instance;  // if we have an instance then pass that back.  Otherwise we fall through into making a new instance.
      }
      instance = new SnapFaceParallelInstance(snapInfo, snappedFace, referencePlane, referenceFace, angle, referenceAxis, Category);
      instances.Add(snappedFace, instance);
      return instance;
    }

    public override bool NeedsCurve
    {
      get { return true; }
    }

    public override SnapCategory Category
    {
      get { return SnapCategory.SnapFaceRotateParallel; }
    }

    public SnapType Type
    {
      get { return SnapType.FaceParallel; }
    }
  }

  class SnapFaceParallelInstance : SnapInstance<SnapFaceCandidate>
  {
    OblaLio.Geometry.IPlane facePlane;
    OblaLio.Geometry.IPlane referenceFacePlane;
    BoxUV extentFace;
    BoxUV extentReference;

    public SnapFaceParallelInstance(SnapFaceParallelInstance other)
      : base(other.SnapPoint, other.Category)
    {
      this.SnapType = other.SnapType;
      this.facePlane = other.facePlane;
      this.referenceFacePlane = other.referenceFacePlane;
      this.extentFace = other.extentFace;
      this.extentReference = other.extentReference;
      this.SnapObject = other.SnapObject;
      this.Candidate = other.Candidate;
      this.SnapValue = other.SnapValue;
    }

    /// <summary>
    /// This copies into window or context space. The plane and face extent are rebuilt from the
    /// transformed geometry, but extentReference is reused as it stands.
    /// </summary>
    public SnapFaceParallelInstance(SnapFaceParallelInstance other, Point3D newSnapPoint, IInteractionContext context, bool toWindow)
      : base(newSnapPoint, other.Category)
    {
      Matrix matrix = toWindow ? context.TransformToWindow : context.TransformToContext;
      this.SnapType = other.SnapType;
      this.facePlane = other.facePlane.CreateTransformedCopy(matrix);
      this.referenceFacePlane = other.referenceFacePlane.CreateTransformedCopy(matrix);
      SnapFaceCandidate candidate = other.SnapObject;
      SnapObject = candidate.CreateTransformedCopy(matrix);
      this.Candidate = toWindow ? other.Candidate?.ConvertToWindow(context) : other.Candidate?.ConvertToContext(context);
      GetFaceExtent();
      this.extentReference = other.extentReference;
      this.SnapValue = other.SnapValue;
    }

    public SnapFaceParallelInstance(SnapInfo snapInfo, SnapFaceCandidate snappedFace, IPlane referencePlane, SnapFaceCandidate referenceFace, double angle, ILine referenceAxis, SnapCategory category)
      : base(category)
    {
      Update(snapInfo, snappedFace, referencePlane, referenceFace, angle, referenceAxis);
    }

    public void Update(SnapInfo snapInfo, SnapFaceCandidate snappedFace, IPlane referencePlane, SnapFaceCandidate referenceFace, double angle, ILine referenceAxis)
    {
      this.SnapType = SnapType.FaceParallel;
      Candidate = snapInfo.Candidate;
      SnapObject = snappedFace;
      SnapValue = angle;
      // The reference normal is rotated by the snap angle, so the reference plane that gets drawn
      // shows the position it will reach after the snap.
      OblaLio.Geometry.Matrix rotationMatrix = OblaLio.Geometry.Matrix.CreateRotationAboutAxis(referenceAxis, angle);
      TrySetSnapPoint(snappedFace.MidPoint);
      facePlane = new OblaLio.Geometry.Plane(this.SnapPoint, snappedFace.Normal);
      referenceFacePlane = new OblaLio.Geometry.Plane(referencePlane.Origin, rotationMatrix * referencePlane.DirZ);
      GetFaceExtent();

      // Extents passed in by the tool take priority over ones derived from the bounding box of the
      // reference face.
      if (!snapInfo.ReferencePlaneExtents.IsEmpty)
      {
        extentReference = snapInfo.ReferencePlaneExtents;
      }
      else
      {
        GetReferenceExtent(referenceFace);
      }
    }

    private void GetReferenceExtent(SnapFaceCandidate referenceFace)
    {
      extentReference = BoxUV.Empty;
      Box extentBox = Box.Empty;
      if (referenceFace != null)
        extentBox = referenceFace.GetBoundingBox(Matrix.Identity);
      if (!extentBox.IsEmpty)
      {
        foreach (Point3D corner in extentBox.Corners)
          extentReference = BoxUV.Unite(extentReference, new BoxUV(referenceFacePlane.ProjectPoint(corner).Param));
        // Both sides grow by the same margin, 15% of the shorter span. For a 10 by 4 box the
        // margin is 0.6, giving 11.2 by 5.2.
        double intervalSpan = Math.Min(extentReference.IntervalU.Span * 0.15, extentReference.IntervalV.Span * 0.15);
        Interval intervalU = extentReference.IntervalU.Inflate(intervalSpan);
        Interval intervalV = extentReference.IntervalV.Inflate(intervalSpan);
        extentReference = new BoxUV(intervalU, intervalV);
      }
    }

    // plane created from the face we are snapping from.
    //This is the plane where the snapping is taking place.
    private void GetFaceExtent()
    {
      extentFace = BoxUV.Empty;
      // This needs facePlane and SnapObject to be set already, because it projects the face's box
      // corners onto the snapping plane.
      foreach (Point3D corner in SnapObject.GetBoundingBox(Matrix.Identity).Corners)
        extentFace = BoxUV.Unite(extentFace, new BoxUV(facePlane.ProjectPoint(corner).Param));
      double intervalSpan = Math.Min(extentFace.IntervalU.Span * 0.15, extentFace.IntervalV.Span * 0.15);
      Interval intervalU = extentFace.IntervalU.Inflate(intervalSpan);
      Interval intervalV = extentFace.IntervalV.Inflate(intervalSpan);
      extentFace = new BoxUV(intervalU, intervalV);
    }

    public override void Render(IGraphics render, RenderMode renderMode)
    {
      // This is the plane we are snapping from
      if (facePlane != null)
      {
       SnapHelper.DrawPlane(render, facePlane, extentFace);
      }

      // This is the plane we are snapping to.
      if (referenceFacePlane != null && !extentReference.IsEmpty)
      {
        SnapHelper.DrawPlane(render, referenceFacePlane, extentReference);
      }

      // SnapCandidate is the IEvaluation of the modeler object we are
      // snapping from.  In this case below it is the face of the plane that we
      // are snapping the new rotated polyline line from.
      if (Candidate != null)
      {
        INominalFace face = Candidate.Eval as INominalFace;
        if (face != null && !face.IsDeleted)
          render.DrawFace(face, SelectionStyle.Highlight, false, true);
      }
    }

    public override IHasCurve IntersectionTrack
    {
      get { return null; }
    }



    public override SnapInstance Clone()
    {
      return new SnapFaceParallelInstance(this);
    }
    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
      return new SnapFaceParallelInstance(this, context.TransformToContext * SnapPoint, context, false);
    }
    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
      return new SnapFaceParallelInstance(this, context.TransformToWindow * SnapPoint, context, true);
    }

    public override string Name
    {
      get { return String.Empty; }
    }
  }
}
