using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Derived value holding a fixed value and name; it depends on no geometry and returns the same
    /// result in any context.
    /// </summary>
    public class DummyDerivedValue<TValue> : DerivedValueBase<TValue>
        where TValue : struct
    {
        private readonly TValue value;
        private readonly DummyValueInfo<TValue> valueInfo;
        public DerivedValueType type;

        public DummyDerivedValue(string name, TValue value, ValueInfo<TValue> baseValueInfo)
        {
            this.value = value;
            valueInfo = new DummyValueInfo<TValue>(name, baseValueInfo);
        }
        public DummyDerivedValue(string name, TValue value, ValueInfo<TValue> baseValueInfo, DerivedValueType type)
        {
            this.value = value;
            this.type = type;
            valueInfo = new DummyValueInfo<TValue>(name, baseValueInfo);
        }

        /// <summary>
        /// No determinants means nothing in the model can invalidate the value or cause it to be
        /// recomputed.
        /// </summary>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Never null: the stored value is always returned, whatever the context.
        /// </summary>
        public override TValue? GetValue(IEvalContext context)
        {
            return value;
        }

        public override ValueInfo<TValue> GetValueInfo(IEvalContext context)
        {
            return valueInfo;
        }
    }
}
