using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Extensibility
{
	/// <summary>
	/// What the program asks of an add-in about its custom objects.
	/// </summary>
	public static class CustomHelper
	{
		/// <summary>
		/// The custom object types the add-in declares: the full names of the public custom
		/// wrapper classes of its assembly.
		/// </summary>
		public static ICollection<string> GetCustomTypes(AddIn addIn)
		{
			return addIn.GetType().Assembly.GetExportedTypes()
				.Where(type => TypeHelper.IsType<CustomWrapper>(type))
				.Select(type => type.FullName).ToArray();
		}
	}
}
