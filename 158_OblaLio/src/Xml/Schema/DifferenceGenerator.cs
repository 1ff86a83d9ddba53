using System;
using System.Collections.Generic;

namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// Compares two values of one type. Generators are extensions keyed by the type they handle
    /// ([Extension(typeof(...))]); a value's generator is the one of its closest registered type.
    /// </summary>
    internal class DifferenceGenerator
    {
        protected static readonly ExtensionManager<object, DifferenceGenerator> ExtensionManager = CreateExtensionManager();

        private static ExtensionManager<object, DifferenceGenerator> CreateExtensionManager()
        {
            var manager = new ExtensionManager<object, DifferenceGenerator>();
            manager.AddExtension(new ComparableDifference());
            return manager;
        }

        public static DifferenceGenerator GetDifferenceGenerator(Type type)
        {
            return (type == null) ? null : ExtensionManager.GetExtension(type);
        }

        public static DifferenceGenerator GetDifferenceGenerator(object obj)
        {
            return (obj == null) ? null : GetDifferenceGenerator(obj.GetType());
        }

        /// <summary>
        /// The name a value is reported under.
        /// </summary>
        public virtual object GetName(object obj)
        {
            return obj;
        }

        /// <summary>
        /// The difference between the two values of the comparison, or null when there is none;
        /// with several, the highest ranked one stands for them all.
        /// </summary>
        public virtual Difference Execute(ObjectComparison comparison)
        {
            Difference result = null;
            foreach (var difference in WalkContents(DifferenceOption.Compare, comparison.First, comparison.Second))
            {
                if (difference != null && (result == null || difference.Rank > result.Rank))
                    result = difference;
            }
            return result;
        }

        /// <summary>
        /// How well two values match as the same item: 0 for no match (other types, or a required
        /// key differs), else one more than the number of keys that are equal.
        /// </summary>
        public int MatchCount(ObjectComparison comparison)
        {
            if (comparison.Type == null)
                return 0;
            int count = 1;
            foreach (var difference in WalkContents(DifferenceOption.Match, comparison.First, comparison.Second))
            {
                if (difference is MismatchDifference)
                    return 0;
                if (difference == null)
                    ++count;
            }
            return count;
        }

        protected virtual IEnumerable<Difference> WalkContents(DifferenceOption option, object first, object second)
        {
            yield break;
        }

        public Difference Compare(object first, object second)
        {
            return Compare(string.Empty, first, second);
        }

        public Difference Compare(string name, object first, object second)
        {
            return new ObjectComparison(first, second).GetDifference(name, GetDifferenceGenerator);
        }
    }
}
