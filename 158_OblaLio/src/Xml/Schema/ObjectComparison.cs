/*
 * Holds a pair of objects and decides how they differ. Equal pairs give no difference. A pair
 * where either side is null, or whose runtime types differ, gets a simple difference built here. A
 * pair of one shared runtime type is handed to the generator that the caller's lookup returns for
 * that type.
 */
namespace OblaLio.Xml.Schema
{
    internal struct ObjectComparison
    {
        internal readonly object First;
        internal readonly object Second;

        public ObjectComparison(object first, object second)
        {
            First = first;
            Second = second;
        }

        public System.Type Type
        {
            get { return GetCommonType(First, Second); }
        }

        public static System.Type GetSafeType(object o)
        {
            return (o != null) ? o.GetType() : null;
        }

        /// <summary>
        /// Only an exact runtime-type match counts, so a base-class instance and a derived-class
        /// instance give null, as does a null on either side.
        /// </summary>
        public static System.Type GetCommonType(object first, object second)
        {
            if (first == null || second == null)
                return null;
            var type = first.GetType();
            return (type == second.GetType()) ? type : null;
        }

        public static bool SameType(object first, object second)
        {
            return (GetCommonType(first, second) != null);
        }

        private static string GetSimpleDifferenceReason(object first, object second)
        {
            if (first == null)
                return string.Format("Only in second: {0}", second);

            if (second == null)
                return string.Format("Only in first: {0}", first);

            System.Type secondType = second.GetType();
            System.Type firstType = first.GetType();

            if (firstType != secondType)
                return string.Format("Incompatible types: {0} -- {1}", firstType.Name, secondType.Name);

            return string.Empty;
        }

        /// <summary>
        /// For example, (null, "a") gives OnlyInSecond(name, "a"), while an int and a string give
        /// "name incompatible types: Int32 -- String". Same-type pairs give null here.
        /// </summary>
        private static Difference GetSimpleDifference(string name, object first, object second)
        {
            if (first == null)
                return new OnlyInSecond(name, second);

            if (second == null)
                return new OnlyInFirst(name, first);

            System.Type secondType = second.GetType();
            System.Type firstType = first.GetType();

            if (firstType != secondType)
                return new DifferenceReason(string.Format("{0} incompatible types: {1} -- {2}", name, firstType.Name, secondType.Name));

            return null;
        }

        public Difference GetDifference(string name, GetValue<System.Type, DifferenceGenerator> getGenerator)
        {
            // object.Equals also treats two nulls as equal, so they report nothing.
            if (object.Equals(First, Second))
                return null;

            System.Type type = Type;

            if (type == null)
                return GetSimpleDifference(name, First, Second);

            // When the lookup is null or finds no generator, a same-type unequal pair reports no
            // difference.
            var generator = (getGenerator == null) ? null : getGenerator(type);

            if (generator != null)
                return NamedDifference.Create(name, generator.Execute(this));

            return null;
        }
    }
}
