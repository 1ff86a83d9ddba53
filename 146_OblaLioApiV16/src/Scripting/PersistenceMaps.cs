/*
 * Returns the binary command data that the session's script command data manager holds for a key.
 */
using OblaLio.UserInterface;

namespace OblaLio.Api.V16.Scripting
{
    public static class PersistenceMaps
    {
        public static OblaLio.Commands.ICommandBinaryData GetMaps(string key)
        {
            return OblaLio.UserInterface.Session.ScriptCommandDataManager.GetData(key);
        }
    }
}
