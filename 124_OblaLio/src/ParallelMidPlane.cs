/*
 * Derives the plane midway between two referenced planes, holding only the two input references
 * and recomputing the result on each evaluation. The public constructor accepts any pair without
 * checking it, so parallelism is enforced only inside GetDerivedGeometry, which returns null for
 * non-parallel inputs. Freezing, determinants, validity, dependency, equality and both remapping
 * paths forward to input A and then input B, and rebuild a new instance from the results.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class ParallelMidPlane : DerivedGeometryBase, IDerivedPlanarGeometry
    {
        /// <summary>
        /// Input planes; A also supplies the orientation of the result.
        /// </summary>
        private readonly IDerivedPlanarGeometry geomA;
        private readonly IDerivedPlanarGeometry geomB;

        /// <summary>
        /// Returns a shallow MemberwiseClone, so the copy shares both input references and the
        /// base-class state.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// Freezes A, then B, and returns null if either frozen copy is missing or not planar. The
        /// pair goes to the public constructor, so no parallelism check happens at this point.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var frozenA = geomA.GetFrozenCopy(context, freezePredicate) as IDerivedPlanarGeometry;
            if ( frozenA == null )
                return null;

            var frozenB = geomB.GetFrozenCopy( context, freezePredicate ) as IDerivedPlanarGeometry;
            if (frozenB == null)
                return null;

            return new ParallelMidPlane(frozenA, frozenB);
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy( context, freezePredicate );
        }

        public ParallelMidPlane( IDerivedPlanarGeometry geomA, IDerivedPlanarGeometry geomB )
        {
            this.geomA = geomA;
            this.geomB = geomB;
        }

        protected ParallelMidPlane(ParallelMidPlane other)
            : base(other)
        {
            if (other != null)
            {
                geomA = other.geomA;
                geomB = other.geomB;
            }
        }

        /// <summary>
        /// Copies everything from other, then overrides only the inputs passed as non-null.
        /// </summary>
        protected ParallelMidPlane(ParallelMidPlane other, IDerivedPlanarGeometry geomA, IDerivedPlanarGeometry geomB)
            : this(other)
        {
            if (geomA != null)
                this.geomA = geomA;
            if (geomB != null)
                this.geomB = geomB;
        }

        protected ParallelMidPlane()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        #region IHasDeterminants implementation

        /// <summary>
        /// Lists A's determinants followed by B's without removing duplicates.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            var list = new List<IEvaluation>();
            list.AddRange(geomA.Determinants(context));
            list.AddRange(geomB.Determinants(context));
            return list;
        }

        #endregion

        #region ICheckIsValid implementation

        public bool IsValid(IDocument doc)
        {
            return geomA.IsValid(doc) && geomB.IsValid(doc);
        }

        #endregion

        #region IEvaluation implementation

        /// <summary>
        /// True when either input depends on the evaluation; B is asked only if A reports false.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            return geomA.IsDependentOn(eval) || geomB.IsDependentOn(eval);
        }

        #endregion

        #region IDerivedGeometry implementation

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Matches only another instance of this class whose inputs are each Equals in the same
        /// order, so swapping A and B gives an unequal object even though it would describe the
        /// same position.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            var otherGeom = other as ParallelMidPlane;
            if (otherGeom == null) return false;
            return geomA.Equals(otherGeom.geomA) && geomB.Equals(otherGeom.geomB);
        }

        #endregion

        #region IDerivedPlanarGeometry implementation

        /// <summary>
        /// Re-evaluates the inputs to the geometry, creates a new geometry object, and returns it.
        /// </summary>
        /// <param name="context">A context that will specify the context for resolving the input references and any local coordinate space.</param>
        /// <param name="forcePaperSpace">Indicates whether the paperspace context should be forced when evaluating the underlying references.</param>
        /// <remarks>
        /// If the context is <b>null</b>, the underlying references will be resolved as though they were evaluated in moniker context (ie. the local coordinate space of the owning component will be ignored).
        /// </remarks>
        /// <returns>Returns the re-evaluated geometric object, or <b>null</b> if the operation failed.</returns>
        public IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // B is resolved only when A resolved, so a failing A skips B's evaluation entirely.
            var planeA = geomA.GetDerivedGeometry(context, forcePaperSpace);
            if ( planeA == null ) return null;

            var planeB = geomB.GetDerivedGeometry(context, forcePaperSpace);
            if ( planeB == null ) return null;

            // For parallel planes, the midpoint of any point on A and any point on B lies on the
            // mid-plane, so the two origins are enough. Example: origins (0,0,0) and (4,2,10) with
            // normal (0,0,1) give a plane through (2,1,5) with normal (0,0,1).
            var dirA = planeA.DirZ;
            var dirB = planeB.DirZ;
            var originA = planeA.Origin;
            var originB = planeB.Origin;

            // planes must be parallel to construct a valid result
            if ( dirA.IsParallelTo( dirB ) )
                return new Plane( Point3D.GetMidPoint( originA, originB ), dirA );

            // Normals that are not parallel, as with intersecting planes, produce no result.
            return null;
        }

        public bool TryCreateRemappedCopy( IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy )
        {
            IDerivedGeometry geometry;
            var result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geometry);
            copy = geometry;
            return result;
        }

        /// <summary>
        /// Fails if either input is null, either remap fails, or either remapped copy is not
        /// planar. A is remapped before B. The copy comes from the public constructor, so the
        /// base-class state of this is not carried into it.
        /// </summary>
        public bool TryCreateRemappedCopy( IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy )
        {
            copy = null;

            if (geomA == null || geomB == null) return false;

            IDerivedGeometry geomNewA;
            if (!geomA.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geomNewA))
                return false;

            IDerivedGeometry geomNewB;
            if (!geomB.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geomNewB))
                return false;

            var geomSpecialNewA = geomNewA as IDerivedPlanarGeometry;
            var geomSpecialNewB = geomNewB as IDerivedPlanarGeometry;
            if (geomSpecialNewA == null || geomSpecialNewB == null) return false;

            copy = new ParallelMidPlane(geomSpecialNewA, geomSpecialNewB);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geometry;
            var result = TryCreateRemappedCopy(remapDelegate, out geometry);
            copy = geometry;
            return result;
        }

        /// <summary>
        /// Moniker-driven counterpart of the remapping above, with the same order and type checks,
        /// and building the copy from the public constructor.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            IDerivedGeometry newA;
            if (!geomA.TryCreateRemappedCopy(remapDelegate, out newA))
                return false;

            IDerivedGeometry newB;
            if (!geomB.TryCreateRemappedCopy(remapDelegate, out newB))
                return false;

            var newGeomPlaneA = newA as IDerivedPlanarGeometry;
            var newGeomPlaneB = newB as IDerivedPlanarGeometry;
            if (newGeomPlaneA == null || newGeomPlaneB == null) return false;

            copy = new ParallelMidPlane(newGeomPlaneA, newGeomPlaneB);
            return true;
        }
        #endregion
    }
}
