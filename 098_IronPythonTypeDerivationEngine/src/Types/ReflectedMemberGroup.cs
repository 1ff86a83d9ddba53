/*
 * Represents a set of reflected members that share one name, such as the overloads of a method, as
 * a single parsed type. Most operations act on the first member by wrapping it in a
 * ReflectedMemberInfo, while documentation and the overload list produce one ReflectedMemberInfo
 * per non-null member. Two groups are equal only when the base comparison holds and both hold the
 * same members in the same order. The constructor accepts an empty collection, but anything that
 * reads First then throws.
 */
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
	public sealed partial class ReflectedMemberGroup : ParsedTypeBase, IReflectedMemberGroup, System.IEquatable<ReflectedMemberGroup>
	{
		/// <summary>
		/// A group is named as its members are, by the first one's name without generic arguments.
		/// </summary>
		public ReflectedMemberGroup(ICollection<MemberInfo> memberInfos)
			: base(TypeHelper.GetNonGenericName(memberInfos.FirstOrDefault()))
		{
			MemberInfos = memberInfos;
		}

		/// <summary>
		/// Throws InvalidOperationException on an empty or null-first collection, so Assign, Call,
		/// ResolveName, GetMethodInfo and ToInstance all fail for such a group.
		/// </summary>
		public MemberInfo First => MemberInfos.FirstOrDefault() ?? throw new System.InvalidOperationException();
		public ICollection<MemberInfo> MemberInfos { get; }
		
		public static bool operator ==(ReflectedMemberGroup left, IParsedType right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(ReflectedMemberGroup left, IParsedType right)
		{
			return !Equals(left, right);
		}
		public override IParsedType Assign()
		{
			// Only a property group turns into an instance of the property's type on assignment;
			// every other kind of group stays as the group itself.
			if (First is PropertyInfo pi)
			{
				return new ReflectedInstanceType(pi.PropertyType);
			}
			return this;
		}
		public override IParsedType Call()
		{
			return new ReflectedMemberInfo(First).Call();
		}
		public bool Equals(ReflectedMemberGroup other)
		{
			if (other == null) return false;
			// SequenceEqual is order-sensitive, so the same members listed in a different order do
			// not compare equal.
			return base.Equals(other) && MemberInfos.SequenceEqual(other.MemberInfos);
		}

		public override bool Equals(IParsedType other)
		{
			return base.Equals(other) && Equals((ReflectedMemberGroup) other);
		}
		public override bool Equals(object obj)
		{
			return base.Equals(obj) && Equals((ReflectedMemberGroup) obj);
		}
		public override IDocumentation GetDocumentation()
		{
			// Null entries are skipped, and the group's documented name comes from the first entry
			// only.
			var functions = MemberInfos.Where(m => m != null).Select(m => new ReflectedMemberInfo(m).GetDocumentation()).ToList();
			return new FunctionGroupDocumentation(TypeHelper.GetScriptName(MemberInfos.FirstOrDefault()), null, functions, false);
		}
		public ICollection<IParsedType> GetGroupMembers()
		{
			return MemberInfos.Where(m => m != null).Select(m => (IParsedType) new ReflectedMemberInfo(m)).ToList();
		}
		public override int GetHashCode()
		{
			// Hashing uses only the base part, which stays consistent with Equals because equal
			// groups also pass the base comparison.
			return base.GetHashCode();
		}
		public override IList<INamedTypeProxy> GetMembers(IDocumentNamespace ns)
		{
			return null;
		}

		public IParsedType GetMethodInfo()
		{
			// When the first member is a Type, the group stands for that type's public
			// constructors, which Create collapses to one member, regroups, or returns as null
			// when there are none.
			return First is System.Type type ? ReflectedMemberInfo.Create(type.GetConstructors().Cast<MemberInfo>().ToArray()) : this;
		}

		public ICollection<IParsedType> GetOverloads()
		{
			return MemberInfos.Where(m => m != null).Select(m => (IParsedType) new ReflectedMemberInfo(m)).ToList();
		}

		public override IParsedType ResolveName(IDocumentNamespace ns, string name)
		{
			return new ReflectedMemberInfo(First).ResolveName(ns, name);
		}

		public override IParsedType ToInstance()
		{
			// An open generic type becomes a generic member info with an empty substitution map,
			// while a closed type becomes a plain instance of that type.
			return First is System.Type type
				? (type.ContainsGenericParameters
					? (IParsedType) new ReflectedGenericMemberInfo(type, new Dictionary<System.Type, IParsedType>())
					: new ReflectedInstanceType(type))
				: this;
		}
	}
}
