/*
 * Declares management of named script groups and the shared parameters they expose, extending the
 * published-script contract. Parameters are read back either as a name-to-value dictionary or as a
 * single object, and errors are surfaced as strings through ErrorMessageFired.
 */
using System.Collections.Generic;
using ScriptingContext.Api;

namespace OblaLio.UserInterface
{
    public interface IScriptGroupManager : IPublishedScriptManager
    {
        /// <summary>
        /// The two-argument overload below has neither a name nor a doSave parameter; this one
        /// defaults doSave to true.
        /// </summary>
        IScriptGroup CreateScriptGroup(string name, string code, IApiContext apiVersion = null, bool doSave = true);
        IScriptGroup CreateScriptGroup(string code, IApiContext apiVersion = null);
        void RemoveScriptGroupParameter(string name);
        ICollection<IScriptGroup> GetScriptGroups();
        void SetScriptGroupParameter(string name, string oldName, object value, IDocument doc);
        /// <summary>
        /// Beyond the value and document, callers must pass the set of paused group names, two
        /// flags and a callback of type Action.
        /// </summary>
        void ChangeScriptGroupParameter(string name, object value, IDocument doc, bool fromApi, ICollection<string> pausedGroups, bool startCommand, System.Action scriptFinished);

        Dictionary<string, object> GetScriptGroupParameters();

        object GetParametersObject();
        event System.EventHandler<string> ErrorMessageFired;
    }
}
