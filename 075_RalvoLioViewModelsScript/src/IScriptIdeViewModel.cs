/*
 * Script IDE journal executable that creates tool buttons and groups with a replace flag,
 * un-publishes, and prompts to save all.
 */
using OblaLio;

namespace RalvoLio.ViewModels.Script
{
    public interface IScriptIdeViewModel : IScriptJournalExecutable
    {
        IScriptButton CreateTool(string name, string description, string iconPath, bool replace);
        void CreateGroup(string name, bool replace);
        void UnPublish();
        bool PromptSaveAll();
    }
}
