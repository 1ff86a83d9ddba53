using System.Collections.Generic;

namespace OblaLio.Api.V16.Scripting.Helpers
{
    /// <summary>
    /// Provides access to the ActiveWindow
    /// </summary>
    /// <remarks>Many modification methods must be called from a main thread.</remarks>
    public static class WindowHelper
    {
        /// <summary>
        /// Gets the groups in the active window
        /// </summary>
        /// <returns></returns>
        public static ICollection<Group> GetGroups()
        {
            // Returns the window's collection directly rather than a copy.
            return Window.ActiveWindow.Groups;
        }
    }

}
