/*
 * Derives a circle, or a trimmed curve or projection of one, from another geometric object that is
 * referred to only through a stored moniker, optionally tagged with a resolution instruction.
 * Every query first checks that the instruction is not an unknown value and that the moniker is
 * present, then resolves the moniker in the given evaluation context and reads the circle or curve
 * off the resolved object. Copies for reversing, freezing, remapping and survivor replacement go
 * through the protected copy constructors, which carry the moniker across and either keep, replace
 * or reverse the instruction. Validity, dependency and determinant queries also work solely
 * through the moniker.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    [Serializable]
    public class CircleOfCircle : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, OblaLio.IHasProjectedExtremes, IHasResolutionInstruction
    {
        /// <summary>
        /// Reference to the source geometric; it is only reassigned in constructors, and each
        /// geometry query resolves it again against the caller's context.
        /// </summary>
        private readonly IMoniker<IGeometric> circleMoniker;

        /// <summary>
        /// Stored as a nullable ExtensibleEnum so values outside the known ResolutionInstruction
        /// set can be held; when such an unknown value is present the object reports invalid and
        /// every derivation returns null.
        /// </summary>
        private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

        /// <summary>
        /// The copy keeps this object's moniker but gets the reversed instruction; a missing
        /// instruction is passed on as null to DerivedGeometryBase.ReverseResolutionInstruction.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            CircleOfCircle circleOfCircle = this;
            ExtensibleEnum<ResolutionInstruction>? obj = resolutionInstruction;
            ResolutionInstruction? instruction;
            if (!obj.HasValue)
            {
                instruction = null;
            }
            else
            {
                ExtensibleEnum<ResolutionInstruction> valueOrDefault = obj.GetValueOrDefault();
                instruction = (ResolutionInstruction)valueOrDefault;
            }

            return new CircleOfCircle(circleOfCircle, DerivedGeometryBase.ReverseResolutionInstruction(instruction));
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// Returns a shallow memberwise clone, so the copy shares the same moniker reference and
        /// instruction value as this object.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Converts between the public ResolutionInstruction? and the stored ExtensibleEnum? by
        /// explicit casts, mapping null to null in both directions.
        /// </summary>
        public ResolutionInstruction? ResolutionInstruction
        {
            get
            {
                ExtensibleEnum<ResolutionInstruction>? obj = resolutionInstruction;
                if (!obj.HasValue)
                {
                    return null;
                }

                ExtensibleEnum<ResolutionInstruction> valueOrDefault = obj.GetValueOrDefault();
                return (ResolutionInstruction)valueOrDefault;
            }
            set
            {
                CircleOfCircle circleOfCircle = this;
                ResolutionInstruction? resolutionInstruction = value;
                ExtensibleEnum<ResolutionInstruction>? resolutionInstruction2;
                if (!resolutionInstruction.HasValue)
                {
                    resolutionInstruction2 = null;
                }
                else
                {
                    ResolutionInstruction valueOrDefault = resolutionInstruction.GetValueOrDefault();
                    resolutionInstruction2 = (ExtensibleEnum<ResolutionInstruction>)valueOrDefault;
                }

                circleOfCircle.resolutionInstruction = resolutionInstruction2;
            }
        }

        /// <summary>
        /// Returns null when the geometric carries no ICircle geometry; otherwise the new object
        /// holds the geometric's moniker and no resolution instruction.
        /// </summary>
        public static CircleOfCircle TryCreate(IGeometric geometric)
        {
            if (geometric.GetGeometry<ICircle>() == null)
            {
                return null;
            }

            return new CircleOfCircle(geometric, (ResolutionInstruction?)null);
        }

        /// <summary>
        /// A null geometric throws here because its Moniker is read first.
        /// </summary>
        public CircleOfCircle(IGeometric geometric, ResolutionInstruction? resolutionInstruction)
        {
            circleMoniker = geometric.Moniker;
            CircleOfCircle circleOfCircle = this;
            ResolutionInstruction? resolutionInstruction2 = resolutionInstruction;
            ExtensibleEnum<ResolutionInstruction>? resolutionInstruction3;
            if (!resolutionInstruction2.HasValue)
            {
                resolutionInstruction3 = null;
            }
            else
            {
                ResolutionInstruction valueOrDefault = resolutionInstruction2.GetValueOrDefault();
                resolutionInstruction3 = (ExtensibleEnum<ResolutionInstruction>)valueOrDefault;
            }

            circleOfCircle.resolutionInstruction = resolutionInstruction3;
        }

        /// <summary>
        /// A null other leaves both fields at their defaults after the base copy.
        /// </summary>
        protected CircleOfCircle(CircleOfCircle other)
            : base(other)
        {
            if (other != null)
            {
                circleMoniker = other.circleMoniker;
                resolutionInstruction = other.resolutionInstruction;
            }
        }

        /// <summary>
        /// Takes the moniker from other but the instruction from the argument, never from other;
        /// GetReversedCopy relies on this to substitute the reversed instruction.
        /// </summary>
        protected CircleOfCircle(CircleOfCircle other, ResolutionInstruction? resolutionInstruction)
            : base(other)
        {
            if (other != null)
            {
                circleMoniker = other.circleMoniker;
            }

            CircleOfCircle circleOfCircle = this;
            ResolutionInstruction? resolutionInstruction2 = resolutionInstruction;
            ExtensibleEnum<ResolutionInstruction>? resolutionInstruction3;
            if (!resolutionInstruction2.HasValue)
            {
                resolutionInstruction3 = null;
            }
            else
            {
                ResolutionInstruction valueOrDefault = resolutionInstruction2.GetValueOrDefault();
                resolutionInstruction3 = (ExtensibleEnum<ResolutionInstruction>)valueOrDefault;
            }

            circleOfCircle.resolutionInstruction = resolutionInstruction3;
        }

        /// <summary>
        /// Chains to the plain copy constructor first, so a null replacement moniker keeps other's
        /// moniker instead of clearing it.
        /// </summary>
        protected CircleOfCircle(CircleOfCircle other, IMoniker<IGeometric> circleMoniker)
            : this(other)
        {
            if (circleMoniker != null)
            {
                this.circleMoniker = circleMoniker;
            }
        }

        protected CircleOfCircle()
        {
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The only determinant is the evaluation the circle moniker refers to.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, (IMoniker)(object)circleMoniker);
        }

        /// <summary>
        /// Checks the unknown instruction and the missing moniker before asking whether the moniker
        /// can be resolved in the document.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return false;
            }

            if (circleMoniker == null)
            {
                return false;
            }

            return ((IMoniker)circleMoniker).IsResolvable(doc, (IDefinition)null);
        }

        /// <summary>
        /// Returns true with an empty survivor set when the moniker resolves directly; otherwise
        /// the moniker's survivors are each wrapped in a copy of this object that keeps its
        /// instruction, and false is returned. The unknown-instruction and null-moniker cases are
        /// handed to TryGetHelper.FailedCollection.
        /// </summary>
        public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
        {
            if ((resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue) || circleMoniker == null)
            {
                return TryGetHelper.FailedCollection(out survivors);
            }

            if (((IMoniker)circleMoniker).IsDirectlyResolvable(doc, (IDefinition)null))
            {
                survivors = Collections.EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
                return true;
            }

            survivors = (from survivor in doc.GetSurvivors((IMoniker)(object)circleMoniker)
                         select new CircleOfCircle(this, survivor.ConvertToTypedMoniker<IGeometric>())).ToArray();
            return false;
        }

        /// <summary>
        /// Only IGeometric evaluations are considered; anything else, or a missing moniker, gives
        /// false without consulting the moniker.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            IGeometric val = eval as IGeometric;
            if (val == null)
            {
                return false;
            }

            if (circleMoniker == null)
            {
                return false;
            }

            return ((IMoniker)circleMoniker).ResolvesTo((IEvaluation)(object)val);
        }

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// The plane argument plays no part; the same circle is returned as for GetDerivedGeometry
        /// without paper space.
        /// </summary>
        ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
        {
            return GetDerivedGeometry(context, forcePaperSpace: false);
        }

        /// <summary>
        /// object.Equals treats two null monikers as equal; the instructions then match only if
        /// both are absent or both present with equal values.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            if (!(other is CircleOfCircle circleOfCircle))
            {
                return false;
            }

            if (object.Equals(circleMoniker, circleOfCircle.circleMoniker))
            {
                ExtensibleEnum<ResolutionInstruction>? instruction = resolutionInstruction;
                ExtensibleEnum<ResolutionInstruction>? otherInstruction = circleOfCircle.resolutionInstruction;
                if (instruction.HasValue != otherInstruction.HasValue)
                {
                    return false;
                }

                if (!instruction.HasValue)
                {
                    return true;
                }

                return instruction.GetValueOrDefault() == otherInstruction.GetValueOrDefault();
            }

            return false;
        }

        /// <summary>
        /// Each step can fail by returning null: unknown instruction, no moniker, unresolvable
        /// moniker, or a resolved object without circle geometry.
        /// </summary>
        public ICircle GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }

            if (circleMoniker == null)
            {
                return null;
            }

            IGeometric val = circleMoniker.Resolve(context);
            if (val == null)
            {
                return null;
            }

            ICircle geometry = val.GetGeometry<ICircle>();
            if (geometry == null)
            {
                return null;
            }

            // A reversed source flips the circle's normal and keeps origin and radius, e.g.
            // direction (0,0,1) becomes (0,0,-1) for the same centre and radius.
            if (val.IsReversed)
            {
                geometry = new Circle(geometry.Origin, -geometry.Direction, geometry.Radius);
            }

            return geometry;
        }

        /// <summary>
        /// Projects the untrimmed derived circle; a null circle from GetDerivedGeometry is passed
        /// on to the helper as it is.
        /// </summary>
        public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane)
        {
            return DerivedGeometryHelper.GetProjectedSideCurves(GetDerivedGeometry(context, forcePaperSpace: false), plane);
        }

        /// <summary>
        /// Unlike GetDerivedGeometry, this requires the resolved object to be a segment with a
        /// trimmed curve, so arcs keep their trim.
        /// </summary>
        private ITrimmedCurve GetCurve(IEvalContext context, bool circleOnly)
        {
            if (resolutionInstruction.HasValue && resolutionInstruction.Value.HasUnknownValue)
            {
                return null;
            }

            if (circleMoniker == null)
            {
                return null;
            }

            IGeometric val = circleMoniker.Resolve(context);
            if (val == null)
            {
                return null;
            }

            ISegment val2 = val as ISegment;
            if (val2 == null)
            {
                return null;
            }

            if (!val2.TryGetTrimmedCurve(out var trimmedCurve))
            {
                return null;
            }

            // A curve that is not stored as a circle is first simplified; if it simplifies to a
            // circle that simplified curve is returned. Otherwise circleOnly decides between null
            // and the original non-circular curve.
            if (((IHasCurve)trimmedCurve).GetCurve<ICircle>() == null)
            {
                if (CurveSimplifyHelper.TrySimplifyGeometry(trimmedCurve, out var newTrimmedCurve, out var curveType) && curveType == CurveType.Circle)
                {
                    return newTrimmedCurve;
                }

                if (circleOnly)
                {
                    return null;
                }
            }

            return trimmedCurve;
        }

        /// <summary>
        /// The forcePaperSpace flag is passed on as circleOnly, so true rejects curves that are not
        /// circles and cannot be simplified to one.
        /// </summary>
        ITrimmedCurve IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetCurve(context, forcePaperSpace);
        }

        public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
        }

        /// <summary>
        /// Uses the trimmed curve with circleOnly false, so non-circular segment curves are still
        /// projected; the projection is supplied as a callback to the base overload.
        /// </summary>
        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            return GetProjectedGeometry(context, plane, forcePaperSpace, () => {
                ITrimmedCurve trimmedCurve = GetCurve(context, circleOnly: false);
                if (trimmedCurve == null)
                {
                    return null;
                }
                return DerivedGeometryHelper.ProjectTrimmedCurve(trimmedCurve, plane, implicitSplineProjections);
            });
        }

        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
        {
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
        }

        /// <summary>
        /// Works from the moniker directly, independent of the resolution instruction and of
        /// forcePaperSpace.
        /// </summary>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return DerivedGeometryHelper.TryGetExtremePoint(context, circleMoniker, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Forwards to the IDerivedGeometry overload and upcasts the result.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry copy2;
            bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out copy2);
            copy = copy2;
            return result;
        }

        /// <summary>
        /// The old context resolves the current source, the delegate maps that evaluation, and the
        /// new context supplies the target moniker; a null target moniker leaves the copy with the
        /// old moniker because of the constructor's null check.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            if (circleMoniker == null)
            {
                return false;
            }

            IGeometric val = circleMoniker.Resolve(myOldContext);
            if (val == null)
            {
                return false;
            }

            // A remap result that is null or not IGeometric fails the pattern and returns false
            // with copy left null.
            if (!(remapDelegate((IEvaluation)(object)val) is IGeometric val2))
            {
                return false;
            }

            copy = new CircleOfCircle(this, val2.GetTargetMoniker(myNewContext));
            return true;
        }

        /// <summary>
        /// Forwards to the IDerivedGeometry overload and upcasts the result.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry copy2;
            bool result = TryCreateRemappedCopy(remapDelegate, out copy2);
            copy = copy2;
            return result;
        }

        /// <summary>
        /// The copy keeps this object's instruction; only the moniker is replaced.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;
            // The remapped moniker must be typed to IGeometric; a null or differently typed result
            // fails the pattern and returns false.
            if (!(remapDelegate((IMoniker)(object)circleMoniker) is IMoniker<IGeometric> val))
            {
                return false;
            }

            copy = new CircleOfCircle(this, val);
            return true;
        }
    }
}
