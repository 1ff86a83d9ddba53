using System;

namespace OblaLio.Commands
{
	/// <summary>
	/// Names the scripter (command initializer) type whose script an API class generates. A class
	/// may carry several, one for each initializer it writes; the script generator manager maps
	/// each named type to the class, reading only the attributes declared on the class itself.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class ScriptGeneratorTypeAttribute : System.Attribute
	{
		public ScriptGeneratorTypeAttribute(Type type)
		{
			Type = type;
		}

		/// <summary>
		/// The scripter type the class generates script for.
		/// </summary>
		public Type Type { get; }
	}
}
