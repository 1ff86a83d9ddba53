using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Extensibility
{
	/// <summary>
	/// What the program asks of an add-in about its lightweight custom objects.
	/// </summary>
	public static class LightweightCustomHelper
	{
		/// <summary>
		/// The lightweight custom object types the add-in declares: the full names of the public
		/// lightweight custom wrapper classes of its assembly.
		/// </summary>
		public static ICollection<string> GetLightweightCustomTypes(AddIn addIn)
		{
			return addIn.GetType().Assembly.GetExportedTypes()
				.Where(type => TypeHelper.IsType<LightweightCustomWrapper>(type))
				.Select(type => type.FullName).ToArray();
		}
	}
}
