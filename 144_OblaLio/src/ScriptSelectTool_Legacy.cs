/*
 * Script selection tool built on BaseTool with a ScriptSelectToolHandler as its Handler. It
 * initializes only while a script is running and keeps a completion delegate.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ScriptSelectTool_Legacy : BaseTool<ScriptSelectToolHandler>, IScriptSelectionTool
    {
        private Action _cb;

        public ScriptSelectTool_Legacy(IInteractionWindow window, string title, IList<IScriptParameterGroup> parameters) :
            base(window)
        {
            this.Handler = new ScriptSelectToolHandler(window, this, title, parameters);
        }

        public void SetCompletionDelegate(Action cb)
        {
            this._cb = cb;
        }

        public void RunCompletionDelegate()
        {
            // Must follow SetCompletionDelegate; with no delegate stored the call fails.
            this._cb();
        }

        public override void Initialize()
        {
            // Outside a running script the base setup is skipped.
            if (ScriptHelper.IsScriptRunning)
            {
                base.Initialize();
            }
        }

        public bool Completed { get; set; }
    }
}
