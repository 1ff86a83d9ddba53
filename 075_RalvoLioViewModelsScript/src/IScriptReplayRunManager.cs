/*
 * Run manager contract whose only call logs the start of a named run.
 */
namespace RalvoLio.ViewModels.Script
{
    public interface IScriptReplayRunManager
    {
        void LogStart(string name);
    }
}
