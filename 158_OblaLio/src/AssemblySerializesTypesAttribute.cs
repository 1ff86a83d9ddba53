/*
 * Assembly-level flag read through SerializesTypes, which looks the attribute up on an assembly
 * and returns its Value. An assembly without the attribute counts as true.
 */
using System;
using System.Reflection;
using OblaLio;

namespace OblaLio
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public class AssemblySerializesTypesAttribute : Attribute
	{
		private readonly bool serializesTypes = true;

		public AssemblySerializesTypesAttribute(bool serializesTypes)
		{
			this.serializesTypes = serializesTypes;
		}

		public bool Value => serializesTypes;

		public static bool SerializesTypes(Assembly assembly)
		{
			var atr = Attribute.GetCustomAttribute<AssemblySerializesTypesAttribute>(assembly);
			return atr == null || atr.Value;  // Backwards compatibility
		}
	}
}
