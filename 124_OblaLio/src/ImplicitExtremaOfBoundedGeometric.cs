/*
 * Wraps a reference to a bounded geometric object and hands that object's bounded spatial form to
 * callers that ask for derived or bounded geometry, along with an optional resolution instruction.
 * State is just the stored moniker and the nullable instruction. Every query resolves the moniker
 * against the supplied evaluation context first, so results follow the referenced object as it
 * changes. The copy operations (reverse, freeze, remap) each build a new instance through the
 * protected copy constructors and keep whichever of the two fields they do not replace.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio
{
    [Serializable]
    public class ImplicitExtremaOfBoundedGeometric : DerivedGeometryBase, IDerivedBoundedGeometry, ICopyRemappable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, IHasProjectedExtremes, IHasResolutionInstruction
    {
        /// <summary>
        /// Readonly, so only the constructors set it; every resolving member returns null or false
        /// while it is null.
        /// </summary>
        private readonly IMoniker<IBoundedGeometric> boundedGeometricMoniker;
        /// <summary>
        /// Null means no instruction is set; EqualData and GetHashCode both include it, so two
        /// instances differing only here are unequal.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        public IDerivedGeometry GetReversedCopy()
        {
            // Keeps the moniker and replaces only the instruction with the value
            // ReverseResolutionInstruction returns for the current one.
            return new ImplicitExtremaOfBoundedGeometric(this, ReverseResolutionInstruction(this.ResolutionInstruction));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return this.GetReversedCopy();
        }

        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Shallow clone: the moniker and instruction are shared with this instance, and the
            // context and predicate are not used.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context,
            Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Returns null for a null input and for any ISegment; every other bounded geometric is
        /// wrapped by its moniker.
        /// </summary>
        public static ImplicitExtremaOfBoundedGeometric TryCreate(IBoundedGeometric boundedGeometric,
            ResolutionInstruction resolutionInstruction)
        {
            if (boundedGeometric == null)
            {
                return null;
            }
            if (boundedGeometric is ISegment)
            {
                return null;
            }

            return new ImplicitExtremaOfBoundedGeometric(boundedGeometric, resolutionInstruction);
        }

        protected ImplicitExtremaOfBoundedGeometric()
        {
        }

        /// <summary>
        /// Reads boundedGeometric.Moniker before anything else, so a null argument throws here;
        /// TryCreate screens that case.
        /// </summary>
        protected ImplicitExtremaOfBoundedGeometric(IBoundedGeometric boundedGeometric,
            ExtensibleEnum<ResolutionInstruction> resolutionInstruction) : this(boundedGeometric.Moniker,
            resolutionInstruction)
        {
        }

        protected ImplicitExtremaOfBoundedGeometric(IMoniker<IBoundedGeometric> boundedGeometricMoniker,
            ExtensibleEnum<ResolutionInstruction>? resolutionInstruction)
        {
            this.boundedGeometricMoniker = boundedGeometricMoniker;
            this.resolutionInstruction = resolutionInstruction;
        }

        protected ImplicitExtremaOfBoundedGeometric(ImplicitExtremaOfBoundedGeometric other) : base(other)
        {
            // With a null other both fields stay at their defaults, so the instance has no moniker
            // and no instruction.
            if (other != null)
            {
                boundedGeometricMoniker = other.boundedGeometricMoniker;
                resolutionInstruction = other.resolutionInstruction;
            }
        }

        protected ImplicitExtremaOfBoundedGeometric(ImplicitExtremaOfBoundedGeometric other,
            ResolutionInstruction? resolutionInstruction) : base(other)
        {
            if (other != null)
            {
                boundedGeometricMoniker = other.boundedGeometricMoniker;
            }

            // Assigned outside the null check, so the new instruction is set even when other is
            // null.
            this.resolutionInstruction = resolutionInstruction;
        }

        protected ImplicitExtremaOfBoundedGeometric(ImplicitExtremaOfBoundedGeometric other,
            IMoniker<IBoundedGeometric> boundedGeometricMoniker) : this(other)
        {
            // A null replacement keeps the moniker copied from other by the chained constructor.
            if (boundedGeometricMoniker != null)
            {
                this.boundedGeometricMoniker = boundedGeometricMoniker;
            }
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            // Reference identity short-circuits before the type test and field comparisons.
            if (this == other)
            {
                return true;
            }

            ImplicitExtremaOfBoundedGeometric sp = other as ImplicitExtremaOfBoundedGeometric;
            if (sp == null)
            {
                return false;
            }

            if (resolutionInstruction != sp.resolutionInstruction)
            {
                return false;
            }

            // object.Equals treats two null monikers as equal and a null against a non-null as
            // unequal.
            if (!object.Equals(boundedGeometricMoniker, sp.boundedGeometricMoniker))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int code = resolutionInstruction.GetHashCode();
            if (boundedGeometricMoniker != null)
            {
                // The moniker contributes only when present; otherwise the code is just the
                // instruction's hash.
                code ^= boundedGeometricMoniker.GetHashCode();
            }
            return code;
        }

        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat sf = base.StringFormat;
                if (boundedGeometricMoniker != null)
                {
                    sf.AddProperty("moniker", boundedGeometricMoniker);
                }

                sf.AddProperty("resolutionInstruction", resolutionInstruction);
                return sf;
            }
        }

        /// <summary>
        /// Returns null when no moniker is stored; otherwise it returns what Resolve gives for this
        /// context.
        /// </summary>
        private IBoundedGeometric GetBoundedGeometric(IEvalContext context)
        {
            if (boundedGeometricMoniker == null)
            {
                return null;
            }

            return boundedGeometricMoniker.Resolve(context);
        }

        private IBoundedSpatial GetBoundedSpatial(IEvalContext context)
        {
            IBoundedGeometric boundedGeometric = GetBoundedGeometric(context);
            if (boundedGeometric == null)
            {
                return null;
            }

            IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            // The bounded geometry extracted by TryGetBoundedGeometry is used only when the source
            // is also an IGeometric; otherwise, or when extraction fails, the source object itself
            // is returned as the bounded spatial.
            if (boundedGeometric.TryGetBoundedGeometry(out boundedSpatial))
            {
                if (boundedGeometric is IGeometric)
                {
                    return boundedSpatial;
                }
            }

            return boundedGeometric;
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // The plane, spline-projection flag and paper-space flag are ignored; the result
            // depends only on the context.
            return this.GetBoundedSpatial(context);
        }

        public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // Always null, whatever the context.
            return null;
        }

        #region IDerivedObject Members

        public object DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetBoundedSpatial(context);
        }

        #endregion

        #region IHasDeterminants Members

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The determinant set is built from the single stored moniker.
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, boundedGeometricMoniker);
        }

        #endregion

        #region IDerivedGeometry Members

        public bool IsDependentOn(IEvaluation eval)
        {
            if (boundedGeometricMoniker == null)
            {
                return false;
            }

            return boundedGeometricMoniker.ResolvesTo(eval);
        }

        #endregion

        #region ICheckIsValid Members

        public bool IsValid(IDocument doc)
        {
            if (boundedGeometricMoniker == null)
            {
                return false;
            }

            // Resolvability is checked with a null second argument.
            return boundedGeometricMoniker.IsResolvable(doc, null);
        }

        #endregion

        #region ICopyRemappable<IDerivedObject> Members

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geo;
            bool success = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out geo);
            copy = geo;
            return success;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (boundedGeometricMoniker == null)
            {
                return false;
            }

            // The source is resolved in the old context, passed through the delegate, and the
            // result's moniker in the new context replaces the stored one; the instruction is
            // carried over by the copy constructor.
            IBoundedGeometric boundedGeo = boundedGeometricMoniker.Resolve(myOldContext);
            if (boundedGeo == null)
            {
                return false;
            }

            IBoundedGeometric remappedGeo = remapDelegate(boundedGeo) as IBoundedGeometric;
            if (remappedGeo == null)
            {
                return false;
            }

            copy = new ImplicitExtremaOfBoundedGeometric(this, remappedGeo.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry geo;
            bool success = TryCreateRemappedCopy(remapDelegate, out geo);
            copy = geo;
            return success;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // The delegate receives the stored moniker even when it is null; a result that is not
            // a typed bounded-geometric moniker fails the remap.
            IMoniker<IBoundedGeometric> boundedGeoRemap = remapDelegate(boundedGeometricMoniker) as IMoniker<IBoundedGeometric>;
            if (boundedGeoRemap == null)
            {
                return false;
            }

            copy = new ImplicitExtremaOfBoundedGeometric(this, boundedGeoRemap);
            return true;
        }

        #endregion

        #region IHasResolutionInstruction members

        public ResolutionInstruction? ResolutionInstruction
        {
            get
            {
                if (resolutionInstruction == null)
                {
                    return null;
                }

                // Converts the stored instruction back to the plain enum type for callers.
                return (ResolutionInstruction)resolutionInstruction.Value;
            }
            set { this.resolutionInstruction = value; }
        }

        #endregion

        #region IHasProjectedExtremes members

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            // Always reports failure, so this type supplies no projection reference height.
            return TryGetHelper.Failed(out heightRange, out defaultHeight);
        }

        #endregion
    }
}
