/*
 * Three-point cylinder variant that drops the inherited ratio snaps and instead yields a 3D snap
 * point on nearby geometry. Each snap candidate is walked and nominal faces are skipped. The
 * cursor's projection onto each remaining geometry is yielded when it lies within the hit
 * distance.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface {
  internal class ThreePtCylinderSnapProvider : ThreePtRectangleRatioSnapProvider {
    public ThreePtCylinderSnapProvider (ThreePtCylinderHandler handler)
      : base(handler)
    {
    }

    public override IEnumerable<SnapInstance> Snap (Point3D cursorPoint, SnapInfo snapInfo)
    {
      foreach (SnapCandidate snapCandidate in CurrentContext.SnapManager.SnapCandidates)
        foreach (IGeometric geo in snapCandidate.WalkEvalOrSurvivors<IGeometric>())
        {
          INominalFace planarNominalFace = geo as INominalFace;
          if (planarNominalFace != null)
            continue;

          IGeometry g;
          if (!geo.TryGetGeometry(out g))
            continue;

          Point3D p = g.ProjectPoint(cursorPoint);
          Vector delta = p - cursorPoint;
          if (delta.Magnitude <= snapInfo.HitDistance)
            yield return new Snap3DInstance(p, true);
        }
    }
  }
}
