using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using OblaLio.Modeler;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A planar derived geometry specified by a drawing view and a derived origin.
    /// </summary>
    [Serializable]
    public class ViewPlaneGeometry : DerivedGeometryBase, IDerivedPlanarGeometry, ICopyRemappable<IDerivedObject>
    {
        /// <summary>
        /// The origin is read in the context of the orientation element's source part, not the
        /// drawing's context.
        /// </summary>
        IDerivedPointGeometry origin;
        /// <summary>
        /// Stored as a moniker so the plane follows later changes to the view orientation.
        /// </summary>
        IMoniker<IOrientationElement> orientationMoniker;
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
        /// Explicit interface forwarder; reversal returns a shallow clone.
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
            // The origin is frozen first; if it cannot be frozen, the whole plane freezes to null.
            IDerivedPointGeometry frozenOrigin = origin.GetFrozenCopy(context, freezePredicate) as IDerivedPointGeometry;
            if (frozenOrigin == null)
                return null;
            IOrientationElement ie;
            // Resolved with the unfrozen origin and moniker, so freezing needs a resolvable
            // orientation in this context.
            var pointCurve = DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, orientationMoniker, origin, out ie);
            if (pointCurve == null || ie == null)
                return null;
            // When the predicate accepts the orientation, the live link is replaced by a fixed
            // matrix; the inverse transform is stored because GetDerivedGeometry also reads axes
            // from Transform.Inverse.
            if (freezePredicate(ie))
                return new StaticOrientationPlaneGeometry(ie.Transform.Inverse, frozenOrigin);
            // Otherwise the link to the orientation element is kept, re-targeted through that
            // element's own moniker.
            return new ViewPlaneGeometry(ie.Moniker, frozenOrigin);
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        #endregion

        /// <summary>
        /// If the origin can be resolved in the geometry graph, returns an IndependentPointGeometry matching that origin;
        /// Returns null otherwise.
        /// </summary>
        /// <param name="context">The evaluation context of the origin evaluation within this.</param>
        /// <returns>The IIndependentPointGeometry that always resolves to the moniker this geometry originally used as an origin</returns>
        public IDerivedPointGeometry GetIndependentOrigin(IEvalContext context)
        {
            IDerivedPointGeometry independentOrigin;
            // Null covers every failure, including an unresolvable orientation or a part with no
            // standard component.
            if (DrawingDerivedGeometryHelper.TryGetIndependentOrigin(context, orientationMoniker, origin, out independentOrigin))
                return independentOrigin;
            return null;
        }

        /// <summary>
        /// Initializes a new instance of the ViewPlaneGeometry class.
        /// </summary>
        /// <param name="view">The drawing view</param>
        /// <param name="origin">The origin of the plane</param>
        public ViewPlaneGeometry(IDrawingView view, IDerivedPointGeometry origin)
        {
            Argument.IsNotNull("null view", view);
            Argument.IsNotNull("null origin", origin);
            // The orientation is taken from the master detail source, so a detail view shares its
            // master's plane.
            view = view.MasterDetailSource;
            this.origin = origin;
            orientationMoniker = view.Orientation.Moniker;
        }

        /// <summary>
        /// Private constructor for copies that already have the orientation moniker and skip the
        /// view lookup.
        /// </summary>
        ViewPlaneGeometry(IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin)
        {
            Argument.IsNotNull("orientationMoniker", orientationMoniker);
            Argument.IsNotNull("null origin", origin);
            this.origin = origin;
            this.orientationMoniker = orientationMoniker;
        }

        /// <summary>
        /// Initializes a new instance of the ViewPlaneGeometry class with default values
        /// </summary>
        protected ViewPlaneGeometry()
        {
        }

        #region IDerivedPlanarGeometry Members

        /// <summary>
        /// Provides the derived plane geometry based in the specified working context.
        /// </summary>
        /// <param name="context">The working context</param>
        /// <returns>The derived plane</returns>
        public IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // Null is returned when either the orientation or the origin fails to resolve.
            IPointCurve pointCurve = DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, orientationMoniker, origin, out IOrientationElement ie);
            if (pointCurve == null || ie == null)
                return null;

            // Only the normal is taken from the orientation, so the in-plane axes are left to
            // Plane's own choice.
            return new Plane(pointCurve.Origin, ie.Transform.Inverse.DirZ);
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <inheritdoc/>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // Includes the orientation element as well as the origin's determinants in the source
            // part's context.
            return DrawingDerivedGeometryHelper.GetDeterminantsOfComponents(context, orientationMoniker, origin);
        }

        /// <inheritdoc/>
        public bool IsValid(IDocument doc)
        {
            return DrawingDerivedGeometryHelper.ComponentsAreValid(doc, orientationMoniker, origin);
        }

        /// <inheritdoc/>
        public bool IsDependentOn(IEvaluation eval)
        {
            IOrientationElement orientationElement = eval as IOrientationElement;
            // An orientation element counts as a dependency only when the stored moniker
            // resolves to it.
            if (orientationElement != null && orientationMoniker.ResolvesTo(orientationElement))
                return true;
            IDrawingView view = eval as IDrawingView;
            // A view counts as a dependency when the stored moniker resolves to that view's
            // orientation.
            if (view != null && orientationMoniker.ResolvesTo(view.Orientation))
                return true;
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
            ViewPlaneGeometry geo = other as ViewPlaneGeometry;
            if (geo == null)
                return false;
            // Equality compares the moniker, not the resolved orientation.
            return orientationMoniker.Equals(geo.orientationMoniker)
                && origin.Equals(geo.origin);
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
            IOrientationElement newOrient;
            IDerivedPointGeometry newOrigin;
            if (!DrawingDerivedGeometryHelper.TryCreateRemappedOfComponents<IDerivedPointGeometry>(myOldContext, myNewContext, remapDelegate, orientationMoniker, origin, out newOrient, out newOrigin))
                return false;
            // The new moniker is taken from the remapped orientation element against the new
            // context.
            copy = new ViewPlaneGeometry(newOrient.GetTargetMoniker(myNewContext), newOrigin);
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
            copy = null;

            // Both the orientation and the origin go through the same moniker remap; failure of
            // either yields false with copy null.
            IMoniker newIoMoniker = remapDelegate(orientationMoniker);
            if (newIoMoniker == null)
                return false;
            IMoniker<IOrientationElement> newOrientationMoniker = newIoMoniker as IMoniker<IOrientationElement>;
            if (newOrientationMoniker == null)
                return false;
            IDerivedGeometry origGeo;
            if ( !origin.TryCreateRemappedCopy(remapDelegate, out origGeo) )
                return false;
            var newOrigin = origGeo as IDerivedPointGeometry;
            if (newOrigin == null)
                return false;

            copy = new ViewPlaneGeometry(newOrientationMoniker, newOrigin);
            return true;
        }

        #endregion
    }
}
