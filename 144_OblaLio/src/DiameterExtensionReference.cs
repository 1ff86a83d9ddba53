/*
 * Refers to one extension line of a diameter dimension that is built around a circle-like
 * geometry, chosen by an index. Queries for determinants, validity, dependency, derived geometry
 * and extremes are forwarded to the wrapped item. GetProjectedGeometry builds a planar linear
 * cylinder dimension from the item and trims the extension line at the index, with the stored
 * creation version choosing how it is trimmed. Remapped copies keep the same index and version,
 * and equality compares the item and the index.
 */
using System;
using System.Collections.Generic;
using Geometry = OblaLio.Geometry;

namespace OblaLio
{
    [System.Serializable]
    public class DiameterExtensionReference :
        DerivedGeometryBase,
        IDerivedProjectedTrimmedCurve,
        IDerivedBoundedGeometry,
        IHasProjectedExtremes,
        IHasExtremes
    {
        /// <summary>
        /// The wrapped geometry. The forwarding members cast it to IHasDeterminants, ICheckIsValid
        /// or ICopyRemappable&lt;IDerivedGeometry&gt;, so it must implement each interface a caller
        /// uses, or the cast throws.
        /// </summary>
        IDerivedGeometry item;
        /// <summary>
        /// Picks the extension line of the built dimension. It is passed unchanged to both
        /// dimension lookups and is compared in EqualData.
        /// </summary>
        int index;

        /// <summary>
        /// Returns a shallow clone that keeps the same item and index, so the copy compares equal
        /// to this one under EqualData.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }
        #region ICopyReversible<IDerivedObject> Members

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        #endregion

        #region ICopyFreezeable<IDerivedObject> Members

        /// <summary>
        /// Also returns a shallow clone; the context and predicate are not read.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the DiameterExtensionReference class using 
        /// the specified geometry and extension line index.
        /// </summary>
        public DiameterExtensionReference(IDerivedGeometry item, int index)
            : this(item, index, BuildVersion.MajorReleaseVersions.R22X_INTERNAL)
        {
        }

        /// <summary>
        /// Also used by the remapping methods, which pass this instance's CreatedInVersion so that
        /// copies trim their lines the same way.
        /// </summary>
        private DiameterExtensionReference(IDerivedGeometry item, int index, BuildVersion.MajorReleaseVersions createdInVersion)
            : base(createdInVersion)
        {
            this.item = item;
            this.index = index;
        }

        protected DiameterExtensionReference()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return ((IHasDeterminants)item).Determinants(context);
        }

        public bool IsValid(IDocument doc)
        {
            return ((ICheckIsValid)item).IsValid(doc);
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            return ((IHasDeterminants)item).IsDependentOn(eval);
        }

        public OblaLio.Geometry.IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.item.GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The as-cast gives null for null or any other type, so those return false. Otherwise the
        /// wrapped items must be equal by their Equals and the indices must match.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            DiameterExtensionReference component = other as DiameterExtensionReference;
            if (component == null)
            {
                return false;
            }
            return (this.item.Equals(component.item) && (this.index == component.index));
        }

        #region IDerivedBoundedGeometry Members

        public OblaLio.Geometry.IBoundedSpatial GetBoundedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        #endregion

        #region IDerivedProjectedGeometry Members

        public Geometry.ITrimmedCurve GetProjectedGeometry(IEvalContext context, Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The delegate goes to the base overload. It returns null when the item is not a
            // circle geometry, when no valid dimension comes out for the plane, or when the
            // extension line at the index is missing.
            return this.GetProjectedGeometry(context, plane, forcePaperSpace, delegate
            {
                // For example, an ExtensionLineGap of 5 gives a gap of 0.5. The gap is used only
                // on the pre-R20 path when the reference interval is zero.
                double gap = DetailSettingsHelper.GetSettings(context).ExtensionLineGap / 10;

                IDerivedCircleGeometry circle = this.item as IDerivedCircleGeometry;

                // Check if `item` is a `IDerivedCircleGeometry`
                if (circle == null)
                    return null;

                ILinearDimensionGeometry dimGeo = DimensionCreationHelper.CreatePlanarLinearCylinderDimensionGeometry(
                    circle, Geometry.Matrix.Identity, Geometry.Matrix.Identity,
                    null, null, false, false, plane, context, this.CreatedInVersion);

                if (dimGeo == null || !dimGeo.IsValid)
                    return null;

                // Both lookups use the same index, so the interval and the curve describe the same
                // extension line.
                Geometry.Interval subRange = dimGeo.GetExtensionReferenceInterval(this.index);
                Geometry.ICurve subCurve = dimGeo.GetExtensionLine(this.index);

                // From R20 on, the line is trimmed to the interval [0, 0], and subRange and gap
                // are ignored.
                if (this.CreatedInVersion >= BuildVersion.MajorReleaseVersions.R20)
                {
                    return subCurve != null ? new Geometry.TrimmedCurve(subCurve, new Geometry.Interval(0, 0)) : null;
                }

                if (subCurve == null)
                    return null;

                // On older references, a zero interval falls back to [0, gap], for example [0,
                // 0.5]. Otherwise the dimension's own interval is kept.
                if (subRange.IsZero)
                {
                    return new Geometry.TrimmedCurve(subCurve, new Geometry.Interval(0, gap));
                }
                else
                {
                    return new Geometry.TrimmedCurve(subCurve, subRange);
                }
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, Geometry.IPlane plane, bool forcePaperSpace, out Geometry.Interval heightRange, out double defaultHeight)
        {
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        #endregion

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Geometry.Direction dir1, Geometry.Direction dir2, Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            // Assigned first so the out value is defined when the item has no extremes and false
            // is returned.
            extremePoint = Geometry.Point3D.Origin;

            IHasExtremes extreme = this.item as IHasExtremes;

            if (extreme == null)
                return false;

            return extreme.TryGetExtremePoint(context, forcePaperSpace, dir1, dir2, dir3, out extremePoint);
        }

        #region ICopyRemappable<IDerivedObject> Members

        /// <summary>
        /// Adapts the IDerivedGeometry overload to the IDerivedObject out parameter and passes its
        /// result through.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry val;
            bool ret = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out val);
            copy = val;
            return ret;
        }

        /// <summary>
        /// copy stays null and false is returned when the item's remap fails or yields null. On
        /// success, the new reference wraps the remapped item with the same index and creation
        /// version.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            IDerivedGeometry newItem;
            if (!((ICopyRemappable<IDerivedGeometry>)this.item).TryCreateRemappedCopy(
                myOldContext, myNewContext, remapDelegate, out newItem))
            {
                return false;
            }

            if (newItem == null)
            {
                return false;
            }

            copy = new DiameterExtensionReference(newItem, this.index, this.CreatedInVersion);
            return true;
        }

        #endregion

        #region ICopyRemappable<IDerivedObject> Members

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry val;
            bool ret = TryCreateRemappedCopy(remapDelegate, out val);
            copy = val;
            return ret;
        }

        /// <summary>
        /// Moniker-based counterpart. copy stays null only when the item's remap reports failure.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            IDerivedGeometry newItem;
            if (!((ICopyRemappable<IDerivedGeometry>)this.item).TryCreateRemappedCopy(remapDelegate, out newItem))
            {
                return false;
            }
            // The copy keeps this reference's creation version.
            copy = new DiameterExtensionReference(newItem, this.index, this.CreatedInVersion);
            return true;
        }

        #endregion
    }
}
