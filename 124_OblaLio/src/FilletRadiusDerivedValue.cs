/*
 * Reports the radius of a fillet face whose blend radius is constant. Create resolves the
 * evaluation to a face and accepts it only if its fillet info says it is a constant-radius fillet.
 * GetValue repeats those checks on every call with no caching, so it returns null once the face no
 * longer qualifies. Identity, validity, dependencies and remapping all delegate to the single
 * wrapped bounded spatial. Radii have no aggregator and no frozen copy is made.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
    [Serializable]
    public class FilletRadiusDerivedValue : DerivedValueBase<double>
    {
        /// <summary>
        /// Every member dereferences this without a null check, so each working instance must have
        /// it set.
        /// </summary>
        private readonly IDerivedBoundedSpatial boundedSpatial;

        private FilletRadiusDerivedValue() { }

        public FilletRadiusDerivedValue(IDerivedBoundedSpatial boundedSpatial) => this.boundedSpatial = boundedSpatial;

        private FilletRadiusDerivedValue(FilletRadiusDerivedValue other, IDerivedBoundedSpatial boundedSpatial)
            : base(other) => this.boundedSpatial = boundedSpatial;

        public static FilletRadiusDerivedValue Create(IEvaluation eval)
        {
            var bounded = eval as IBoundedGeometric;
            if (bounded == null) return null;

            // The wrapper, not the resolved face, is stored, so later evaluations follow changes
            // to the geometry.
            var derivedBounded = new BoundedSpatialOfGeometric(bounded);
            Matrix o2d;
            var face = derivedBounded.GetDerivedBoundedSpatial(eval.Context, false, out o2d) as IFace;
            if (face == null) return null;

            var info = FilletFace.GetFilletInfo(face);
            if (info == null || !info.IsFillet) return null;
            // A variable-radius blend has no single radius to report, so it gets no value.
            if (!info.BlendRadius.IsConstant) return null;

            return new FilletRadiusDerivedValue(derivedBounded);
        }

        protected override bool EqualData(IDerivedValue<double> other)
        {
            var that = other as FilletRadiusDerivedValue;
            if (that == null) return false;
            return boundedSpatial.Equivalent(that.boundedSpatial);
        }

        public override bool IsValid(IDocument doc) => boundedSpatial.IsValid(doc);

        public override ICollection<IEvaluation> Determinants(IEvalContext context) => boundedSpatial.Determinants(context);

        public override bool IsDependentOn(IEvaluation eval) => boundedSpatial.IsDependentOn(eval);

        public override double? GetValue(IEvalContext context)
        {
            Matrix o2d;
            var face = boundedSpatial.GetDerivedBoundedSpatial(context, false, out o2d) as IFace;
            // The face can stop resolving, or stop being a constant fillet, after Create accepted
            // it; each such case yields null instead of an error.
            if (face == null) return null;

            var info = FilletFace.GetFilletInfo(face);
            if (info == null || !info.IsFillet) return null;
            if (!info.BlendRadius.IsConstant) return null;
            // The sign of the signed radius is dropped, so a blend with signed radius -5 reports
            // 5.
            return Math.Abs(info.BlendRadius.SignedRadius);
        }

        public override ValueInfo<double> GetValueInfo(IEvalContext context) => FilletRadiusValueInfo.Instance;
        /// <summary>
        /// No aggregation function is given, unlike the area value, which sums.
        /// </summary>
        public override Func<double, double, double> Aggregator => null;

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
            out IDerivedValue<double> copy)
        {
            IDerivedObject result;
            // If the wrapped spatial cannot be remapped, copy is set through the failure helper
            // and false is returned.
            if (!boundedSpatial.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result))
                return TryGetHelper.Failed(out copy);
            copy = new FilletRadiusDerivedValue(this, (IDerivedBoundedSpatial)result);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedObject result;
            if (!boundedSpatial.TryCreateRemappedCopy(remapDelegate, out result))
                return TryGetHelper.Failed(out copy);
            copy = new FilletRadiusDerivedValue(this, (IDerivedBoundedSpatial)result);
            return true;
        }

        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            // Frozen copies are not supported for this value.
            return null;
        }

        private class FilletRadiusValueInfo : RadiusValueInfo
        {
            public static readonly FilletRadiusValueInfo Instance = new FilletRadiusValueInfo();

            public override string LongName => Resources.FilletRadius;
        }
    }
}
