namespace OblaLio
{
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Xml.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Represents a CurveOfSegment.
    /// </summary>
    /// <seealso cref="OblaLio.CurveGeometryBase" />
    [Serializable]
    [XmlType(IncludeInSchema = true)]
    public class CurveOfSegment : CurveGeometryBase
    {
        /// <summary>
        /// The only link to the source geometry. It is a moniker rather than the segment itself so
        /// the curve can be re-resolved in any context and tracked across document edits.
        /// </summary>
        private readonly IMoniker<ISegment> segmentMoniker;

        #region ICopyReversible<IDerivedObject> Members

        /// <summary>
        /// Gets this instance reversed copy.
        /// </summary>
        /// <returns>ICopyReversible&lt;IDerivedObject&gt;.</returns>
        public override IDerivedGeometry GetReversedCopy()
        {
            // Only the resolution instruction is reversed; the moniker is shared, so the reversal
            // takes effect through the instruction when the curve is evaluated.
            return new CurveOfSegment(this, DerivedGeometryBase.ReverseResolutionInstruction(this.ResolutionInstruction));
        }

        #endregion

        #region CurveOfSegment Members

        /// <summary>
        /// Tries to create.
        /// </summary>
        /// <param name="evaluation">The evaluation.</param>
        /// <param name="resolutionInstruction">The resolution instruction.</param>
        /// <returns>CurveOfSegment.</returns>
        public static CurveOfSegment TryCreate(IEvaluation evaluation, ResolutionInstruction? resolutionInstruction = null)
        {
            // Returns null for any evaluation that is not a segment, including null, instead of
            // throwing.
            return (evaluation is ISegment) ? new CurveOfSegment(evaluation as ISegment, resolutionInstruction) : null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOfSegment" /> class.
        /// </summary>
        /// <param name="segment">The segment.</param>
        /// <param name="resolutionInstruction">The resolution instruction.</param>
        public CurveOfSegment(ISegment segment)
          : this(segment, null)
        {
        }

        public CurveOfSegment(ISegment segment, ResolutionInstruction? resolutionInstruction)
          : base(resolutionInstruction)            
        {
            // Only the segment's moniker is kept, so later evaluation always re-resolves against
            // the context given then. A null segment throws here.
            this.segmentMoniker = segment.Moniker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOfSegment"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        protected CurveOfSegment(CurveOfSegment other)
          : base(other)
        {
            // A null other leaves the moniker null, which makes every evaluation return null and
            // IsValid false.
            if (other != null)
                this.segmentMoniker = other.segmentMoniker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOfSegment"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <param name="resolutionInstruction">The resolution instruction.</param>
        protected CurveOfSegment(CurveOfSegment other, ResolutionInstruction? resolutionInstruction)
          : base(other, resolutionInstruction)
        {
            if (other != null)
                this.segmentMoniker = other.segmentMoniker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOfSegment"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <param name="segmentMoniker">The segment moniker.</param>
        protected CurveOfSegment(CurveOfSegment other, IMoniker<ISegment> segmentMoniker)
          : this(other)
        {
            // A null replacement keeps the moniker copied from other, so survivor and remap copies
            // never end up with a null moniker from this path.
            if (segmentMoniker != null)
                this.segmentMoniker = segmentMoniker;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOfSegment"/> class.
        /// </summary>
        protected CurveOfSegment()
        {

        }

        #endregion

        #region IDerivedTrimmedGeometry Members

        /// <summary>
        /// Gets the derived geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.ITrimmedCurve.</returns>
        public override OblaLio.Geometry.ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            // Checked before resolving so an unknown instruction costs no document lookup and
            // never yields geometry.
            if (this.IsResolutionInstructionUnknown)
                return null;

            if (this.segmentMoniker == null) return null;

            ISegment resolvedSegment = this.segmentMoniker.Resolve(context);

            if (resolvedSegment == null)
                return null;

            OblaLio.Geometry.ITrimmedCurve trimmedCurve;
            // A segment that cannot supply a trimmed curve yields no derived geometry rather than
            // an error.
            if (!resolvedSegment.TryGetTrimmedCurve(out trimmedCurve))
                return null;

            // Only line geometry is flipped to follow the segment's reversed flag; any other curve
            // type is returned in its stored direction.
            if (trimmedCurve.IsGeometry<OblaLio.Geometry.ILine>())
            {
                if (((IGeometric)resolvedSegment).IsReversed)
                    return OblaLio.Geometry.TrimmedCurve.ReverseTrimmedCurve(trimmedCurve);
            }

            return trimmedCurve;
        }

        /// <summary>
        /// Gets the bounded geometry.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>OblaLio.Geometry.IBoundedSpatial.</returns>
        public override OblaLio.Geometry.IBoundedSpatial GetBoundedGeometry(IEvalContext context)
        {
            // Returns null without a context or moniker instead of letting the helper resolve
            // against nothing. Unlike GetDerivedGeometry this path ignores the resolution
            // instruction and any reversal.
            if (context == null || this.segmentMoniker == null)
                return null;
            IBoundedGeometric boundedGeometric = DerivedGeometryHelper.ResolveMonikerAs<IBoundedGeometric>(this.segmentMoniker, context);
            if (boundedGeometric == null)
                return null;
            OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan geometry;
            return boundedGeometric.TryGetBoundedGeometry(out geometry) ? (OblaLio.Geometry.IBoundedSpatial)geometry : (OblaLio.Geometry.IBoundedSpatial)null;
        }

        #endregion
  
        #region IHasDeterminants Members

        /// <summary>
        /// Determinants the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>ICollection&lt;IEvaluation&gt;.</returns>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // The resolved segment is appended to whatever the base reports; if it does not
            // resolve in this context, only the base determinants are returned.
            ICollection<IEvaluation> determinants = base.Determinants(context);
            IEvaluation eval = DerivedGeometryHelper.ResolveMonikerAs<IEvaluation>(this.segmentMoniker, context);
            return (eval == null) ? determinants : CollectionHelper.CreateNonNull(Walk.Over(determinants, eval));
        }

        /// <summary>
        /// Determines whether the specified document is valid.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns><c>true</c> if the specified document is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid(IDocument doc)
        {
            if (!base.IsValid(doc))
                return false;
            // Resolvable includes indirect resolution, so a segment that only survives through
            // edits still counts as valid here.
            return (this.segmentMoniker != null) && this.segmentMoniker.IsResolvable(doc, null);
        }

        /// <summary>
        /// Determines whether [is valid or get survivors] [the specified document].
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="survivors">The survivors.</param>
        /// <returns><c>true</c> if [is valid or get survivors] [the specified document]; otherwise, <c>false</c>.</returns>
        public override bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            // An unknown instruction or a missing moniker gives false with no survivors, so the
            // caller has nothing to replace this curve with.
            if (!base.IsValid(doc) || (this.segmentMoniker == null))
                return TryGetHelper.FailedCollection(out survivors);

            // Directly resolvable means the original segment still exists, so no replacements are
            // needed.
            if (this.segmentMoniker.IsDirectlyResolvable(doc, null))
            {
                survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }

            // Each survivor keeps this curve's resolution instruction and only swaps the moniker.
            // False is returned even when survivors exist, signalling that this instance itself is
            // no longer valid. The survivor list may be empty.
            survivors = doc.GetSurvivors((IMoniker)this.segmentMoniker).Select<IMoniker, CurveOfSegment>(survivor => new CurveOfSegment(this, survivor.ConvertToTypedMoniker<ISegment>())).ToArray<CurveOfSegment>();
            return false;
        }

        /// <summary>
        /// Determines whether [is dependent on] [the specified eval].
        /// </summary>
        /// <param name="eval">The eval.</param>
        /// <returns><c>true</c> if [is dependent on] [the specified eval]; otherwise, <c>false</c>.</returns>
        public override bool IsDependentOn(IEvaluation eval)
        {
            // The base never reports a dependency, so in practice this rests on the segment
            // moniker resolving to eval. A null moniker here would throw.
            if (base.IsDependentOn(eval))
                return true;

            ISegment designFace = eval as ISegment;
            return (designFace != null) && this.segmentMoniker.ResolvesTo(designFace);
        }

        /// <summary>
        /// Equals the data.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>Equals the data.</returns>
        protected override bool EqualData(IDerivedGeometry other)
        {
            // Base equality covers type and resolution instruction, so two curves on the same
            // segment but opposite directions compare unequal.
            if (!base.EqualData(other))
            {
                return false;
            }

            CurveOfSegment otherPointOnFace = other as CurveOfSegment;            
            if (otherPointOnFace == null)
            {
               return false;
            }
            
            // Moniker equality is by value via Object.Equals, so two null monikers compare equal.
            return Object.Equals(this.segmentMoniker, otherPointOnFace.segmentMoniker);
        }

        /// <summary>
        /// Refilters the rules for projecting a curve of a segment (which represents a line) onto a plane.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="plane">The plane.</param>
        /// <param name="implicitSplineProjections">if set to <c>true</c> [implicit spline projections].</param>
        /// <param name="forcePaperSpace">if set to <c>true</c> [force paper space].</param>
        /// <returns>OblaLio.Geometry.ITrimmedCurve.</returns>
        public override OblaLio.Geometry.ITrimmedCurve GetProjectedGeometry(IEvalContext context, OblaLio.Geometry.IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            if (this.IsResolutionInstructionUnknown)
                return null;

            // The normal path resolves, applies the instruction, and projects; the fallback below
            // runs only when that yields nothing.
            OblaLio.Geometry.ITrimmedCurve geometryCurve = base.GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
            if (geometryCurve != null)
                return geometryCurve;
            IGeometric geometric = DerivedGeometryHelper.ResolveMonikerAs<IGeometric>(this.segmentMoniker, context);
            if (geometric == null)
                return null;
            // A resolved segment already failed in the base path, so it is not retried; only other
            // geometric types are projected directly.
            return geometric is ISegment ? null : DerivedGeometryHelper.ProjectTrimmedCurve(geometric, plane, implicitSplineProjections);
        }

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="myOldContext">My old context.</param>
        /// <param name="myNewContext">My new context.</param>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            if (this.segmentMoniker == null)
                return false;
            IEvaluation currentValue = DerivedGeometryHelper.ResolveMonikerAs<IEvaluation>(this.segmentMoniker, myOldContext);
            if (currentValue == null)
                return false;
            IEvaluation evaluation = remapDelegate(currentValue);
            // Faces are accepted alongside segments; the face's moniker is converted to a segment
            // moniker below, so a result of either type produces a copy.
            if (!(evaluation is ISegment) && !(evaluation is IDesignFace))
                return false;
            // The target moniker is taken in the new context so the copy resolves there, while the
            // instruction is carried over unchanged.
            copy = (IDerivedGeometry)new CurveOfSegment(this, ((IHasMoniker<IEvaluation>)evaluation).GetTargetMoniker(myNewContext).ConvertToTypedMoniker<ISegment>());
            return true;
        }

        /// <summary>
        /// Tries the create remapped copy.
        /// </summary>
        /// <param name="remapDelegate">The remap delegate.</param>
        /// <param name="copy">The copy.</param>
        /// <returns><c>true</c> if it succeeds, <c>false</c> otherwise.</returns>
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = (IDerivedGeometry)null;
            // The delegate receives the moniker even when it is null; any result that is not a
            // segment moniker, including null, means no copy.
            if (!(remapDelegate(this.segmentMoniker) is IMoniker<ISegment> moniker))
                return false;
            copy = (IDerivedGeometry)new CurveOfSegment(this, moniker);
            return true;
        }

        #endregion

        /// <summary>
        /// Gets the persistence id.
        /// </summary>
        /// <returns>PersistentId.</returns>
        public PersistentId GetPersistentId()
        {
            // Only basic monikers carry a persistent id; any other moniker kind, or none, gives
            // PersistentId.Empty.
            return this.segmentMoniker is BasicMoniker<ISegment> segmentBasicMoniker ? segmentBasicMoniker.Id : PersistentId.Empty;
        }

        #region IHasDeterminants Members

        /// <summary>
        /// Gets the string format.
        /// </summary>
        /// <value>The string format.</value>
        protected override StringFormat StringFormat
        {
            get
            {
                // Display text must not throw; on failure only the base format is shown.
                try
                {
                    StringFormat stringFormat = base.StringFormat;
                    // A placeholder is written for a null moniker so the text shows the link is
                    // missing rather than dropping the property.
                    if (this.segmentMoniker == null)
                        stringFormat.AddProperty<string>("segmentMoniker", " --null-- ");
                    else
                        stringFormat.AddProperty<IMoniker<ISegment>>("segmentMoniker", this.segmentMoniker);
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
