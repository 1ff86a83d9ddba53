/*
 * Finds the faces a ray passes close to, for snapping, by testing each visible face's bounding
 * box, grown by hitRadius, against the ray and then filtering by surface type and by the ray's
 * angle to the face. Each GetAdjacentFaces overload first asks TryGetRecursiveSnap whether its
 * seed sits in an occurrence outside model space. If so, a second helper is built with the
 * transformed ray and the instance path, the search runs against the master geometry, and AddFace
 * maps each hit back along that path. Results go into a Set, so a face reached twice is returned
 * once. Each face gets the cheap surface-type test first, then the box test, then the angle test.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Helps snap to adjacent faces of a specific body, or to any faces if no body is specified.
    /// Returns all faces that intersect the point, not just the closest face, as the geometry is too thin to snap between to far edges reliably.
    /// </summary>
    public class AdjacentFaceSnapHelper
    {
        /// <summary>
        /// Creates a snap helper for the given ray
        /// </summary>
        public AdjacentFaceSnapHelper(ILine ray, double hitRadius, SnapCandidateTypes snapCandidateTypes)
            : this(ray, hitRadius, EmptyList<IInstance>.Default, snapCandidateTypes)
        { }

        /// <summary>
        /// The public constructor passes an empty path, so only helpers built by
        /// TryGetRecursiveSnap carry instances to map results through.
        /// </summary>
        private AdjacentFaceSnapHelper(ILine ray, double hitRadius, IList<IInstance> path, SnapCandidateTypes snapCandidateTypes)
        {
            this.ray = ray;
            this.hitRadius = hitRadius;
            this.path = path;
            this.snapCandidateTypes = snapCandidateTypes;
        }

        /// <summary>
        /// Null and mesh faces are always rejected. Planes pass only in the three modes listed, and
        /// every other surface type passes in any mode.
        /// </summary>
        internal bool IsValidSurfaceType(IFace face)
        {
            if (face == null)
                return false;
            if (face.SurfaceType == SurfaceType.Mesh)
                return false;
            if (face.SurfaceType == SurfaceType.Plane)
            {
                switch (snapCandidateTypes)
                {
                    case SnapCandidateTypes.ParallelPlanes:
                    case SnapCandidateTypes.AllPlanes:
                    case SnapCandidateTypes.WithAxisAndPlanes:
                        return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// For a plane, the absolute dot of its normal with the ray direction is the cosine of the
        /// angle between them. ParallelPlanes needs that cosine within the angular threshold of 1,
        /// so the normal runs nearly along the ray. AllPlanes only needs it above the threshold,
        /// which drops planes seen almost edge-on. WithAxisAndPlanes takes every plane, and any
        /// other mode rejects planes.
        /// </summary>
        internal bool IsValidCandidate(IFace face)
        {
            if (face == null)
                return false;
            var surf = face.Surface;
            if (surf is IPlane plane)
            {
                switch (snapCandidateTypes)
                {
                    case SnapCandidateTypes.ParallelPlanes:
                        {
                            double cosVal = System.Math.Abs(Vector.Dot(plane.DirZ, ray.Direction));
                            if (cosVal > 1.0 - UIAccuracy.AngularThreshold)
                                return true;
                        }
                        break;
                    case SnapCandidateTypes.AllPlanes:
                        {
                            double cosVal = System.Math.Abs(Vector.Dot(plane.DirZ, ray.Direction));
                            if (cosVal > UIAccuracy.AngularThreshold)
                                return true;
                        }
                        break;
                    case SnapCandidateTypes.WithAxisAndPlanes:
                        return true;
                }
                return false;
            }

            // Axis-bearing surfaces always pass. Any other non-planar face uses its normal in the
            // same test as AllPlanes.
            if (surf is IHasAxis)
                return true;

            if (System.Math.Abs(Vector.Dot(FaceGeometry.Normal(face), ray.Direction)) > UIAccuracy.AngularThreshold)
                return true;

            return false;
        }

        private void AddFace(INominalFace nomFace, ICollection<INominalFace> candidates)
        {
            // With no path the face is already in the caller's space. Otherwise it is swapped for
            // its equivalent occurrence along the stored instances, so callers get faces in their
            // own context.
            if (path.Count < 1)
                candidates.Add(nomFace);
            else
                candidates.Add(Occurrence.GetEquivalentOccurrence(path, nomFace));
        }

        private bool TryGetRecursiveSnap<TEvaluation>(TEvaluation seed, out AdjacentFaceSnapHelper originalSnapper,
            out TEvaluation originalSeed)
            where TEvaluation : class, IEvaluation
        {
            IPart rootMasterPart;
            IList<IInstance> instanceList;
            Matrix transform;
            // Redirect only when the seed has no model space and resolves into a root master part
            // through at least one instance. The ray is carried by the inverse of the returned
            // transform so it can be tested against the master geometry.
            if (Part.GetModelSpace(seed) == null &&
                Part.TryGetObjectInRootPartMasterSpace(seed, out rootMasterPart, out originalSeed, out instanceList, out transform) &&
                        instanceList.Count > 0)
            {
                var matrix = transform.Inverse;
                originalSnapper = new AdjacentFaceSnapHelper(ray.CreateTransformedCopy(matrix), hitRadius, instanceList, snapCandidateTypes);
                return true;
            }
            // On failure the seed is handed back unchanged and no nested helper exists.
            originalSnapper = null;
            originalSeed = seed;
            return false;
        }
        /// <summary>
        /// Gets the nearby faces to the supplied face.
        /// </summary>
        public ICollection<INominalFace> GetAdjacentFaces(INominalFace seedFace)
        {
            AdjacentFaceSnapHelper originalSnapper;
            INominalFace originalSeed;
            // The nested helper repeats this check on the master seed before searching.
            if (TryGetRecursiveSnap(seedFace, out originalSnapper, out originalSeed))
                return originalSnapper.GetAdjacentFaces(originalSeed);

            var adjacentFaces = new Set<INominalFace>();
            // Searches every body of the seed face's grandparent. Deleted faces and the seed
            // itself are skipped.
            foreach (var body in seedFace.Parent.Parent.Bodies)
            {
                if (!AppearanceExtensions.IsVisible(body)) continue;
                foreach (var face in body.Faces)
                {
                    if (face.IsDeleted || face == seedFace)
                        continue;
                    var modelerFace = face.ModelerFace;
                    if (!IsValidSurfaceType(modelerFace)) continue;
                    // Growing the box by hitRadius lets a ray that narrowly misses the face's box
                    // still count. The entry and exit distances are not used.
                    var box = modelerFace.GetBoundingBox(Matrix.Identity);
                    box = box.Inflate(hitRadius);
                    bool intersect = box.Intersect(
                        ray, out double low, out double high);
                    if (!intersect) continue;

                    if (!IsValidCandidate(modelerFace)) continue;

                    AddFace(face, adjacentFaces);

                }
            }
            return adjacentFaces;
        }

        /// <summary>
        /// Gets the nearby faces to the supplied part (only searches in the part, so can be more efficient then going via body)
        /// </summary>
        public ICollection<INominalFace> GetAdjacentFaces(IPart part)
        {
            AdjacentFaceSnapHelper originalSnapper;
            IPart originalSeed;
            if (TryGetRecursiveSnap(part, out originalSnapper, out originalSeed))
                return originalSnapper.GetAdjacentFaces(originalSeed);

            var adjacentFaces = new Set<INominalFace>();
            // Unlike the face overload, this walks the part's bodies and does not skip deleted
            // faces.
            foreach (var body in part.WalkAllBodies)
            {
                if (!AppearanceExtensions.IsVisible(body)) continue;
                foreach (var face in body.Faces)
                {
                    var modelerFace = face.ModelerFace;
                    if (!IsValidSurfaceType(modelerFace)) continue;
                    var box = modelerFace.GetBoundingBox(Matrix.Identity);
                    box = box.Inflate(hitRadius);
                    bool intersect = box.Intersect(ray, out _, out _);
                    if (!intersect) continue;

                    if (!IsValidCandidate(modelerFace)) continue;

                    AddFace(face, adjacentFaces);
                }
            }
            return adjacentFaces;
        }

        /// <summary>
        /// These are set once in the constructor and shared by both searches.
        /// </summary>
        private ILine ray;
        private double hitRadius;
        private SnapCandidateTypes snapCandidateTypes;

        //The path to the seed face, if any
        private IList<IInstance> path;
    }
}
