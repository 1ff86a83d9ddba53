/*
 * Wraps exactly one derived geometry of type TGeometry and derives a double from it. Validity,
 * determinants and dependency checks all pass straight through to that geometry. Subclasses supply
 * GetValue and Clone. For remapping and freezing, the base first gets a new geometry from the
 * wrapped one and then calls Clone, so the subclass builds a copy of its own type around that
 * geometry. When the geometry fails or returns null, this class does the same.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Base class implementation for geometric derived values.
    /// </summary>
    [Serializable]
    public abstract class GeometryDerivedValue<TGeometry> : DerivedValueBase<double> where TGeometry : class, IGeometry
    {
        /// <summary>
        /// Set only by the constructors. The parameterless deserialization constructor leaves it
        /// null until serialization fills it.
        /// </summary>
        private readonly IDerivedGeometry<TGeometry> derivedGeometry;
        
        /// <summary>
        /// Protected constructor for deserialization
        /// </summary>
        protected GeometryDerivedValue()
        {
        }
        
        protected GeometryDerivedValue(IDerivedGeometry<TGeometry> derivedGeometry)
        {
            this.derivedGeometry = derivedGeometry;
        }

        /// <summary>
        /// Passes other to the base constructor so base state carries over, while the geometry is
        /// replaced by the given one.
        /// </summary>
        protected GeometryDerivedValue(GeometryDerivedValue<TGeometry> other, IDerivedGeometry<TGeometry> derivedGeometry) : base(other)
        {
            this.derivedGeometry = derivedGeometry;
        }

        public IDerivedGeometry<TGeometry> DerivedGeometry
        {
            get { return derivedGeometry; }
        }

        protected override bool EqualData(IDerivedValue<double> other)
        {
            // Matches any GeometryDerivedValue over the same TGeometry whose geometry is Equals to
            // this one's.
            var o = other as GeometryDerivedValue<TGeometry>;
            if (o == null)
                return false;

            return Equals(derivedGeometry, o.derivedGeometry);
        }

        public override bool IsValid(IDocument doc)
        {
            return derivedGeometry.IsValid(doc);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return derivedGeometry.Determinants(context);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return derivedGeometry.IsDependentOn(eval);
        }

        /// <summary>
        /// Each subclass returns a new instance of its own type that wraps newValue. The remap and
        /// freeze methods below rely on this.
        /// </summary>
        protected abstract IDerivedValue<double> Clone(IDerivedGeometry<TGeometry> newValue);

        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
                                                   out IDerivedValue<double> copy)
        {
            IDerivedGeometry newValue;
            if (DerivedGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out newValue))
            {
                // The cast assumes that remapping an IDerivedGeometry<TGeometry> yields the same
                // generic type. Any other type throws InvalidCastException.
                copy = Clone((IDerivedGeometry<TGeometry>) newValue);
                return true;
            }
            return TryGetHelper.Failed(out copy);
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
        {
            IDerivedGeometry newValue;
            if (DerivedGeometry.TryCreateRemappedCopy(remapDelegate, out newValue))
            {
                copy = Clone((IDerivedGeometry<TGeometry>)newValue);
                return true;
            }
            return TryGetHelper.Failed(out copy);
        }

        public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var derivedObject = derivedGeometry.GetFrozenCopy(context, freezePredicate);
            // A null frozen geometry makes the whole frozen value null rather than a value with no
            // geometry.
            if (derivedObject == null)
            {
                return null;
            }
            return Clone((IDerivedGeometry<TGeometry>) derivedObject);
        }

        public override Func<double, double, double> Aggregator
        {
            // Returns null instead of a combining function, unlike the mass values, which sum.
            get { return null;}
        }
    }
}
