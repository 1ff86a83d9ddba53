/*
 * Declares disposable script information: method attributes, replay parameters, script text and
 * arguments, a finalize step and the references the script could make.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Scripting
{
    public interface IReplayScriptInfo : IHasReplayParameters, IDisposable
    {
        ICollection<Attribute> MethodAttributes { get; }

        ICollection<IReplayParameter> Parameters { get; }

        string Script { get; }

        string ScriptArgs { get; }

        /// <summary>
        /// Unlike IReplayScript.FinalizeScript, this takes only the block name and no set of
        /// parameter names.
        /// </summary>
        void FinalizeScript(string blockName);

        ICollection<string> GetPossibleReferences();
    }
}
