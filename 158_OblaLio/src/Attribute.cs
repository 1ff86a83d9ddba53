/*
 * Derives from System.Attribute so that, inside this namespace, the name Attribute also offers
 * generic lookups. Each wrapper calls the inherited non-generic GetCustomAttribute or IsDefined
 * with typeof(TAttribute) and casts the result, so a missing attribute comes back as null. The
 * casts on element only select the matching inherited overload.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace OblaLio
{
	public class Attribute : System.Attribute
	{
		public static TAttribute GetCustomAttribute<TAttribute>(Assembly element) where TAttribute : System.Attribute => (TAttribute)GetCustomAttribute((Assembly)element, typeof(TAttribute));
		public static TAttribute GetCustomAttribute<TAttribute>(MemberInfo element) where TAttribute : System.Attribute => (TAttribute)GetCustomAttribute((MemberInfo)element, typeof(TAttribute));
		public static TAttribute GetCustomAttribute<TAttribute>(Module element) where TAttribute : System.Attribute => (TAttribute)GetCustomAttribute((Module)element, typeof(TAttribute));
		public static TAttribute GetCustomAttribute<TAttribute>(ParameterInfo element) where TAttribute : System.Attribute => (TAttribute)GetCustomAttribute((ParameterInfo)element, typeof(TAttribute));

		public static bool IsDefined<TAttribute>(MemberInfo element) where TAttribute : System.Attribute => IsDefined((MemberInfo)element, typeof(TAttribute));
	}
}
