using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Several lengths taken as one value: their total, under the lengths' common value info and
    /// aggregator (see <see cref="AggregateDerivedValue{TValue}"/>). A dimension stalker shows one
    /// text field for each of its lengths.
    /// </summary>
    [Serializable]
    public class LengthsDerivedValue : AggregateDerivedValue<double>
    {
        public LengthsDerivedValue(IDerivedValue<double>[] lengths)
            : base(lengths)
        {
        }
    }
}
