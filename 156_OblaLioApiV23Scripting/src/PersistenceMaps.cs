using OblaLio.Api.V23.Scripting;

namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// Read-only access to stored script command data; this class keeps no state of its own.
    /// </summary>
    public static class PersistenceMaps
    {
        /// <summary>
        /// Provides the set of persistence maps for a particular command in OblaLio.
        /// </summary>
        /// <param name="key">The key associated with the script.</param>
        /// <returns>The command data tied to the provided key.</returns>
        public static OblaLio.Commands.ICommandBinaryData GetMaps(string key)
        {
            // The lookup goes through the current UI session, so it depends on a live session; the
            // result for an unknown key depends on the data manager.
            return OblaLio.UserInterface.Session.ScriptCommandDataManager.GetData(key);
        }
    }
}
