/*
 * Builds a plane parallel to a referenced plane and passing through a referenced axis, keeping
 * only the two input references and recomputing the plane on every evaluation. TryCreate admits an
 * instance only when the resolved axis is perpendicular to the plane's normal. GetDerivedGeometry
 * later re-resolves both inputs and derives the result from two cross products anchored at the
 * axis origin. Freezing, validity, dependency, equality and remapping each forward to the axis
 * first and then to the plane.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    [Serializable]
    public class OffsetPlaneThroughAxis : DerivedGeometryBase, IDerivedPlanarGeometry
    {
        private readonly IDerivedAxisGeometry axisGeometry;
        private readonly IDerivedPlanarGeometry planeGeometry;

        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        #region properties

        public IDerivedAxisGeometry AxisGeometry
        {
            get { return axisGeometry; }
        } 

        #endregion

        /// <summary>
        /// Freezes the axis, then the plane, and returns null if either frozen copy is missing or
        /// not of the expected interface. The pair is rebuilt through TryCreate, so frozen inputs
        /// that fail its check also yield null.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var frozenAxis = axisGeometry.GetFrozenCopy(context, freezePredicate) as IDerivedAxisGeometry;
            if (frozenAxis == null)
                return null;

            var frozenPlane = planeGeometry.GetFrozenCopy(context, freezePredicate) as IDerivedPlanarGeometry;
            if (frozenPlane == null)
                return null;

            return TryCreate( frozenAxis, frozenPlane, context );
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        #region factory methods

        /// <summary>
        /// Resolves both inputs with forcePaperSpace set. It returns null, with a trace, when
        /// either input cannot be resolved or the axis direction is not perpendicular to the plane
        /// normal. On success it wraps the unresolved references, not the resolved geometry.
        /// </summary>
        public static IDerivedPlanarGeometry TryCreate(IDerivedAxisGeometry axisGeometry, IDerivedPlanarGeometry planeGeometry, IEvalContext context)
        {
            if (axisGeometry == null || planeGeometry == null)
                return null;

            var plane = planeGeometry.GetDerivedGeometry(context, true);
            var axis = axisGeometry.GetDerivedGeometry( context, true );
            if ( plane == null || axis == null ) {
                System.Diagnostics.Trace.WriteLine( Debug.GetMethodName() + ": cannot resolve input reference(s)" );
                return null;
            }
            if ( !axis.Direction.IsPerpendicularTo( plane.DirZ ) ) {
                System.Diagnostics.Trace.WriteLine( Debug.GetMethodName() + ": axis was not parallel to plane" );
                return null;
            }
            return new OffsetPlaneThroughAxis( axisGeometry, planeGeometry );
        }

        protected OffsetPlaneThroughAxis( IDerivedAxisGeometry axisGeometry, IDerivedPlanarGeometry planeGeometry )
        {
            this.axisGeometry = axisGeometry;
            this.planeGeometry = planeGeometry;
        }

        protected OffsetPlaneThroughAxis(OffsetPlaneThroughAxis other) : base( other )
        {
            if (other != null) {
                axisGeometry = other.axisGeometry;
                planeGeometry = other.planeGeometry;
            }
        }

        /// <summary>
        /// Starts from a full copy of other, then replaces only the inputs passed as non-null, so a
        /// null argument keeps other's reference.
        /// </summary>
        protected OffsetPlaneThroughAxis(OffsetPlaneThroughAxis other, IDerivedAxisGeometry axisGeometry, IDerivedPlanarGeometry planeGeometry)
            : this(other)
        {
            if (axisGeometry != null)
                this.axisGeometry = axisGeometry;
            if (planeGeometry != null)
                this.planeGeometry = planeGeometry;
        }

        protected OffsetPlaneThroughAxis()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion

        #region IHasDeterminants implementation

        /// <summary>
        /// Concatenates the axis determinants and then the plane determinants without removing
        /// duplicates, so an evaluation shared by both inputs appears twice.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            var list = new List<IEvaluation>();
            list.AddRange(axisGeometry.Determinants(context));
            list.AddRange(planeGeometry.Determinants(context));
            return list;
        }

        #endregion

        #region ICheckIsValid implementation

        public bool IsValid(IDocument doc)
        {
            return axisGeometry.IsValid(doc) && planeGeometry.IsValid(doc);
        }

        #endregion

        #region IEvaluation implementation

        public bool IsDependentOn(IEvaluation eval)
        {
            if (eval == null) return false;
            return axisGeometry.IsDependentOn(eval) || planeGeometry.IsDependentOn(eval);
        }

        #endregion

        #region IDerivedGeometry implementation

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Compares the input references with Equals, not the resolved geometry.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            var otherGeom = other as OffsetPlaneThroughAxis;
            if (otherGeom == null) return false;
            return axisGeometry.Equals(otherGeom.axisGeometry) && 
                planeGeometry.Equals(otherGeom.planeGeometry);
        }

        #endregion

        #region IDerivedPlanarGeometry implementation

        /// <summary>
        /// Re-resolves both inputs in the caller's mode on each call rather than caching.
        /// TryCreate's perpendicularity check is not repeated here; only degenerate cross products
        /// return null.
        /// </summary>
        public IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            var axis = axisGeometry.GetDerivedGeometry(context, forcePaperSpace);
            var plane = planeGeometry.GetDerivedGeometry(context, forcePaperSpace);
            if (axis == null || plane == null) {
                System.Diagnostics.Trace.WriteLine( Debug.GetMethodName() + " null geometric references found" );
                return null;
            }

            // Cross product of the plane normal with the axis direction. It is zero when the axis
            // runs along the normal, which is the first null case.
            var resultDirZ = Direction.Cross( plane.DirZ, axis.Direction );
            if ( resultDirZ.IsZero ) return null;

            // Crossing the axis direction with that vector gives a vector perpendicular to the
            // axis; when the axis is perpendicular to the normal, this vector is parallel to the
            // normal. Example: normal (0,0,1) and axis (1,0,0) give (0,1,0), then (0,0,1).
            var resultDirX = Direction.Cross( axis.Direction, resultDirZ );
            if ( resultDirX.IsZero ) return null;

            // Anchoring at the axis origin makes the plane contain the axis; resultDirX fills the
            // slot that ParallelMidPlane fills with a normal.
            return new Plane( axis.Origin, resultDirX );
        }

        #endregion

        #region ICopyRemappable<IDerivedObject> Members

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geometry;
            var result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geometry);
            copy = geometry;
            return result;
        }

        /// <summary>
        /// Both inputs must be non-null. The axis is remapped before the plane, and a failed remap
        /// or a result of the wrong interface returns false. The copy comes from the copy
        /// constructor of this, so base-class state carries over, and TryCreate's perpendicularity
        /// check is not repeated.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            if (axisGeometry == null || planeGeometry == null) return false;

            IDerivedGeometry newAxis;
            if (!axisGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newAxis))
                return false;

            IDerivedGeometry newPlane;
            if (!planeGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newPlane))
                return false;

            var axis = newAxis as IDerivedAxisGeometry;
            var plane = newPlane as IDerivedPlanarGeometry;
            if (axis == null || plane == null) return false;

            copy = new OffsetPlaneThroughAxis(this, axis, plane);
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
        /// Same sequence driven by moniker remapping, but the result comes from the two-argument
        /// constructor, so base-class state is not copied from this.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            IDerivedGeometry newAxis;
            if (!axisGeometry.TryCreateRemappedCopy(remapDelegate, out newAxis))
                return false;

            IDerivedGeometry newPlane;
            if (!planeGeometry.TryCreateRemappedCopy(remapDelegate, out newPlane))
                return false;

            var axis = newAxis as IDerivedAxisGeometry;
            var plane = newPlane as IDerivedPlanarGeometry;
            if (axis == null || plane == null) return false;

            copy = new OffsetPlaneThroughAxis(axis, plane);
            return true;
        }

        #endregion
    }
}
