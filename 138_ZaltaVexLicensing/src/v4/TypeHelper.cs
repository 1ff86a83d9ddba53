using System;
using System.Reflection;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Finds types by name.</summary>
	internal static class TypeHelper
	{
		/// <summary>
		/// The type named <paramref name="typeName"/> (assembly-qualified, or a full name looked up in the loaded
		/// assemblies); null when there is none, or an exception with <paramref name="throwOnError"/>.
		/// </summary>
		public static Type FindType(string typeName, bool throwOnError)
		{
			if (typeName == null || typeName.Length == 0)
			{
				if (throwOnError) throw new ArgumentNullException("typeName");
				return null;
			}
			Type type = Type.GetType(typeName, false);
			if (type != null) return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName, false);
				if (type != null) return type;
			}
			if (throwOnError) throw new TypeLoadException(typeName);
			return null;
		}
	}
}
