/*
 * Wraps a constant value and a named value info as a derived value that has no inputs and no
 * document ties. Every evaluation returns the stored value whatever context is passed in. The
 * value reports no determinants and no dependencies, is valid in any document, and returns itself
 * from every remap and freeze. This lets fixed numbers, such as a computed angle, be shown through
 * UI that expects derived values.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public class DummyDerivedValue<TValue> : DerivedValueBase<TValue>
        where TValue : struct
    {
        private readonly TValue value;
        private readonly DummyValueInfo<TValue> valueInfo;
        /// <summary>
        /// This field is set only by the four-argument constructor. The three-argument one leaves
        /// it at the enum's default.
        /// </summary>
        public DerivedValueType type;

        public DummyDerivedValue(string name, TValue value, ValueInfo<TValue> baseValueInfo)
        {
            this.value = value;
            // Each instance builds its own DummyValueInfo from the given name and base info.
            valueInfo = new DummyValueInfo<TValue>(name, baseValueInfo);
        }
        public DummyDerivedValue(string name, TValue value, ValueInfo<TValue> baseValueInfo, DerivedValueType type)
        {
            this.value = value;
            this.type = type;
            valueInfo = new DummyValueInfo<TValue>(name, baseValueInfo);
        }

        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            // Returns the shared empty collection, so callers find no inputs to watch.
            return EmptyCollection<IEvaluation>.Default;
        }

        public override TValue? GetValue(IEvalContext context)
        {
            // The stored struct is returned, so the nullable result always has a value.
            return value;
        }

        public override ValueInfo<TValue> GetValueInfo(IEvalContext context)
        {
            return valueInfo;
        }

        /// <summary>
        /// Equal to another fixed value of the same value and value info.
        /// </summary>
        protected override bool EqualData(IDerivedValue<TValue> other)
        {
            var dummy = other as DummyDerivedValue<TValue>;
            // EqualityComparer is used because == is not defined for an unconstrained struct type
            // parameter. Equality also requires the same concrete type, so a derived value of any
            // other type never compares equal.
            return dummy != null && EqualityComparer<TValue>.Default.Equals(value, dummy.value) && valueInfo == dummy.valueInfo;
        }

        /// <summary>
        /// A fixed value is valid in any document.
        /// </summary>
        public override bool IsValid(IDocument doc)
        {
            return true;
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// Fixed values are not combined (as the geometry derived value).
        /// </summary>
        public override System.Func<TValue, TValue, TValue> Aggregator
        {
            get { return null; }
        }

        /// <summary>
        /// Nothing to remap or freeze: the copy is this value.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedValue<TValue> copy)
        {
            copy = this;
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<TValue> copy)
        {
            copy = this;
            return true;
        }

        public override IDerivedValue<TValue> GetFrozenCopy(IEvalContext context, System.Predicate<IEvaluation> freezePredicate)
        {
            return this;
        }
    }
}
