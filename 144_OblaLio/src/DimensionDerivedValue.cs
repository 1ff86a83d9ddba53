using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// The value of a dimension. The dimension is held by its moniker and is the only determinant,
    /// so a named selection or tool proxy built on this value finds the dimension as its first
    /// determinant (FlagNamedSelectionNode, NamedProxySelectionNode) or through GetDimension.
    /// </summary>
    [Serializable]
    public class DimensionDerivedValue : DerivedValueBase<double>
    {
        private readonly IMoniker<IDimension> dimensionMoniker;

        /// <summary>
        /// Protected constructor for deserialization
        /// </summary>
        protected DimensionDerivedValue()
        {
        }

        public DimensionDerivedValue(IDimension dimension)
            : this(dimension.Moniker)
        {
        }

        public DimensionDerivedValue(IMoniker<IDimension> dimensionMoniker)
        {
            Argument.IsNotNull("dimensionMoniker", dimensionMoniker);
            this.dimensionMoniker = dimensionMoniker;
        }

        /// <summary>
        /// The dimension in the given context, or null when it does not resolve there.
        /// </summary>
        public IDimension GetDimension(IEvalContext context)
        {
            if (context == null)
                return null;
            return dimensionMoniker.Resolve(context);
        }

        protected override bool EqualData(IDerivedValue<double> other)
        {
            var o = other as DimensionDerivedValue;
            if (o == null)
                return false;
            return dimensionMoniker.Equals(o.dimensionMoniker);
        }

        public override bool IsValid(IDocument doc)
        {
            return dimensionMoniker.IsResolvable(doc, null);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            var dimension = GetDimension(context);
            return dimension == null ? (ICollection<IEvaluation>)EmptyCollection<IEvaluation>.Default : new List<IEvaluation> { dimension };
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            var dimension = eval as IDimension;
            return dimension != null && dimensionMoniker.ResolvesTo(dimension);
        }

        public override double? GetValue(IEvalContext context)
        {
            var dimension = GetDimension(context);
            if (dimension == null)
                return null;
            return dimension.Value;
        }

        /// <summary>
        /// The unit kind of the dimension's value (DCMDimensionCommandHelper.GetDimensionValueInfo);
        /// a kind it does not list, or a dimension that does not resolve, reads as a length.
        /// </summary>
        public override ValueInfo<double> GetValueInfo(IEvalContext context)
        {
            var dimension = GetDimension(context);
            var valueInfo = dimension == null ? null : dimension.GetDimensionValueInfo() as ValueInfo<double>;
            return valueInfo ?? LengthValueInfo.Instance;
        }

        /// <summary>
        /// Dimension values are not summed, so there is no aggregator.
        /// </summary>
        public override Func<double, double, double> Aggregator
        {
            get { return null; }
        }

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
                                                   out IDerivedValue<double> copy)
        {
            copy = null;
            IDimension oldDimension = GetDimension(myOldContext);
            if (oldDimension == null)
                return false;

            IDimension newDimension = remapDelegate(oldDimension) as IDimension;
            if (newDimension == null)
                return false;

            IMoniker<IDimension> newMoniker = newDimension.GetTargetMoniker(myNewContext);
            if (newMoniker == null)
                return false;

            copy = new DimensionDerivedValue(newMoniker);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            copy = null;
            IMoniker<IDimension> newMoniker = remapDelegate(dimensionMoniker) as IMoniker<IDimension>;
            if (newMoniker == null)
                return false;

            copy = new DimensionDerivedValue(newMoniker);
            return true;
        }

        /// <summary>
        /// A frozen dimension leaves nothing to follow, so the value cannot be frozen (null);
        /// otherwise the copy keeps following the same dimension.
        /// </summary>
        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var dimension = GetDimension(context);
            if (dimension == null || freezePredicate(dimension))
                return null;
            return new DimensionDerivedValue(dimensionMoniker);
        }
    }
}
