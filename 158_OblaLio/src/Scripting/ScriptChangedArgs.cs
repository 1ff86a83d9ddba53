/*
 * Event data for a script change: the script text and its state string, fixed at construction,
 * plus a settable UI-refresh flag.
 */
using System;

namespace OblaLio.Scripting
{
    public class ScriptChangedArgs : System.EventArgs
    {
        public ScriptChangedArgs(string script, string scriptState)
        {
            Script = script;
            ScriptState = scriptState;
        }

        public bool RequiresUIUpdate { get; set; }

        public string Script { get; }

        public string ScriptState { get; }
    }
}
