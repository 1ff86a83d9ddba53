using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>Argument checks.</summary>
	internal static class Check
	{
		/// <summary>Throws an ArgumentNullException naming <paramref name="name"/> when <paramref name="value"/> is null.</summary>
		public static void NotNull(object value, string name)
		{
			if (value == null) throw new ArgumentNullException(name);
		}

		/// <summary>Whether the method that called the asking method belongs to <paramref name="type"/>.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CalledByType(Type type)
		{
			Type caller = GetFrameType(2);
			return type != null && caller == OuterType(type);
		}

		/// <summary>
		/// Whether the method that called the asking method belongs to the asking method's own class
		/// hierarchy (its type, a type it derives from, or one derived from it).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CalledByThisType()
		{
			Type asker = GetFrameType(1);
			Type caller = GetFrameType(2);
			if (asker == null || caller == null) return false;
			return asker.IsAssignableFrom(caller) || caller.IsAssignableFrom(asker);
		}

		/// <summary>Whether the method that called the asking method is in this library.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CheckCalledByThisAssembly()
		{
			Type caller = GetFrameType(2);
			return caller != null && caller.Assembly == typeof(Check).Assembly;
		}

		/// <summary>
		/// The type of the method <paramref name="depth"/> frames above the Check method that asks (1: the
		/// method that called that Check method, 2: its caller), compiler-made nested types counted as the type
		/// they are made for.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Type GetFrameType(int depth)
		{
			StackTrace trace = new StackTrace(1 + depth, false);
			if (trace.FrameCount == 0) return null;
			MethodBase method = trace.GetFrame(0).GetMethod();
			return method == null ? null : OuterType(method.DeclaringType);
		}

		private static Type OuterType(Type type)
		{
			while (type != null && type.IsNested && type.Name.StartsWith("<")) type = type.DeclaringType;
			return type;
		}
	}
}
