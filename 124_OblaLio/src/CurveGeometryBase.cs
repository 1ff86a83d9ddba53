namespace OblaLio
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Xml.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// Base class for derived geometry that evaluates to a trimmed curve.
    /// </summary>
    /// <seealso cref="OblaLio.Geometry.ITrimmedCurve" />
    /// <seealso cref="OblaLio.DerivedGeometryBase" />
    [Serializable]
    [XmlType(IncludeInSchema = false)]
    public abstract class CurveGeometryBase : DerivedGeometryBase, IDerivedTrimmedCurveGeometry, IDerivedProjectedTrimmedCurve
    {
        /// <summary>
        /// Stored as a nullable ExtensibleEnum rather than the plain enum so that a value this
        /// build does not recognise can survive a round trip and be detected through
        /// HasUnknownValue. Null means no instruction was given at all.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        #region ICopyReversible<IDerivedGeometry> Members

        /// <summary>
        /// Gets this instance reversed copy.
        /// </summary>
        /// <returns>ICopyReversible&lt;IDerivedGeometry&gt;.</returns>
        public abstract IDerivedGeometry GetReversedCopy();

        #endregion

        #region ICopyReversible<IDerivedObject> Members

        /// <summary>
        /// Gets this instance reversed copy.
        /// </summary>
        /// <returns>ICopyReversible&lt;IDerivedObject&gt;.</returns>
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        #endregion

        #region ICopyFreezeable<IDerivedGeometry> Members

        /// <summary>
        /// Gets a frozen copy of this instance.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="freezePredicate">The freeze predicate.</param>
        /// <returns>OblaLio.IDerivedGeometry.</returns>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // The copy is shallow: monikers and the resolution instruction are shared with this
            // instance, and the context and predicate are not consulted.
            return (IDerivedGeometry)this.MemberwiseClone();
        }

        #endregion

        #region IDerivedTrimmedCurveGeometry Members

        /// <summary>
        /// Gets the derived geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.ITrimmedCurve.</returns>
        public abstract OblaLio.Geometry.ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace);

        /// <summary>
        /// Gets the bounded geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>OblaLio.Geometry.IBoundedSpatial.</returns>
        public abstract OblaLio.Geometry.IBoundedSpatial GetBoundedGeometry(IEvalContext context);

        /// <summary>
        /// Gets a frozen copy of this instance.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="freezePredicate">The freeze predicate.</param>
        /// <returns>OblaLio.IDerivedObject.</returns>
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return this.GetFrozenCopy(context, freezePredicate);
        }

        #endregion

        #region IDerivedTrimmedCurveGeometry Members

        /// <summary>
        /// Gets the derived geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.ITrimmedCurve.</returns>
        OblaLio.Geometry.ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion

        #region IDerivedBoundedGeometry Members

        /// <summary>
        /// Gets the bounded geometry using a plane projection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="implicitSplineProjections">if set to <c>true</c> [implicit spline projections].</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.IBoundedSpatial.</returns>
        public OblaLio.Geometry.IBoundedSpatial GetBoundedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        #endregion

        #region IDerivedProjectedTrimmedCurve Members

        /// <summary>
        /// Gets the projected geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="implicitSplineProjections">if set to <c>true</c> [implicit spline projections].</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.ITrimmedCurve.</returns>
        public virtual OblaLio.Geometry.ITrimmedCurve GetProjectedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // An unrecognised resolution instruction makes every evaluation fail rather than guess
            // a direction, so derived classes return null before touching the document.
            if (this.IsResolutionInstructionUnknown)
                return null;

            // Projection always starts from the live derived curve, so a null from
            // GetDerivedGeometry (unresolvable source, unknown instruction) yields a null
            // projection.
            ITrimmedCurve derivedGeometry = this.GetDerivedGeometry(context, forcePaperSpace);
            if (derivedGeometry != null)
                return DerivedGeometryHelper.ProjectTrimmedCurve(derivedGeometry, plane, implicitSplineProjections);
            else
                return null;
        }

        #endregion

        #region IHasProjectedExtremes Members

        /// <summary>
        /// Tries to get projection reference height.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <param name="heightRange">The height range.</param>
        /// <param name="defaultHeight">The default height.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        #endregion

        #region IHasExtremes Members

        /// <summary>
        /// Tries to get extreme point.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <param name="dir1">The dir1.</param>
        /// <param name="dir2">The dir2.</param>
        /// <param name="dir3">The dir3.</param>
        /// <param name="extremePoint">The extreme point.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // Extremes come from the bounded geometry, not the derived curve, so a reversal
            // applied in GetDerivedGeometry does not affect the result. The cast assumes every
            // non-null bounded geometry returned by a derived class also carries extreme points.
            IBoundedSpatial geometry = GetBoundedGeometry(context);
            return (geometry == null)
                ? TryGetHelper.Failed(out extremePoint)
                : OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint((OblaLio.Geometry.IHasExtremePoints)geometry, dir1, dir2, dir3, out extremePoint);
        }

        #endregion

        #region ICopyRemappable<IDerivedGeometry> Members

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="myOldContext">My old context.</param>
        /// <param name="myNewContext">My new context.</param>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public abstract bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy);

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public abstract bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy);

        #endregion

        #region ICopyRemappable<IDerivedObject> Members

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="myOldContext">My old context.</param>
        /// <param name="myNewContext">My new context.</param>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            // Adapts the IDerivedGeometry overload to the IDerivedObject interface; the success
            // flag and copy are passed through unchanged, so a failed remap still yields whatever
            // the typed overload left in copy.
            IDerivedGeometry copyDerivedGeometry;
            bool answer = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copyDerivedGeometry);
            copy = copyDerivedGeometry;
            return answer;
        }

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            // Same adapter for moniker remapping: it adds no checks of its own, so all failure
            // rules live in the typed overload.
            IDerivedGeometry copyDerivedGeometry;
            bool answer = TryCreateRemappedCopy(remapDelegate, out copyDerivedGeometry);
            copy = copyDerivedGeometry;
            return answer;
        }

        #endregion

        #region CurveGeometryBase Members

        /// <summary>
        /// Gets a value indicating whether this instance is resolution instruction unknown.
        /// </summary>
        /// <value><c>true</c> if this instance is resolution instruction unknown; otherwise, <c>false</c>.</value>
        protected bool IsResolutionInstructionUnknown
        {
            get
            {
                // Null means no instruction was given, which counts as known; only a stored value
                // this build cannot interpret makes this true.
                if (this.resolutionInstruction.HasValue)
                    if (this.resolutionInstruction.Value.HasUnknownValue)
                        return true;

                return false;
            }
        }

        /// <summary>
        /// Gets or sets the resolution instruction.
        /// </summary>
        /// <value>The resolution instruction.</value>
        public ResolutionInstruction? ResolutionInstruction
        {
            get
            {
                // Converts back to the plain nullable enum for callers; null stays null so the "no
                // instruction" state is preserved through get and set.
                return this.resolutionInstruction.HasValue ? (ResolutionInstruction)this.resolutionInstruction.Value : (ResolutionInstruction?)null;
            }
            set
            {
                this.resolutionInstruction = value.HasValue ? (ExtensibleEnum<ResolutionInstruction>)value.Value : (ExtensibleEnum<ResolutionInstruction>?)null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveGeometryBase"/> class.
        /// </summary>
        /// <param name="resolutionInstruction">The resolution instruction.</param>
        protected CurveGeometryBase(ResolutionInstruction? resolutionInstruction)
        {
            // Null is kept as null rather than defaulted, so IsValid and EqualData can tell "no
            // instruction" apart from any explicit value.
            this.resolutionInstruction = resolutionInstruction.HasValue ? (ExtensibleEnum<ResolutionInstruction>)resolutionInstruction.Value : (ExtensibleEnum<ResolutionInstruction>?)null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveGeometryBase"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <param name="resolutionInstruction">The resolution instruction.</param>
        protected CurveGeometryBase(CurveGeometryBase other, ResolutionInstruction? resolutionInstruction)
          : base(other)
        {
            // Copies the base data from other but replaces its instruction with the given one,
            // which is how reversed copies get an inverted instruction while keeping everything
            // else.
            this.resolutionInstruction = resolutionInstruction.HasValue ? (ExtensibleEnum<ResolutionInstruction>)resolutionInstruction.Value : (ExtensibleEnum<ResolutionInstruction>?)null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveGeometryBase"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        protected CurveGeometryBase(CurveGeometryBase other)
          : base(other)
        {
            // A null other leaves the instruction null, so the copy behaves as if no instruction
            // was supplied.
            if (other != null)
                this.resolutionInstruction = other.resolutionInstruction;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveGeometryBase"/> class.
        /// </summary>
        protected CurveGeometryBase()
        {

        }

        #endregion

        #region IDerivedGeometry Members

        /// <summary>
        /// Determines whether [is valid or get survivors] [the specified document].
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="survivors">The survivors.</param>
        /// <returns><c>true</c> if [is valid or get survivors] [the specified document]; otherwise, <c>false</c>.</returns>
        public virtual bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            // The base class has no source reference to lose, so there are never survivors to
            // offer; validity reduces to IsValid.
            survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
            return this.IsValid(doc);
        }

        #endregion

        #region IDerivedObject Members

        /// <summary>
        /// Derived objects the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.IGeometry.</returns>
        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        #endregion

        #region IHasDeterminants Members

        /// <summary>
        /// Determinants the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>ICollection&lt;IEvaluation&gt;.</returns>
        public virtual ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // No source references at this level; derived classes add their own determinants to
            // this empty set.
            return EmptyCollection<IEvaluation>.Default;
        }

        #endregion

        #region ICheckIsValid Members

        /// <summary>
        /// Determines whether the specified document is valid.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns><c>true</c> if the specified document is valid; otherwise, <c>false</c>.</returns>
        public virtual bool IsValid(IDocument doc)
        {
            // Validity at this level depends only on the instruction; a document is not inspected
            // here, so doc may be anything for this check.
            if (this.resolutionInstruction.HasValue)
                if (this.resolutionInstruction.Value.HasUnknownValue)
                    return false;

            return true;
        }

        #endregion

        #region IHasDeterminants Members

        /// <summary>
        /// Determines whether [is dependent on] [the specified eval].
        /// </summary>
        /// <param name="eval">The eval.</param>
        /// <returns><c>true</c> if [is dependent on] [the specified eval]; otherwise, <c>false</c>.</returns>
        public virtual bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        #endregion

        #region IDerivedGeometry Members

        /// <summary>
        /// Gets the derived geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.IGeometry.</returns>
        OblaLio.Geometry.IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // The untyped interface returns the underlying curve without its trim bounds, or null
            // when the curve could not be derived.
            OblaLio.Geometry.ITrimmedCurve trimmedCurve = this.GetDerivedGeometry(context, forcePaperSpace);
            return (trimmedCurve != null) ? trimmedCurve.Curve : null;
        }

        /// <summary>
        /// Equals the data.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns><c>true</c> if the data is equal, <c>false</c> otherwise.</returns>
        protected override bool EqualData(IDerivedGeometry other)
        {
            // Instances of unrelated derived-geometry types are never equal, even with matching
            // instructions.
            CurveGeometryBase otherCurveGeometryBase = other as CurveGeometryBase;
            if (otherCurveGeometryBase == null)
                return false;

            ExtensibleEnum<ResolutionInstruction>? resInst1 = this.resolutionInstruction;
            ExtensibleEnum<ResolutionInstruction>? resInst2 = otherCurveGeometryBase.resolutionInstruction;
            // One side with an instruction and the other without are unequal; two without are
            // equal, and only then are the values compared.
            if (resInst1.HasValue != resInst2.HasValue)
                return false;
            if (!resInst1.HasValue)
                return true;

            return resInst1.GetValueOrDefault() == resInst2.GetValueOrDefault();
        }

        /// <summary>
        /// Gets the string format.
        /// </summary>
        /// <value>The string format.</value>
        protected override StringFormat StringFormat
        {
            get
            {
                // Building the display text must not throw; any failure falls back to the base
                // format without the instruction.
                try
                {
                    StringFormat stringFormat = base.StringFormat;
                    if (this.resolutionInstruction.HasValue)
                        stringFormat.AddStatement(this.resolutionInstruction.Value.ToString());
                    return stringFormat;
                }
                catch (Exception)
                {
                    return base.StringFormat;
                }
            }
        }

        #endregion
    }
}
