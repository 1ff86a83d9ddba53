/*
 * Constants that assign user settings and note text to RemoteObject's main-thread option.
 */
namespace OblaLio.Api.V19
{
    internal static class MainThread
    {
        public const RemoteObject.UseThread UserSettings = RemoteObject.UseThread.Main;
        public const RemoteObject.UseThread NoteText = RemoteObject.UseThread.Main;
    }
}
