/*
 * Script tool with a completion flag and a stored completion callback that can be run later.
 */
using System;


namespace OblaLio
{
    public interface IScriptSelectionTool : IScriptTool
    {
        Boolean Completed { get; set; }
        void RunCompletionDelegate();
        void SetCompletionDelegate(Action cb);
    }
}
