/*
 * Manages published scripts under a unique name. It saves, opens and runs them, and removing one
 * returns an undo action.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IPublishedScriptManager
    {
        string UniqueName { get; }
        bool SaveAllScripts(bool formClosing);

        IUndoAction RemovePublishedScript(IPublishedScript script);

        void OpenPublishedScript(IPublishedScript script);

        /// <summary>
        /// This method reports completion through a callback, whereas RunPublishedScriptsMainThread
        /// returns a bool instead.
        /// </summary>
        void RunPublishedScripts(IEnumerable<IPublishedScript> scripts, Action scriptFinishedCallBack);
        bool RunPublishedScriptsMainThread(IEnumerable<IPublishedScript> scripts);
    }
}
