/*
 * Offers a snap onto a fillet face whose radius matches a reference value, and highlights that
 * face while it is active. Snap narrows the cursor's candidate down to a live, non-adjacent fillet
 * face other than the reference face, reads its fillet radius, and yields an instance when that
 * radius lies within half the hit distance of snapInfo.ReferenceValue. Instances are cached per
 * face in the provider's table, so repeated calls for the same face hand back the same object.
 */
using System;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Modeler;
using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
class SnapFilletRadius : SnapProvider, ISolidSnapProvider
  {
    public SnapFilletRadius(IInteractionContext context) : base(context) { }

    public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
    {
      if (snapInfo.Candidate == null)
        yield break;

      INominalFace nominalFace = snapInfo.Candidate.Eval as INominalFace;
      if (nominalFace == null || nominalFace.IsDeleted)
        yield break;

      SnapFaceCandidate face = new SnapFaceCandidate(nominalFace.ModelerFace);

      if (snapInfo.Candidate.CandidateAdjacency == SnapCandidate.Adjacency.Adjacent)
        yield break;

      if (snapInfo.ReferenceValue == 0.0)
        yield break;

      if (face == snapInfo.ReferenceFace)
        yield break;

      // When both the candidate and the reference face are cylinders with the same origin, the
      // snap is dropped; a candidate that is not a cylinder skips this test entirely.
      ICylinder cylinder = face.Surface as ICylinder;
      if (cylinder != null)
      {
        ICylinder cylinder2 = null;
        if (snapInfo.ReferenceFace != null)
          cylinder2 = snapInfo.ReferenceFace.Surface as ICylinder;
        if (cylinder2 != null && cylinder2.Origin == cylinder.Origin)
          yield break;
      }

      double referenceRadius = snapInfo.ReferenceValue;
      FilletFace filletFace;
      // GetFilletFace reports its result through the out parameter; a face that is not a fillet
      // leaves it null and ends the search.
      FilletFace.GetFilletFace(nominalFace.ModelerFace, out filletFace);
      if (filletFace == null)
        yield break;

      double snapRadius = filletFace.Radius;
      // The tolerance is half the hit distance. With ReferenceValue 5.0, HitDistance 0.5 and a
      // fillet radius of 5.2, |5.0 − 5.2| = 0.2 < 0.25, so the snap is offered; a radius of 5.3
      // gives 0.3 and is not. The instance stores the face's own radius, not the reference value.
      if (Math.Abs(referenceRadius - snapRadius) < snapInfo.HitDistance / 2)
        yield return Instance(snapInfo.Candidate, face, snapRadius);
    }

    private SnapInstance Instance(SnapCandidate candidate, SnapFaceCandidate face, double snapRadius)
    {
      SnapInstance instance;
      // A cached instance is returned exactly as it was first built, so its candidate and radius
      // are not refreshed for this call.
      if (instances.TryGetValue(face, out instance))
        return instance;

      instance = new SnapFilletRadiusInstance(candidate, face, snapRadius, Category);
      instances.Add(face, instance);
      return instance;
    }
    public override bool NeedsCurve
    {
      get { return true; }
    }

    public override SnapCategory Category
    {
      get { return SnapCategory.SnapFilletRadius; }
    }

    public SnapType Type
    {
      get { return SnapType.FilletRadius; }
    }
  }

  class SnapFilletRadiusInstance : SnapInstance<SnapFaceCandidate>
  {
    public SnapFilletRadiusInstance(SnapFilletRadiusInstance other)
      : base(other.Category)
    {
      this.SnapType = other.SnapType;
      SnapObject = other.SnapObject;
      SnapValue = other.SnapValue;
      Candidate = other.Candidate;
    }

    public SnapFilletRadiusInstance(SnapCandidate candidate, SnapFaceCandidate face, double radius, SnapCategory category)
      : base(category)
    {
      this.SnapType = SnapType.FilletRadius;
      SnapObject = face;
      SnapValue = radius;
      Candidate = candidate;
    }

    public override void Render(IGraphics render, RenderMode renderMode)
    {
      INominalFace face = Candidate.Eval as INominalFace;
      if (!face.IsDeleted)
        render.DrawFace(face, SelectionStyle.Highlight, false, true);
    }

    public override IHasCurve IntersectionTrack
    {
      get { return null; }
    }

    public override SnapInstance Clone()
    {
      return new SnapFilletRadiusInstance(this);
    }
    public override SnapInstance ConvertToContext(IInteractionContext context)
    {
      return new SnapFilletRadiusInstance(this.Candidate.ConvertToContext(context), SnapObject.CreateTransformedCopy(context.TransformToContext), context.TransformToContext * SnapValue, Category);
    }
    public override SnapInstance ConvertToWindow(IInteractionContext context)
    {
      return new SnapFilletRadiusInstance(this.Candidate.ConvertToWindow(context), SnapObject.CreateTransformedCopy(context.TransformToWindow), context.TransformToWindow * SnapValue, Category);
    }
    public override string Name
    {
      get { return String.Empty; }
    }
  }
}
