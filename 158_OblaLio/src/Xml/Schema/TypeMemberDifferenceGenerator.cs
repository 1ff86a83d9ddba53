/*
 * Compares two objects of type T member by member. Subclass constructors register fields or
 * properties by name, each with a MemberDescriptor that gives its rank and key role. WalkContents
 * reads every registered member from both objects and compares the values, naming each difference
 * after the member. In Match mode only key members are compared, and a differing required key
 * collapses into a MismatchDifference. GetName uses the value of a required key as the object's
 * name.
 */
using System.Collections.Generic;
using System.Reflection;

using OblaLio.Collections;
using OblaLio.Xml.Serialization;

namespace OblaLio.Xml.Schema
{
    internal class TypeMemberDifferenceGenerator<T> : DifferenceGenerator
    {
        /// <summary>
        /// A property is included when it has a getter of any visibility. Other member kinds, such
        /// as methods, are excluded.
        /// </summary>
        private static bool IncludeMember(MemberInfo member)
        {
            switch (member.MemberType)
            {
                case MemberTypes.Field:
                    return true;

                case MemberTypes.Property:
                    var property = (PropertyInfo) member;
                    return
                        property.GetGetMethod(false) != null ||
                        property.GetGetMethod(true) != null;

                default:
                    return false;
            }
        }

        /// <summary>
        /// The member lookup covers public and non-public instance members of T with exactly this
        /// name. The filtered results are returned as a list.
        /// </summary>
        private static IEnumerable<MemberInfo> WalkMemberInfo(string name)
        {
            var types = MemberTypes.Field | MemberTypes.Property;
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var members = typeof(T).GetMember(name, types, flags);
            var filtered = Walk.Filter<MemberInfo>(members, IncludeMember);
            var list = new LazyList<MemberInfo>(filtered);
            return list.List;
        }

        /// <summary>
        /// Keyed by MemberInfo, so registering the same member again replaces its descriptor.
        /// </summary>
        private readonly IDictionary<MemberInfo, MemberDescriptor> descriptors = new Dictionary<MemberInfo, MemberDescriptor>();

        /// <summary>
        /// The cast throws when the generator registered for U is of another class. A null lookup
        /// result passes through as null.
        /// </summary>
        protected TypeMemberDifferenceGenerator<U> GetDifferenceGenerator<U>()
        {
            return (TypeMemberDifferenceGenerator<U>)GetDifferenceGenerator(typeof(U));
        }

        /// <summary>
        /// Only members whose type maps to ComparableDifference keep the given descriptor. Any
        /// other member keeps just its key role and gets DifferenceRank.None.
        /// </summary>
        protected void AddMember(string name, MemberDescriptor desc)
        {
            foreach (var member in WalkMemberInfo(name))
            {
                var memberType = MemberHelper.GetType(member);
                var generator = GetDifferenceGenerator(memberType);
                var hasComparableGenerator = generator is ComparableDifference;
                descriptors[member] = hasComparableGenerator ? desc : new MemberDescriptor(DifferenceRank.None, desc.DifferenceKey);
            }
        }

        protected void AddMember(string name)
        {
            AddMember(name, MemberDescriptor.Default);
        }

        protected void AddRequiredKey(string name)
        {
            AddMember(name, DifferenceKey.Required);
        }

        protected void AddOptionalKey(string name)
        {
            AddMember(name, DifferenceKey.Optional);
        }

        protected void AddMembers(params string[] names)
        {
            foreach (var name in names)
                AddMember(name);
        }

        /// <summary>
        /// Copies the member registrations of the generator for TBase, overwriting entries for the
        /// same members. Nothing is copied when that lookup returns null.
        /// </summary>
        protected void IncludeMembers<TBase>()
        {
            var generator = GetDifferenceGenerator<TBase>();

            if (generator == null)
                return;

            foreach (var entry in generator.descriptors)
                descriptors[entry.Key] = entry.Value;
        }

        /// <summary>
        /// Returns the value of the first required-key member found while enumerating the
        /// descriptors. Without such a member, naming falls back to the base class.
        /// </summary>
        public override object GetName(object obj)
        {
            foreach (var entry in descriptors)
            {
                if (entry.Value.IsRequiredKey)
                    return MemberHelper.GetValue(obj, entry.Key);
            }
            return base.GetName(obj);
        }

        protected virtual IEnumerable<Difference> WalkContents(DifferenceOption option, T first, T second)
        {
            int includeCount = 0;
            // Match mode compares only key members, which lets it serve as a cheap equality test
            // when pairing collection elements.
            bool includeKeysOnly = option == DifferenceOption.Match;

            foreach (var entry in descriptors)
            {
                var desc = entry.Value;

                if (includeKeysOnly && !desc.IsKey)
                    continue;

                ++includeCount;

                MemberInfo member = entry.Key;

                var difference = Compare(
                    string.Empty,
                    MemberHelper.GetValue(first, member),
                    MemberHelper.GetValue(second, member));

                // A differing required key means the two objects are not the same item, so it
                // yields a MismatchDifference instead of a named member difference.
                if (difference != null && includeKeysOnly && desc.IsRequiredKey)
                    yield return new MismatchDifference();
                else
                    yield return NamedDifference.Create(member.Name, desc.DifferenceRank, difference);
            }
        }

        /// <summary>
        /// Both objects must be instances of T, or this cast throws.
        /// </summary>
        protected sealed override IEnumerable<Difference> WalkContents(DifferenceOption option, object first, object second)
        {
            return WalkContents(option, (T)first, (T)second);
        }
    }
}
