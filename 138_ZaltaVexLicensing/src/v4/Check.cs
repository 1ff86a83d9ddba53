using System;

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
	}
}
