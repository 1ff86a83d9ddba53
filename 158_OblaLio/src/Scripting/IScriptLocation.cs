/*
 * A position in script text: the current line and its text, its block and that block's start, and
 * where the next block begins.
 */
namespace OblaLio.Scripting
{
    public interface IScriptLocation
    {
        string LineContext { get; }
        int CurrentLine { get; }
        string BlockText { get; }
        int BlockLocation { get; }        
        string CurrentLineText { get; }
        int NextBlockLocation { get; }

        IScriptBlock ScriptBlock { get; }
        IScriptLocation NextLocation { get; }
    }

    /// <summary>
    /// Reports a new location; error defaults to false when left out.
    /// </summary>
    public delegate void NextLineChangedEvent(IScriptLocation location, bool error = false);
}
