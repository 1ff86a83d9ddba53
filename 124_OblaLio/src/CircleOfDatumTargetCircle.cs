/*
 * Defines a derived circle that holds only a moniker to a datum target circle and an optional
 * resolution instruction, and rebuilds its geometry on demand by resolving that moniker in an
 * evaluation context and asking the target for its circle. The trimmed-curve, projected, bounded
 * and extreme-point views all start from that circle or moniker. Validity, survivors, dependency
 * tests and equality look only at the moniker and the instruction. Reversed and remapped copies go
 * through the protected copy constructors, swapping in a new instruction or moniker, while the
 * frozen copy is a memberwise clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using Moniker = OblaLio.IMoniker;
using TypedMoniker = OblaLio.IMoniker<OblaLio.IDatumTargetCircle>;
namespace OblaLio
{
    [Serializable]
    public class CircleOfDatumTargetCircle : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve,
        IDerivedBoundedGeometry, IHasProjectedExtremes, IHasResolutionInstruction
    {
        /// <summary>
        /// The only link to the source geometry. The parameterless serialization constructor leaves
        /// it null, so most members check for null before using it.
        /// </summary>
        readonly TypedMoniker /* IDatumTargetCircle */ datumTargetCircleMoniker;

        public IDerivedGeometry GetReversedCopy()
        {
            // Only the resolution instruction is replaced, so the reversed copy still resolves the
            // same target circle.
            return new CircleOfDatumTargetCircle(this, ReverseResolutionInstruction(this.ResolutionInstruction));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // nothing to freeze
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }
        
        #region Implementation of IResolutionPreserver

        /// <summary>
        /// Null means no instruction was given. A value whose HasUnknownValue is set makes IsValid,
        /// IsValidOrGetSurvivors and GetDerivedGeometry fail.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        public ResolutionInstruction? ResolutionInstruction
        {
            get { return resolutionInstruction; }
            set { this.resolutionInstruction = value; }
        }

        #endregion

        public static CircleOfDatumTargetCircle TryCreate(IDatumTargetCircle geometric)
        {
            // Always returns a new instance with no resolution instruction, never null.
            return new CircleOfDatumTargetCircle(geometric, null);
        }

        public CircleOfDatumTargetCircle(IDatumTargetCircle geometric, ResolutionInstruction? resolutionInstruction = null)
        {
            // Only the moniker is kept, not the object, so every later evaluation resolves the
            // target again in its own context.
            this.datumTargetCircleMoniker = geometric.Moniker;
            this.resolutionInstruction = resolutionInstruction;
        }

        protected CircleOfDatumTargetCircle(CircleOfDatumTargetCircle other)
            : base(other)
        {
            // With a null source the fields keep their defaults, leaving an instance that every
            // validity check rejects.
            if (other != null)
            {
                this.datumTargetCircleMoniker = other.datumTargetCircleMoniker;
                this.resolutionInstruction = other.resolutionInstruction;
            }
        }

        protected CircleOfDatumTargetCircle(CircleOfDatumTargetCircle other, ResolutionInstruction? resolutionInstruction)
            : base(other)
        {
            if (other != null)
            {
                this.datumTargetCircleMoniker = other.datumTargetCircleMoniker;
            }
            // Assigned outside the null check, so the new instruction is kept even when there is
            // nothing to copy from.
            this.resolutionInstruction = resolutionInstruction;
        }

        protected CircleOfDatumTargetCircle(CircleOfDatumTargetCircle other, TypedMoniker circleMoniker)
            : this(other)
        {
            // Runs after the chained copy constructor, so a null moniker keeps the one copied from
            // the source.
            if (circleMoniker != null)
            {
                this.datumTargetCircleMoniker = circleMoniker;
            }
        }


        protected CircleOfDatumTargetCircle() //Required for serialization
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            // The untyped derived object is the plain circle, not the trimmed curve.
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }


        #region IHasDeterminants Members

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The target circle's moniker is the single determinant, so only changes to that
            // circle affect this geometry.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, this.datumTargetCircleMoniker);
        }

        #endregion

        #region ICheckIsValid Members

        /// <summary>
        /// Returns true if the circle is valid.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            // An unknown instruction value cannot be applied, so the geometry is treated as
            // invalid even when the moniker resolves.
            if (resolutionInstruction != null && resolutionInstruction.Value.HasUnknownValue)
                return false;

            if (this.datumTargetCircleMoniker == null)
                return false;

            return this.datumTargetCircleMoniker.IsResolvable(doc);
        }

        /// <summary>
        /// Returns true if the circle is valid.
        /// </summary>
        /// <remarks>
        /// Survivors should NOT be reported if the original object is valid.  In this case there may be multiple
        /// survivors, and the original object does not require remapping. <para/>
        /// 
        /// Survivors should be reported if the original object is NOT considered valid.
        /// </remarks>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            // Fails through the shared helper, which sets the out collection, without looking at
            // the document.
            if ((resolutionInstruction != null && resolutionInstruction.Value.HasUnknownValue) || datumTargetCircleMoniker == null)
                return TryGetHelper.FailedCollection(out survivors);


            // A target that still resolves directly needs no remapping, so true is returned with
            // an empty survivor list, as the remarks require.
            if (datumTargetCircleMoniker.IsDirectlyResolvable(doc))
            {
                survivors = OblaLio.Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }

            // Each survivor becomes a copy that keeps this instruction but points at the
            // survivor's moniker. ToArray runs the query once, and false is returned even when the
            // list is empty.
            survivors =
                   doc.GetSurvivors(this.datumTargetCircleMoniker).Select(survivor => new CircleOfDatumTargetCircle(this, survivor.ConvertToTypedMoniker<IDatumTargetCircle>())).ToArray();
            return false;
        }

        /// <inheritdoc />
        public bool IsDependentOn(IEvaluation eval)
        {
            IDatumTargetCircle datumTargetCircle;
            // Only a datum target circle can be the resolved source, so any other evaluation
            // short-circuits to false.
            if ((datumTargetCircle = eval as IDatumTargetCircle) == null)
                return false;

            return this.datumTargetCircleMoniker != null &&
                this.datumTargetCircleMoniker.ResolvesTo(datumTargetCircle);
        }



        #endregion

        #region Interface implementations

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetDerivedGeometry(context, forcePaperSpace);
        }

        ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
        {
            // The plane is not used; the result is the same circle as the non-paper-space
            // evaluation.
            return this.GetDerivedGeometry(context, false);
        }

        #endregion

        #region IEquatable<IDerivedGeometry> Members

        #region DerivedGeometryBase Overrides

        protected override bool EqualData(IDerivedGeometry other)
        {
            CircleOfDatumTargetCircle otherBoundaryCircle;
            if ((otherBoundaryCircle = other as CircleOfDatumTargetCircle) == null)
                return false;

            // Two instances are equal only if they share the moniker and the instruction, compared
            // as nullables.
            if (Equals(this.datumTargetCircleMoniker, otherBoundaryCircle.datumTargetCircleMoniker))
            {
                var thisResolutionInstruction = this.resolutionInstruction;
                var otherResolutionInstruction = otherBoundaryCircle.resolutionInstruction;

                // Example: one side null and the other set gives false; both null gives true; both
                // set falls through to a value comparison.
                if (thisResolutionInstruction.HasValue != otherResolutionInstruction.HasValue)
                    return false;

                if (!thisResolutionInstruction.HasValue)
                    return true;
                return thisResolutionInstruction.Value == otherResolutionInstruction.Value;
            }
            return false;
        }

        #endregion
        #endregion

        #region Derived Accessors

        /// <summary>
        /// Fails with null at the first missing piece: an unknown instruction, no moniker, an
        /// unresolvable target, or a target without a circle. The forcePaperSpace flag is not read
        /// here.
        /// </summary>
        public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            if (this.resolutionInstruction != null && this.resolutionInstruction.Value.HasUnknownValue)
                return null;

            if (this.datumTargetCircleMoniker == null)
                return null;

            IDatumTargetCircle bc = this.datumTargetCircleMoniker.Resolve(context);
            if (bc == null)
                return null;

            ICircle baseCircle;
            // The target's circle is returned as is, with no transformation or trimming.
            if (!bc.TryGetCircle(out baseCircle))
                return null;

            return baseCircle;
        }

        public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane)
        {
            // A null circle is passed straight to the helper.
            return DerivedGeometryHelper.GetProjectedSideCurves(this.GetDerivedGeometry(context, false), plane);
        }

        private ITrimmedCurve GetCurve(IEvalContext context, bool circleOnly)
        {
            // The flag is passed on as forcePaperSpace, which GetDerivedGeometry does not read.
            var circle = this.GetDerivedGeometry(context, circleOnly);
            if (circle == null) return null;
            // Trims over the circle parameterization's whole range, so the curve is the complete
            // closed circle.
            return OblaLio.Geometry.TrimmedCurve.Create(circle, OblaLio.Geometry.Circle.CircleParameterization.Range);

        }

        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return this.GetCurve(context, forcePaperSpace);
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return this.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The projection is handed to the base overload as a delegate. Inside it, the curve is
            // always built without paper space, and null comes back if there is no curve to
            // project.
            return this.GetProjectedGeometry(context, plane, forcePaperSpace,
                              delegate
                                  {
                                      var geo = GetCurve(context, false);
                                      if (geo == null) return null;
                                      return DerivedGeometryHelper.ProjectTrimmedCurve(geo, plane, implicitSplineProjections);
                                  });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange,
                                                    out double defaultHeight)
        {
            // The default reference height comes from the shared helper, applied to this object
            // with the caller's flags.
            return
                DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane,
                                                                     out heightRange, out defaultHeight);
        }

        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // Works from the moniker rather than the resolved circle. The forcePaperSpace flag is
            // not passed on.
            return DerivedGeometryHelper.TryGetExtremePoint(context, datumTargetCircleMoniker, dir1, dir2, dir3, out extremePoint);
        }

        #endregion
      
        #region IDerivedCopy Members

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
             RemapEvaluation remapDelegate, out IDerivedObject copy)
        {

            IDerivedGeometry countCopy;
            // Adapts the geometry-typed overload to the object-typed out parameter. The result
            // flag and copy pass through unchanged.
            bool retVal = (TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out countCopy));
            copy = countCopy;
            return retVal;

        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (this.datumTargetCircleMoniker == null)
                return false;

            // Resolution uses the old context because the delegate maps objects from the old
            // document.
            var dtc = this.datumTargetCircleMoniker.Resolve(myOldContext);
            if (dtc == null)
                return false;

            // A mapped object that is not a datum target circle counts as a failed remap, and copy
            // stays null.
            var dtcSurvivor = remapDelegate(dtc) as IDatumTargetCircle;
            if (dtcSurvivor == null)
                return false;

            // The survivor's moniker is taken in the new context, so the copy resolves there, and
            // this instruction is kept.
            copy = new CircleOfDatumTargetCircle(this, dtcSurvivor.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {

            IDerivedGeometry slotCopy;
            // Same adapter as the context-based overload, for moniker remapping.
            bool retVal = (TryCreateRemappedCopy(remapDelegate, out slotCopy));
            copy = slotCopy;
            return retVal;

        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // The current moniker goes to the delegate even when it is null. Only a typed
            // datum-target-circle moniker is accepted; anything else returns false with a null
            // copy.
            var resolvetc = remapDelegate(this.datumTargetCircleMoniker) as IMoniker<IDatumTargetCircle>;
            if (resolvetc != null)
            {
                copy = new CircleOfDatumTargetCircle(this, resolvetc);
                return true;
            }

            return false;
        }
        #endregion
    }
}
