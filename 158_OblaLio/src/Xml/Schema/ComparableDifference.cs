/*
 * Turns a CompareTo result into a reason such as "3 < 5" or "3 > 5", and returns null when
 * CompareTo returns zero.
 */
using System;

namespace OblaLio.Xml.Schema
{
    [Extension(typeof(IComparable))]
    internal class ComparableDifference : DifferenceGenerator
    {
        public override Difference Execute(ObjectComparison comparison)
        {
            // Both values must implement IComparable, or these casts throw.
            IComparable first = (IComparable)comparison.First;
            IComparable second = (IComparable)comparison.Second;

            int result = first.CompareTo(second);

            if (result < 0)
                return new DifferenceReason(string.Format("{0} < {1}", first, second));
            if (result > 0)
                return new DifferenceReason(string.Format("{0} > {1}", first, second));
            return null;
        }
    }
}
