/*
 * Wraps geometry from document evaluations as values (angles, lengths, radii and similar numbers,
 * or centre points) that can be read in an evaluation context, compared, remapped to new contexts
 * or monikers, and frozen. Each non-aggregate type wraps one source: a trimmed curve, a derived
 * circle, cone or cylinder, or a mass-properties value. GetValue computes the result on demand and
 * returns null when it can't be produced. AggregateDerivedValue merges several sources from one
 * shared context by folding their non-null results with the first source's Aggregator. Static
 * Create methods are the entry points and return null instead of throwing when an input doesn't
 * fit.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Combines several derived values of one type into a single value whose result folds all the
    /// sources' results together; built only through the static Create overloads, since both
    /// constructors are non-public.
    /// </summary>
    [Serializable]
    public class AggregateDerivedValue<TValue> : DerivedValueBase<TValue>
        where TValue : struct
    {
        /// <summary>
        /// Source values in the order given to Create; that order is the order in which GetValue
        /// folds results, and the first entry supplies InnerType, GetValueInfo and Aggregator.
        /// </summary>
        private readonly IDerivedValue<TValue>[] sourceValues;

        /// <summary>
        /// Parameterless constructor kept private; it leaves sourceValues null, so it is only for
        /// serialization-style construction.
        /// </summary>
        private AggregateDerivedValue() { }

        protected AggregateDerivedValue(IDerivedValue<TValue>[] sourceValues)
        {
            this.sourceValues = sourceValues;
        }

        /// <summary>
        /// Used by Map to build a copy that keeps the base-class state of other while taking a new
        /// set of sources.
        /// </summary>
        protected AggregateDerivedValue(AggregateDerivedValue<TValue> other, IDerivedValue<TValue>[] sourceValues)
            : base(other)
        {
            this.sourceValues = sourceValues;
        }

        /// <summary>
        /// Applies converter to every source and returns a new aggregate over the results, or null
        /// as soon as any converted source is null, so a partial aggregate is never built.
        /// </summary>
        private AggregateDerivedValue<TValue> Map(Func<IDerivedValue<TValue>, IDerivedValue<TValue>> converter)
        {
            IDerivedValue<TValue>[] array = sourceValues.Select(converter).ToArray();
            if (array.Any(v => v == null))
                return null;
            return new AggregateDerivedValue<TValue>(this, array);
        }

        /// <summary>
        /// Builds a value from several evaluations, but only when every evaluation has the same
        /// Context; the comparison uses reference equality because both operands are typed as the
        /// IEvalContext interface. Returns null on the first context mismatch or on the first
        /// evaluation converter rejects. With exactly one evaluation, its converted value is
        /// returned unwrapped rather than inside an aggregate. commonEvalContext receives the first
        /// evaluation's context, and it is set even when null is returned.
        /// </summary>
        public static IDerivedValue<TValue> Create(IEnumerable<IEvaluation> evaluations, Func<IEvaluation, IDerivedValue<TValue>> converter, out IEvalContext commonEvalContext)
        {
            List<IDerivedValue<TValue>> derivedObjects = new List<IDerivedValue<TValue>>();
            commonEvalContext = null;
            foreach (IEvaluation evaluation in evaluations)
            {
                // The first evaluation fixes the context that all later ones must share.
                if (commonEvalContext == null)
                    commonEvalContext = evaluation.Context;
                else if (commonEvalContext != evaluation.Context)
                    return null;
                IDerivedValue<TValue> derivedObject = converter(evaluation);
                if (derivedObject == null)
                    return null;
                derivedObjects.Add(derivedObject);
            }
            // An empty input also reaches the second Create, with a null context and no values.
            if (derivedObjects.Count == 1)
                return derivedObjects[0];
            return Create(derivedObjects, commonEvalContext);
        }

        /// <summary>
        /// Gates construction on two helper checks over all values: one over each value's
        /// GetValueInfo in context and one over each Aggregator; null is returned if either check
        /// fails. The helper outputs are not stored; the built aggregate later reads value info and
        /// aggregator from its first source instead.
        /// </summary>
        public static AggregateDerivedValue<TValue> Create(IEnumerable<IDerivedValue<TValue>> derivedValues, IEvalContext context)
        {
            ValueInfo<TValue> commonValueInfo;
            // The comparer treats two null infos as equal and otherwise compares with Equals, so a
            // null and a non-null info never match.
            if (!CollectionHelper.TryGetCommonValue(derivedValues, v => v.GetValueInfo(context), (a, b) => (a == null && b == null) || (a != null && a.Equals(b)), out commonValueInfo))
                return null;
            Func<TValue, TValue, TValue> commonAggregator;
            if (!CollectionHelper.TryGetCommonNonNullValue(derivedValues, v => v.Aggregator, out commonAggregator))
                return null;
            return new AggregateDerivedValue<TValue>(derivedValues.ToArray());
        }

        /// <summary>
        /// Runtime type of the first source; First throws InvalidOperationException when there are
        /// no sources.
        /// </summary>
        public Type InnerType
        {
            get { return sourceValues.First().GetType(); }
        }

        /// <summary>
        /// Equal only to another aggregate whose sources, paired up in order, are each equal by
        /// Equals.
        /// </summary>
        protected override bool EqualData(IDerivedValue<TValue> other)
        {
            AggregateDerivedValue<TValue> other2 = other as AggregateDerivedValue<TValue>;
            if (other2 == null)
                return false;
            return Walk.InParallel(sourceValues, other2.sourceValues).All(p => p.First.Equals(p.Second));
        }

        /// <summary>
        /// Each source must implement ICheckIsValid, otherwise the cast throws
        /// InvalidCastException; one invalid source makes the whole aggregate invalid.
        /// </summary>
        public override bool IsValid(IDocument doc)
        {
            return sourceValues.All(v => ((ICheckIsValid)v).IsValid(doc));
        }

        /// <summary>
        /// Concatenates the determinants of every source in order; an evaluation that several
        /// sources depend on appears once per source, since nothing removes duplicates.
        /// </summary>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return sourceValues.SelectMany(v => (v).Determinants(context)).ToArray();
        }

        /// <summary>
        /// True when at least one source depends on eval.
        /// </summary>
        public override bool IsDependentOn(IEvaluation eval)
        {
            return sourceValues.Any(v => (v).IsDependentOn(eval));
        }

        /// <summary>
        /// Remaps each source in turn through Map; a source whose remap fails yields null for Map,
        /// which then yields a null copy.
        /// </summary>
        public override bool TryCreateRemappedCopy(
            IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
            out IDerivedValue<TValue> copy)
        {
            copy = Map(v =>
            {
                IDerivedValue<TValue> newValue;
                if (!v.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newValue))
                    return null;
                return newValue;
            });
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<TValue> copy)
        {
            copy = Map(v =>
            {
                IDerivedValue<TValue> newValue;
                if (!v.TryCreateRemappedCopy(remapDelegate, out newValue))
                    return null;
                return newValue;
            });
            return true;
        }

        /// <summary>
        /// Freezes each source with the same context and predicate; the result is null if any
        /// source's frozen copy is null.
        /// </summary>
        public override IDerivedValue<TValue> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return Map(v => v.GetFrozenCopy(context, freezePredicate));
        }

        /// <summary>
        /// Folds in source order, skipping sources that give null. For example, with a sum
        /// aggregator and sources giving 3, null and 4, result goes null, then 3, stays 3, then 7.
        /// With no sources, or when every source gives null, the result is null, and the aggregator
        /// is never called if only one source gives a value.
        /// </summary>
        public override TValue? GetValue(IEvalContext context)
        {

            TValue? result = null;
            var aggregator = Aggregator;
            foreach (var inner in sourceValues)
            {
                // Called once per source, before that source is evaluated, so a long fold can stop
                // partway through.
                CancellationBlock.ThrowIfCancellationRequested();

                var nextValue = inner.GetValue(context);
                if (nextValue != null)
                    result = result == null ? nextValue.Value : aggregator(result.Value, nextValue.Value);
            }
            return result;
        }

        /// <summary>
        /// Taken from the first source alone; First throws when there are no sources.
        /// </summary>
        public override ValueInfo<TValue> GetValueInfo(IEvalContext context)
        {
            return sourceValues.First().GetValueInfo(context);
        }

        public override Func<TValue, TValue, TValue> Aggregator
        {
            get
            {
                return sourceValues.First().Aggregator;
            }
        }
    }

    /// <summary>
    /// Angle spanned by a circular arc segment, read from the parameter interval of its trimmed
    /// curve.
    /// </summary>
    [Serializable]
    public class ArcAngleDerivedValue : DerivedValueBase<double>
    {
        private ArcAngleDerivedValue() { }

        private ArcAngleDerivedValue(IDerivedTrimmedCurveGeometry curve)
        {
            this.curve = curve;
        }

        private ArcAngleDerivedValue(ArcAngleDerivedValue other, IDerivedTrimmedCurveGeometry newCurve)
            : base(other)
        {
            curve = newCurve;
        }

        /// <summary>
        /// Accepts only an evaluation that CurveOfSegment can wrap and whose curve in the
        /// evaluation's own context is a circle; otherwise returns null.
        /// </summary>
        public static ArcAngleDerivedValue Create(IEvaluation eval)
        {
            CurveOfSegment segment = CurveOfSegment.TryCreate(eval);
            if (segment == null)
                return null;
            if (!segment.GetDerivedGeometry(eval.Context, false).IsGeometry<ICircle>())
                return null;
            return new ArcAngleDerivedValue(segment);
        }

        /// <summary>
        /// Equal only to another arc-angle value over an equal curve.
        /// </summary>
        protected override bool EqualData(IDerivedValue<double> other)
        {
            ArcAngleDerivedValue other2 = other as ArcAngleDerivedValue;
            if (other2 == null)
                return false;
            return curve.Equals(other2.curve);
        }

        public override bool IsValid(IDocument doc)
        {
            return curve.IsValid(doc);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return curve.Determinants(context);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return curve.IsDependentOn(eval);
        }

        /// <summary>
        /// Checks the curve kind again because the curve is derived again in the requested context.
        /// The value is returned only when it is a circle with Arc parameterization, as the
        /// parameter span, and null otherwise.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            ITrimmedCurve c = curve.GetDerivedGeometry(context, false);
            if (c == null)
                return null;

            if (!(c.IsGeometry<ICircle>() && c.Parameterization.Type == ParamType.Arc))
                return null;
            return c.Interval.Span;
        }

        /// <summary>
        /// Value info for arc angles, shared through Instance; its long name comes from the Angle
        /// resource.
        /// </summary>
        public class CurveAngleValueInfo : AngleValueInfo
        {
            public static readonly CurveAngleValueInfo Instance = new CurveAngleValueInfo();

            public override string LongName
            {
                get { return Properties.Resources.Angle; }
            }
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return CurveAngleValueInfo.Instance;
        }

        /// <summary>
        /// Adds angles, so an aggregate of arcs spanning 0.5 and 1.0 yields 1.5.
        /// </summary>
        public override Func<double, double, double> Aggregator
        {
            get
            {
                return (a, b) => a + b;
            }
        }

        /// <summary>
        /// On success the copy keeps this value's base state and takes the remapped curve; the cast
        /// throws if the remapped geometry isn't a trimmed-curve geometry. On failure copy is null
        /// and false is returned.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<double> copy)
        {
            bool result;
            IDerivedGeometry masterObject;
            if (curve.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out masterObject))
            {
                copy = new ArcAngleDerivedValue(this, (IDerivedTrimmedCurveGeometry)masterObject);
                result = true;
            }
            else
            {
                copy = null;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the context-based overload, but remaps through a moniker delegate.
        /// </summary>
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            bool result;
            IDerivedGeometry masterObject;
            if (curve.TryCreateRemappedCopy(remapDelegate, out masterObject))
            {
                copy = new ArcAngleDerivedValue(this, (IDerivedTrimmedCurveGeometry)masterObject);
                result = true;
            }
            else
            {
                copy = null;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Null when the curve can't be frozen; otherwise a copy that keeps this value's base state
        /// over the frozen curve.
        /// </summary>
        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            IDerivedGeometry frozenCopy = curve.GetFrozenCopy(context, freezePredicate);
            return frozenCopy == null ? null : new ArcAngleDerivedValue(this, (IDerivedTrimmedCurveGeometry)frozenCopy);
        }
        /// <summary>
        /// Curve source, set once by a constructor and only replaced in new copies.
        /// </summary>
        private readonly IDerivedTrimmedCurveGeometry curve;

        /// <summary>
        /// Same resource text that CurveAngleValueInfo uses as its long name.
        /// </summary>
        public static string AngleString
        {
            get
            {
                return Properties.Resources.Angle;
            }
        }
    }

    /// <summary>
    /// Number taken from a circle geometry derived from a geometric evaluation; shared behaviour
    /// such as copying comes from GeometryDerivedValue.
    /// </summary>
    [Serializable]
    public class ArcRadiusDerivedValue : GeometryDerivedValue<ICircle>
    {
        private ArcRadiusDerivedValue() { }

        public ArcRadiusDerivedValue(IDerivedGeometry<ICircle> derivedSurface) : base(derivedSurface) { }

        public ArcRadiusDerivedValue(GeometryDerivedValue<ICircle> other, IDerivedGeometry<ICircle> derivedSurface) : base(other, derivedSurface) { }

        /// <summary>
        /// Returns null unless the evaluation is IGeometric and a circle geometry can be derived
        /// from it.
        /// </summary>
        public static ArcRadiusDerivedValue Create(IEvaluation evaluation)
        {
            IGeometric geo = evaluation as IGeometric;
            if (geo == null)
                return null;
            IDerivedGeometry<ICircle> derived = GeometryOfGeometric<ICircle>.Create(geo);
            if (derived == null)
                return null;
            return new ArcRadiusDerivedValue(derived);
        }

        /// <summary>
        /// Used by the base class to build copies over new circle geometry while keeping this
        /// value's base state.
        /// </summary>
        protected override IDerivedValue<double> Clone(IDerivedGeometry<ICircle> newValue)
        {
            return new ArcRadiusDerivedValue(this, newValue);
        }

        /// <summary>
        /// Null when no circle can be derived in context.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            ICircle c = DerivedGeometry.GetDerivedGeometry(context, false);
            if (c == null)
                return null;
            return c.Radius;
        }
        /// <summary>
        /// Value info shared through Instance; its long name comes from the ArcRadius resource.
        /// </summary>
        public class ArcRadiusValueInfo : RadiusValueInfo
        {
            public static readonly ArcRadiusValueInfo Instance = new ArcRadiusValueInfo();

            public override string LongName
            {
                get { return Properties.Resources.ArcRadius; }
            }
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return ArcRadiusValueInfo.Instance;
        }
    }

    /// <summary>
    /// Centre point of a mass-properties value, recomputed from that value in each context.
    /// </summary>
    [Serializable]
    public class CenterDerivedValue : DerivedValueBase<Point3D>
    {
        /// <summary>
        /// The only source; every query and copy is delegated to it.
        /// </summary>
        private readonly IDerivedValue<MassProperties> massProperties;

        private CenterDerivedValue() { }

        public CenterDerivedValue(IDerivedValue<MassProperties> massProperties)
        {
            this.massProperties = massProperties;
        }

        /// <summary>
        /// Wraps the given value as is; nothing is checked and null is never returned here.
        /// </summary>
        public static CenterDerivedValue Create(IDerivedValue<MassProperties> massProperties)
        {
            return new CenterDerivedValue(massProperties);
        }

        /// <summary>
        /// Equality is delegated to Equivalent on the two mass-properties values, not to Equals.
        /// </summary>
        protected override bool EqualData(IDerivedValue<Point3D> other)
        {
            CenterDerivedValue other2 = other as CenterDerivedValue;
            if (other2 == null)
                return false;
            return massProperties.Equivalent(other2.massProperties);
        }

        public override bool IsValid(IDocument doc)
        {
            return massProperties.IsValid(doc);
        }

        /// <summary>
        /// Prefers the centre from Mass; when Mass is null it falls back to VolumeOrAreaProperties,
        /// and when both are null, or the source has no value, the result is null.
        /// </summary>
        public override Point3D? GetValue(IEvalContext context)
        {
            MassProperties? mp = massProperties.GetValue(context);
            if (mp == null)
                return null;
            if (mp.Value.Mass != null)
                return mp.Value.Mass.Center;
            if (mp.Value.VolumeOrAreaProperties != null)
                return mp.Value.VolumeOrAreaProperties.Center;
            return null;
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return massProperties.Determinants(context);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return massProperties.IsDependentOn(eval);
        }

        public override ValueInfo<Point3D> GetValueInfo(IEvalContext context)
        {
            return PositionValueInfo.Instance;
        }

        /// <summary>
        /// Returns null, so no combining function is offered for centre points.
        /// </summary>
        public override Func<Point3D, Point3D, Point3D> Aggregator
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// On success the copy wraps the remapped mass-properties value; on failure
        /// TryGetHelper.Failed sets copy and gives the result.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<Point3D> copy)
        {
            IDerivedValue<MassProperties> newMassProperties;
            if (!massProperties.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newMassProperties))
                return TryGetHelper.Failed(out copy);
            copy = new CenterDerivedValue(newMassProperties);
            return true;        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<Point3D> copy)
        {
            IDerivedValue<MassProperties> newMassProperties;
            if (!massProperties.TryCreateRemappedCopy(remapDelegate, out newMassProperties))
                return TryGetHelper.Failed(out copy);
            copy = new CenterDerivedValue(newMassProperties);
            return true;
        }

        /// <summary>
        /// Wraps whatever the source's frozen copy returns, without a null check.
        /// </summary>
        public override IDerivedValue<Point3D> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return new CenterDerivedValue(massProperties.GetFrozenCopy(context, freezePredicate));
        }
    }

    /// <summary>
    /// Number taken from a circle geometry derived from a geometric evaluation; the value info
    /// reports it as a diameter.
    /// </summary>
    [Serializable]
    public class CircleDiameterDerivedValue : GeometryDerivedValue<ICircle>
    {
        private CircleDiameterDerivedValue() { }

        public CircleDiameterDerivedValue(IDerivedGeometry<ICircle> derivedSurface) : base(derivedSurface) { }

        public CircleDiameterDerivedValue(GeometryDerivedValue<ICircle> other, IDerivedGeometry<ICircle> derivedSurface) : base(other, derivedSurface) { }

        /// <summary>
        /// Returns null unless the evaluation is IGeometric and a circle geometry can be derived
        /// from it.
        /// </summary>
        public static CircleDiameterDerivedValue Create(IEvaluation evaluation)
        {
            IGeometric geo = evaluation as IGeometric;
            if (geo == null)
                return null;
            IDerivedGeometry<ICircle> derived = GeometryOfGeometric<ICircle>.Create(geo);
            if (derived == null)
                return null;
            return new CircleDiameterDerivedValue(derived);
        }

        protected override IDerivedValue<double> Clone(IDerivedGeometry<ICircle> newValue)
        {
            return new CircleDiameterDerivedValue(this, newValue);
        }

        /// <summary>
        /// Reads the Radius of the circle derived in context; null when no circle can be derived.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            ICircle cylinder = DerivedGeometry.GetDerivedGeometry(context, false);
            if (cylinder == null)
                return null;
            return cylinder.Radius;
        }

        /// <summary>
        /// Value info shared through Instance; its long name comes from the CircleDiameter
        /// resource.
        /// </summary>
        public class CircleDiameterValueInfo : DiameterValueInfo
        {
            public static readonly CircleDiameterValueInfo Instance = new CircleDiameterValueInfo();

            public override string LongName
            {
                get
                {
                    return Properties.Resources.CircleDiameter;
                }
            }
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return CircleDiameterValueInfo.Instance;
        }
    }

    /// <summary>
    /// Full opening angle of a cone derived from a geometric evaluation.
    /// </summary>
    [Serializable]
    public class ConeAngleDerivedValue : GeometryDerivedValue<ICone>
    {
        private ConeAngleDerivedValue() { }

        public ConeAngleDerivedValue(IDerivedGeometry<ICone> derivedSurface) : base(derivedSurface) { }

        public ConeAngleDerivedValue(GeometryDerivedValue<ICone> other, IDerivedGeometry<ICone> derivedSurface) : base(other, derivedSurface) { }

        /// <summary>
        /// Returns null unless the evaluation is IGeometric and a cone geometry can be derived from
        /// it.
        /// </summary>
        public static ConeAngleDerivedValue Create(IEvaluation evaluation)
        {
            IGeometric geo = evaluation as IGeometric;
            if (geo == null)
                return null;
            IDerivedGeometry<ICone> derived = GeometryOfGeometric<ICone>.Create(geo);
            if (derived == null)
                return null;
            return new ConeAngleDerivedValue(derived);
        }

        protected override IDerivedValue<double> Clone(IDerivedGeometry<ICone> newValue)
        {
            return new ConeAngleDerivedValue(this, newValue);
        }

        /// <summary>
        /// Doubles the half angle, so a half angle of 0.25 gives 0.5; null when no cone can be
        /// derived.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            ICone cylinder = DerivedGeometry.GetDerivedGeometry(context, false);
            if (cylinder == null)
                return null;
            return cylinder.HalfAngle * 2;
        }

        /// <summary>
        /// Private, unlike the other value-info classes here, so it can be reached only through
        /// GetValueInfo.
        /// </summary>
        private class ConeAngleValueInfo : AngleValueInfo
        {
            public static readonly ConeAngleValueInfo Instance = new ConeAngleValueInfo();

            public override string LongName
            {
                get
                {
                    return Properties.Resources.ConeAngle;
                }
            }
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return ConeAngleValueInfo.Instance;
        }
    }

    /// <summary>
    /// Length of a trimmed curve segment; unlike ArcAngleDerivedValue it accepts any curve kind.
    /// </summary>
    [Serializable]
    public class CurveLengthDerivedValue : DerivedValueBase<double>
    {
        private CurveLengthDerivedValue() { }

        private CurveLengthDerivedValue(IDerivedTrimmedCurveGeometry curve)
        {
            this.curve = curve;
        }

        private CurveLengthDerivedValue(CurveLengthDerivedValue other, IDerivedTrimmedCurveGeometry newCurve)
            : base(other)
        {
            curve = newCurve;
        }

        /// <summary>
        /// Needs only a segment that CurveOfSegment can wrap; the curve kind is not checked.
        /// </summary>
        public static CurveLengthDerivedValue Create(IEvaluation eval)
        {
            CurveOfSegment segment = CurveOfSegment.TryCreate(eval);
            if (segment == null)
                return null;
            return new CurveLengthDerivedValue(segment);
        }

        /// <summary>
        /// Equal only to another curve-length value over an equal curve.
        /// </summary>
        protected override bool EqualData(IDerivedValue<double> other)
        {
            CurveLengthDerivedValue other2 = other as CurveLengthDerivedValue;
            if (other2 == null)
                return false;
            return curve.Equals(other2.curve);
        }

        public override bool IsValid(IDocument doc)
        {
            return curve.IsValid(doc);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return curve.Determinants(context);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return curve.IsDependentOn(eval);
        }

        /// <summary>
        /// Null when the curve can't be derived in context.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            ITrimmedCurve c = curve.GetDerivedGeometry(context, false);
            if (c == null)
                return null;
            return c.Length;
        }

        public class CurveLengthValueInfo : LengthValueInfo
        {
            public static readonly CurveLengthValueInfo Instance = new CurveLengthValueInfo();

            public override string LongName
            {
                get { return Properties.Resources.Length; }
            }
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return CurveLengthValueInfo.Instance;
        }

        /// <summary>
        /// Adds lengths, so an aggregate of segments 2.5 and 4 long yields 6.5.
        /// </summary>
        public override Func<double, double, double> Aggregator
        {
            get
            {
                return (a, b) => a + b;
            }
        }

        /// <summary>
        /// On success the copy keeps this value's base state and takes the remapped curve, and the
        /// cast throws if it isn't a trimmed-curve geometry. On failure copy is null and false is
        /// returned.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<double> copy)
        {
            bool result;
            IDerivedGeometry masterObject;
            if (curve.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out masterObject))
            {
                copy = new CurveLengthDerivedValue(this, (IDerivedTrimmedCurveGeometry)masterObject);
                result = true;
            }
            else
            {
                copy = null;
                result = false;
            }
            return result;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            bool result;
            IDerivedGeometry masterObject;
            if (curve.TryCreateRemappedCopy(remapDelegate, out masterObject))
            {
                copy = new CurveLengthDerivedValue(this, (IDerivedTrimmedCurveGeometry)masterObject);
                result = true;
            }
            else
            {
                copy = null;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Null when the curve can't be frozen; otherwise a copy that keeps base state over the
        /// frozen curve.
        /// </summary>
        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            IDerivedGeometry frozenCopy = curve.GetFrozenCopy(context, freezePredicate);
            return frozenCopy == null ? null : new CurveLengthDerivedValue(this, (IDerivedTrimmedCurveGeometry)frozenCopy);
        }
        private readonly IDerivedTrimmedCurveGeometry curve;

        /// <summary>
        /// Same resource text that CurveLengthValueInfo uses as its long name.
        /// </summary>
        public static string LengthString
        {
            get
            {
                return Properties.Resources.Length;
            }
        }
    }

    /// <summary>
    /// Number taken from a cylinder geometry derived from a geometric evaluation; the value info
    /// reports it as a diameter.
    /// </summary>
    [Serializable]
    public class CylinderDiameterDerivedValue : GeometryDerivedValue<ICylinder>
    {
        private CylinderDiameterDerivedValue() { }

        public CylinderDiameterDerivedValue(IDerivedGeometry<ICylinder> derivedGeometry) : base(derivedGeometry) { }

        public CylinderDiameterDerivedValue(GeometryDerivedValue<ICylinder> other, IDerivedGeometry<ICylinder> derivedGeometry) : base(other, derivedGeometry) { }

        /// <summary>
        /// Returns null unless the evaluation is IGeometric and a cylinder geometry can be derived
        /// from it.
        /// </summary>
        public static CylinderDiameterDerivedValue Create(IEvaluation evaluation)
        {
            IGeometric geo = evaluation as IGeometric;
            if (geo == null)
                return null;
            GeometryOfGeometric<ICylinder> derived = GeometryOfGeometric<ICylinder>.Create(geo);
            if (derived == null)
                return null;
            return new CylinderDiameterDerivedValue(derived);
        }

        protected override IDerivedValue<double> Clone(IDerivedGeometry<ICylinder> newValue)
        {
            return new CylinderDiameterDerivedValue(this, newValue);
        }

        /// <summary>
        /// Reads the Radius of the cylinder derived in context; null when no cylinder can be
        /// derived.
        /// </summary>
        public override double? GetValue(IEvalContext context)
        {
            ICylinder cylinder = DerivedGeometry.GetDerivedGeometry(context, false);
            if (cylinder == null)
                return null;
            return cylinder.Radius;
        }

        /// <summary>
        /// Value info shared through Instance; its long name comes from the CylinderDiameter
        /// resource.
        /// </summary>
        public class CylinderDiameterValueInfo : DiameterValueInfo
        {
            public static readonly CylinderDiameterValueInfo Instance = new CylinderDiameterValueInfo();

            public override string LongName
            {
                get
                {
                    return Properties.Resources.CylinderDiameter;
                }
            }
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            return CylinderDiameterValueInfo.Instance;
        }
    }
}
