/*
 * Declares an object that yields script text and can be finalized with a block name and a set of
 * parameter names.
 */
using System.Collections.Generic;
using OblaLio.Scripting_Legacy;

namespace OblaLio.Scripting
{
   public interface IReplayScript
    {
        void FinalizeScript(string blockName, ISet<string> parameterNames);

        string Script { get; }
    }
}
