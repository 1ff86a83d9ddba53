using System.Collections.Generic;


namespace OblaLio.Scripting
{
    /// <summary>
    /// A block of script text; blocks form a chain through NextScriptBlock.
    /// </summary>
    public interface IScriptBlock
    {
        /// <summary>
        /// Update and Combine return a block, which may be a new instance rather than this one.
        /// </summary>
        IScriptBlock Update();
        IScriptContext Context { get; }
        int BlockStart { get; }
        string ScriptBlockText { get; }
        ICollection<string> Lines { get; }
        IScriptBlock NextScriptBlock { get; }
        IScriptBlock Combine();
    }
}
