/*
 * Returns the Groups collection of the scripting API's active Window as it stands.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Scripting;

namespace OblaLio.Api.V23.Scripting.Helpers
{
	public static class WindowHelper
	{
		public static ICollection<Group> GetGroups()
		{
			return Window.ActiveWindow.Groups;
		}
	}
}
