using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A planar derived geometry specified by an orientation matrix and a derived origin.
    /// </summary>
    [Serializable]
    public class StaticOrientationPlaneGeometry : DerivedGeometryBase, IDerivedPlanarGeometry, ICopyRemappable<IDerivedObject>
    {
        /// <summary>
        /// Must be non-null once constructed; every evaluation, validity and remap call goes
        /// through it.
        /// </summary>
        private IDerivedPointGeometry origin;
        /// <summary>
        /// Only DirX and DirY are used to span the plane, so a non-orthonormal matrix would give a
        /// skewed plane.
        /// </summary>
        private Matrix orientation;     // must be orthonormal

        #region ICopyReversible<IDerivedGeometry> Members
        /// <summary>
        /// Creates a reversed copy of the derived geometry.
        /// </summary>
        /// <returns>The reversed copy</returns>
        public IDerivedGeometry GetReversedCopy()
        {
            // Reversal doesn't make sense for this geometry.
            return (IDerivedGeometry)MemberwiseClone();
        }

        /// <summary>
        /// Explicit interface forwarder so the same clone serves the IDerivedObject contract.
        /// </summary>
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }
        #endregion

        #region ICopyFreezeable<IDerivedGeometry> Members
        /// <summary>
        /// Returns a copy of this IDerivedGeometry such that no components involved directly
        /// or indirectly in the construction or evaluation this IDerivedGeometry can be modified
        /// or deleted via Content Modification functionality For instance this isn't possible via
        /// the End User API or for ops for which IOrderedOp.MayModify implementations exist.
        /// This operation will leave undone behind an entry visually identical to the original by
        /// copying components as necessary.
        /// </summary>
        /// <param name="context">The context which this operation will walk into the past.</param>
        /// <param name="freezePredicate">A predicate. If it evaluates to false on an evaluation then a copy of it
        /// will be made if it cannot otherwise by frozen (if possible the order will be changed otherwise to produce
        /// rollover and a dependent modification).</param>
        /// <returns>The frozen copy</returns>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Freezing doesn't make sense for this geometry.
            return (StaticOrientationPlaneGeometry)MemberwiseClone();
        }

        /// <summary>
        /// Explicit interface forwarder; the orientation is fixed, so freezing is just a shallow
        /// clone.
        /// </summary>
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the StaticOrientationPlaneGeometry class.
        /// </summary>
        /// <param name="orientation">A matrix representing the orientation of the plane; this matrix must be orthonormal</param>
        /// <param name="origin">The origin of the plane</param>
        public StaticOrientationPlaneGeometry(Matrix orientation, IDerivedPointGeometry origin)
        {
            Argument.IsNotNull("null orientation", orientation);
            Argument.IsNotNull("null origin", origin);
            this.origin = origin;
            this.orientation = orientation;
        }

        /// <summary>
        /// Initializes a new instance of the StaticOrientationPlaneGeometry class with default values
        /// </summary>
        protected StaticOrientationPlaneGeometry()
        {
        }

        #region IDerivedPlanarGeometry Members

        /// <inheritdoc/>
        public IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // Origin is evaluated in model space (false) regardless of forcePaperSpace; a null
            // origin result gives a null plane.
            IPointCurve originGeom = origin.GetDerivedGeometry(context, false);
            if (originGeom == null)
                return null;
            // The plane's axes come from the stored matrix, never from the context, so the plane
            // only moves when the origin does.
            return new Plane(originGeom.Origin, orientation.DirX, orientation.DirY);
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <inheritdoc/>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // Only the origin contributes determinants; the orientation matrix depends on nothing
            // in the document.
            return origin.Determinants(context);
        }

        /// <inheritdoc/>
        public bool IsValid(IDocument doc)
        {
            // Checks the origin first, so a null origin throws here rather than returning false.
            return origin.IsValid(doc) && orientation != null;
        }

        /// <inheritdoc/>
        public bool IsDependentOn(IEvaluation eval)
        {
            return origin.IsDependentOn(eval);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion

        /// <inheritdoc/>
        protected override bool EqualData(IDerivedGeometry other)
        {
            // Only another StaticOrientationPlaneGeometry can be equal; a ViewPlaneGeometry with
            // the same plane is not.
            StaticOrientationPlaneGeometry geo = other as StaticOrientationPlaneGeometry;
            if (geo == null)
                return false;
            return origin.Equals(geo.origin)
                && orientation.Equals(geo.orientation);
        }

        #region ICopyRemappable<IDerivedGeometry> Members

        /// <summary>
        /// Tries to create a copy of this DerivedGeometry so that it belongs to another context
        /// </summary>
        /// <param name="myOldContext">The context the geometry currently belongs to.</param>
        /// <param name="myNewContext">The context the copy will belong to.</param>
        /// <param name="remapDelegate">A method to delegate remapping evaluations to the new context.</param>
        /// <param name="copy">The copy, if successful, or null</param>
        /// <returns>True for success, false otherwise</returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            // Adapts the IDerivedGeometry overload to the IDerivedObject out parameter; copy is
            // null whenever false is returned.
            IDerivedGeometry geo;
            var ok = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geo);
            copy = geo;
            return ok;
        }

        /// <summary>
        /// Tries to create a copy of this DerivedGeometry so that it belongs to another context
        /// </summary>
        /// <param name="myOldContext">The context the geometry currently belongs to.</param>
        /// <param name="myNewContext">The context the copy will belong to.</param>
        /// <param name="remapDelegate">A method to delegate remapping evaluations to the new context.</param>
        /// <param name="copy">The copy, if successful, or null</param>
        /// <returns>True for success, false otherwise</returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // A default-constructed instance has no origin and cannot be remapped.
            if (origin == null)
                return false;
            IDerivedGeometry origGeo;
            if (!origin.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out origGeo))
                return false;
            // The remapped origin must still be a point geometry, or no plane can be built from
            // it.
            var newOrigin = origGeo as IDerivedPointGeometry;
            if (newOrigin == null)
                return false;
            // The orientation matrix is shared with the copy rather than remapped, because it
            // refers to no evaluation.
            copy = new StaticOrientationPlaneGeometry(orientation, newOrigin);
            return true;
        }

        /// <summary>
        /// Tries to create a copy of this DerivedGeometry so that it belongs to another context
        /// </summary>
        /// <param name="remapDelegate">A method to delegate remapping the derived geometry to be self-consistent.</param>
        /// <param name="copy">The copy, if successful, or null</param>
        /// <returns>True for success, false otherwise</returns>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geo;
            var ok = TryCreateRemappedCopy(remapDelegate, out geo);
            copy = geo;
            return ok;
        }

        /// <summary>
        /// Tries to create a copy of this DerivedGeometry so that it belongs to another context
        /// </summary>
        /// <param name="remapDelegate">A method to delegate remapping the derived geometry to be self-consistent.</param>
        /// <param name="copy">The copy, if successful, or null</param>
        /// <returns>True for success, false otherwise</returns>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            // Unlike the context-based overload, this one does not test origin for null first.
            copy = null;
            IDerivedGeometry origGeo;
            if (!origin.TryCreateRemappedCopy(remapDelegate, out origGeo))
                return false;
            var newOrigin = origGeo as IDerivedPointGeometry;
            if (newOrigin == null)
                return false;
            copy = new StaticOrientationPlaneGeometry(orientation, newOrigin);
            return true;
        }

        #endregion
    }
}
