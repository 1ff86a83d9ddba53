/*
 * Offers a snap when the candidate under the cursor is a planar face or a datum plane lying
 * parallel to the reference geometry at a non-zero distance. Snap filters the reference object
 * type and the candidate, resolves a reference plane from the snap info or the reference face,
 * then checks the parallel, non-coincident and distance conditions and yields at most one
 * instance. Instance builds a SnapFaceInstance and caches it in the inherited instances map, keyed
 * by the face candidate or datum.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using static System.Math;

using Accuracy = OblaLio.Geometry.Accuracy;


namespace OblaLio.UserInterface.Snap
{



    //! [SnapProvider]
    class SnapFaceParallel : SnapProvider, ISolidSnapProvider
    {
        /// <summary>
        /// Handed to each new instance so a datum snap can take its drawn size from the active
        /// view's datum display.
        /// </summary>
        private OblaLio.UserInterface.IInteractionWindow window;

        public SnapFaceParallel( ISnapManager snapManager, OblaLio.UserInterface.IInteractionWindow window) : base(window.RootContext)
        {
            this.window = window;
        }
        #region ISnapProvider Members

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            //skip undefined snap
            if (snapInfo.Candidate == null)
                yield break;
            //filter acpetable objects for this snap

            if (!(snapInfo.ReferenceObject is INominalFace)
                && !(snapInfo.ReferenceObject is INominalEdge)
                && !(snapInfo.ReferenceObject is ISketchCurve)
                && !(snapInfo.ReferenceObject is IDatum)
            )
                yield break;

            //make sure the new object is planar face
            var snapFaceToCheck = snapInfo.Candidate.Bounded as SnapFaceCandidate;
            var planeToCheck = snapInfo.Candidate.Bounded as IDatum;
            if (snapFaceToCheck == null && planeToCheck == null)
                yield break;

            // A face candidate qualifies only if its surface is an IPlane; a datum's plane is used
            // only while the datum is not deleted.
            IPlane planeSele = null;
            if (snapFaceToCheck != null)
            {
                planeSele = snapFaceToCheck.Surface as IPlane;
                if (planeSele == null)
                    yield break;
            }
            if (planeSele == null && planeToCheck != null)
            {
                if (!planeToCheck.IsDeleted)
                    planeSele = planeToCheck.Plane;
            }

            if (planeSele == null)
                yield break;


            //check reference plane
            IPlane refPlane = snapInfo.ReferencePlane;
            // When candidate and reference face are the same object, a real face is never snapped
            // to itself; when both are null (a datum candidate with no reference face) the check
            // continues only if ReferencePlane was supplied.
            if (snapFaceToCheck == snapInfo.ReferenceFace) //plane or datum
            {
                //the faceselected is same with referenec face & reference plane==null
                if (snapFaceToCheck != null || refPlane == null)
                    yield break;
            }
            if (refPlane == null && snapInfo.ReferenceFace != null)
            {
                // Without an explicit reference plane, the reference face's midpoint and normal
                // define one.
                refPlane = new Plane(snapInfo.ReferenceFace.MidPoint, snapInfo.ReferenceFace.Normal);
            }
            //make sure there is a reference plane
            if (refPlane == null)
                yield break;

            //check snap condition
            if (!refPlane.DirZ.IsParallelTo(planeSele.DirZ))
                yield break;

            // Coincident planes are excluded even though they are parallel, since they would give
            // a zero offset.
            if (Plane.Coincident(refPlane, planeSele))
                yield break;

            //calculate parallel plane
            double offset = Abs(Vector.Dot(planeSele.Origin - refPlane.Origin, refPlane.DirZ));
            // Offset is the distance between the planes along the reference normal. Example:
            // reference origin (0,0,0), DirZ (0,0,1) and candidate origin (3,4,5) give offset 5,
            // which yields an instance only if 5 exceeds LengthAccuracy, is below HitDistance, and
            // the candidate is not a fillet.
            if (offset > Accuracy.LengthAccuracy &&
                offset < snapInfo.HitDistance && !snapInfo.Candidate.IsFillet())
                yield return Instance(snapInfo, refPlane);
        }

        /// <summary>
        /// Once a face candidate or datum has an entry in instances, later calls return that entry,
        /// so referencePlane only affects the first instance built for each key.
        /// </summary>
        private SnapInstance Instance(SnapInfo snapInfo, IPlane referencePlane)
        {
            SnapInstance instance;

            SnapFaceCandidate snapFaceToCheck = snapInfo.Candidate.Bounded as SnapFaceCandidate;
            var planeToCheck = snapInfo.Candidate.Bounded as IDatum;
            if (snapFaceToCheck != null)
            {
                if (instances.TryGetValue(snapFaceToCheck, out instance))
                    return instance;
            }

            if (planeToCheck != null)
            {
                if (instances.TryGetValue(planeToCheck, out instance))
                    return instance;
            }

            // The face key is checked first, so an entry is stored under the datum only when the
            // candidate is not a face candidate.
            instance = new SnapFaceInstance(snapInfo, window, referencePlane, Category);
            //basic instance will be cached
            if (snapFaceToCheck != null)
                instances.Add(snapFaceToCheck, instance);
            else if (planeToCheck != null)
                instances.Add(planeToCheck, instance);
            return instance;
        }

        /// <summary>
        /// Always true for this provider.
        /// </summary>
        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapFaceParallel; }
        }

        public SnapType Type { get { return SnapType.SnapFaceParallel; } }
        #endregion
    }
    //! [SnapProvider]
}
