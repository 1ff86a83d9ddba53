/*
 * Represents several reflected members that share one name, such as overloads, as a single parsed
 * type. It pairs them with a map from generic parameters to parsed types.
 * ReflectedGenericMemberInfo.Create builds one when several members match and none of them can be
 * preferred. Calls, name lookups, assignment, instancing and constructor lookup are all answered
 * from the first member, wrapping it in a ReflectedGenericMemberInfo where needed. Documentation
 * and overload listings instead wrap every non-null member with the same map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using PythonDerivationContracts.Types;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public sealed partial class ReflectedGenericGroup : ParsedTypeBase, IReflectedMemberGroup, IEquatable<ReflectedGenericGroup>
    {
        /// <summary>
        /// A group is named as its members are, by the first one's name without generic arguments.
        /// </summary>
        public ReflectedGenericGroup(ICollection<MemberInfo> memberInfos, IDictionary<Type, IParsedType> genericMap)
            : base(TypeHelper.GetNonGenericName(memberInfos.FirstOrDefault()))
        {
            MemberInfos = memberInfos;
            GenericMap = genericMap;
        }

        /// <summary>
        /// Throws when the collection is empty or its first entry is null, so every member below
        /// that reads First needs a non-empty group whose first member is set.
        /// </summary>
        public MemberInfo First => (MemberInfos.FirstOrDefault()) ?? throw new InvalidOperationException();

        public IDictionary<Type, IParsedType> GenericMap { get; }

        public ICollection<MemberInfo> MemberInfos { get; }

        public static bool operator ==(ReflectedGenericGroup left, IParsedType right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ReflectedGenericGroup left, IParsedType right)
        {
            return !Equals(left, right);
        }

        public override IParsedType Assign()
        {
            // Only a property group resolves to something else on assignment: the instance form of
            // the property's type, with generic parameters looked up in GenericMap. Any other
            // group assigns as itself.
            switch (First)
            {
                case PropertyInfo pi:
                    return ReflectedGenericMemberInfo.ResolveGenericType(pi.PropertyType, true, GenericMap);
            }


            return this;
        }

        public override IParsedType Call()
        {
            // Calling a group calls only its first member, so no overload is chosen here. For a
            // method group, the first method's return type or out-parameter tuple decides the
            // result.
            var temp = new ReflectedGenericMemberInfo(First, GenericMap);
            return temp.Call();
        }

        public bool Equals(ReflectedGenericGroup other)
        {
            if (ReferenceEquals(null, other)) return false;
            // Member order matters: the same members in a different order are not equal.
            return base.Equals(other) &&
                   MemberInfos.SequenceEqual(other.MemberInfos);
        }

        public override bool Equals(IParsedType other)
        {
            return base.Equals(other) && Equals((ReflectedGenericGroup) other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && Equals((ReflectedGenericGroup) obj);
        }

        public override IDocumentation GetDocumentation()
        {
            switch (First)
            {
                // A group whose first member is a type is documented as that one class, and the
                // remaining members are not documented.
                case Type t:
                    var comment = DocumentationHelper.GetDocumentation(t);
                    return new ClassDocumentation(TypeHelper.GetScriptName(t, GenericMap), comment.Summary, comment.Remarks,false,false,TypeHelper.GetIsStatic(t), t.IsAbstract,t.IsInterface);
            }

            // Every other group becomes a function group with one entry per non-null member, named
            // after the first member.
            var docs = MemberInfos.Where(m => m != null).Select(m =>  new ReflectedGenericMemberInfo(m, GenericMap).GetDocumentation()).ToList();

            // Generate a function group and return it
            return new FunctionGroupDocumentation(TypeHelper.GetScriptName(First,GenericMap), null, docs, false);
        }

        public ICollection<IParsedType> GetGroupMembers()
        {
            return MemberInfos.Where(m => m != null).Select(m => (IParsedType)new ReflectedGenericMemberInfo(m, GenericMap)).ToList();
        }

        public override int GetHashCode()
        {
            // Hashes on base state only; MemberInfos are not mixed into the hash.
            return base.GetHashCode();
        }

        public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
        {
            // A group exposes no member list, and callers get null rather than an empty list.
            return null;
        }

        public IParsedType GetMethodInfo()
        {
            switch (First)
            {
                case Type t:
                    // For a type group, the first type's public constructors go through Create.
                    // That yields null when there are none, a single member info for one
                    // constructor, or a further group.
                    return ReflectedGenericMemberInfo.Create((t).GetConstructors().Cast<MemberInfo>().ToArray(), GenericMap);
            }


            return this;
        }

        public ICollection<IParsedType> GetOverloads()
        {
            // Returns the same wrappers as GetGroupMembers, one new instance per non-null member.
            return MemberInfos.Where(m => m != null).Select(m => (IParsedType)new ReflectedGenericMemberInfo(m, GenericMap)).ToList();
        }

        public override IParsedType ResolveName(IDocumentNamespace ns, string name)
        {
            return new ReflectedGenericMemberInfo(First, GenericMap).ResolveName(ns,name);
        }

        public override IParsedType ToInstance()
        {
            switch (First)
            {
                case Type t:
                    // This is a type reference, get its instance type
                    return new ReflectedGenericInstanceType(t, GenericMap);
            }

            return this;
        }

        private class TypeComparer : IEqualityComparer<Type>
        {
            #region Implementation of IEqualityComparer<in Type>

            public bool Equals(Type x, Type y)
            {
                // Types match by simple name alone, so same-named types from different namespaces
                // compare equal, and two nulls also compare equal.
                return x?.Name == y?.Name;
            }

            public int GetHashCode(Type obj)
            {
                return obj.Name.GetHashCode();
            }

            #endregion
        }
    }
}
