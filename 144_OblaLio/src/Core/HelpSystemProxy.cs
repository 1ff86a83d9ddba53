/*
 * Reports that no UI command has a help video.
 */
namespace OblaLio.Core
{
    internal class HelpSystemProxy : IHelpSystem
    {
        public bool CommandHasHelpVideo(string uiCommandName) => false;

    }
}
