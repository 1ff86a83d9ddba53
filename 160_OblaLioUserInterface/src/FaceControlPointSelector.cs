/*
 * Picks face control points for both 2D and 3D picks, using the same lazy search whenever the
 * FaceControlPoints filter allows it. The faces come from the host window for its active view.
 * Control points are read from each face's master and mapped back to the occurrence that was
 * picked.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class FaceControlPointSelector : AbstractPickBoxSelector
    {
        #region ISelector Members

        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.FaceControlPoints))
            {
                result.AddRange(PickFaceControlPoints(pickBoxInfo));
            }

            return result.List;
        }

        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.FaceControlPoints))
            {
                result.AddRange(PickFaceControlPoints(pickBoxInfo));
            }

            return result.List;
        }

        private static IEnumerable<IEvaluation> PickFaceControlPoints(PickBoxInfo pickBoxInfo)
        {
            IInteractionWindow window = pickBoxInfo.Window;
            foreach (INominalFace face in ((IHostWindow)window).DemandFaceControlPoints(((IHostWindow)window).ActiveView))
            {

                INominalFaceOcc occ = face as INominalFaceOcc;
                INominalFace master = occ == null ? face : occ.Master;
                // Control points are in master space, so the pick test moves each point by
                // TransformFromMaster. The section plane is moved the other way, by the inverse,
                // so ContainsPoint can take the untransformed master point.
                Matrix transform = occ == null ? Matrix.Identity : occ.TransformFromMaster;
                IPlane plane = ((IHasSectionSite)window).ShowSection ? ((IHasSectionSiteReadOnly)window).SectionPlane.CreateTransformedCopy(transform.Inverse) : null;
                foreach (IFaceControlPoint fcp in FaceControlPoint.GetFaceControlPoints(master))
                {
                    if (PickBoxHelper.SelectPoint(pickBoxInfo, transform * fcp.Point) && (plane == null || plane.ContainsPoint(fcp.Point)))
                    {
                        // For an occurrence face, the master's control point is swapped for its
                        // equivalent occurrence so the selection refers to what was picked.
                        IFaceControlPoint eval = occ == null ? fcp : Occurrence.GetEquivalentOccurrence(face, fcp);
                        yield return eval;
                    }
                }
            }
        }
        #endregion
    }
}
