/*
 * Declares a named script group, its definition and the proxy that holds its script. The group and
 * its definition each carry a NamedScriptGroupState and an outdated flag. The proxy points back to
 * its parent group, exposes the IScriptGroup and a name-keyed map of used parameters, and runs the
 * script through Execute.
 */
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The members take the values 0, 1 and 2 in the order listed, so a default-initialized state
    /// is Active.
    /// </summary>
    public enum NamedScriptGroupState
    {
        Active,
        Paused,
        // Waiting to run (new number).
        Pending
    }

    public interface INamedScriptGroup : IStoredSelection, IHasMoniker<INamedScriptGroup>, IHasName
    {
        new IMoniker<INamedScriptGroup> Moniker { get; }
        new IMoniker<INamedScriptGroup> GetTargetMoniker(IEvalContext sourceContext);
        new INamedScriptGroupDef Definition { get; }

        INamedScriptGroupProxy ScriptProxy { get; }
        NamedScriptGroupState State { get; set; }
        bool IsOutdated { get; }
    }

    public interface INamedScriptGroupDef : IStoredSelectionDef, IHasName
    {
        new INamedScriptGroup GetEvaluation(IEvalContext context); 

        NamedScriptGroupState State { get; set; }
        bool IsOutdated { get; }
        void CacheUsedParameterUpdateStates();
    }

    public interface INamedScriptGroupProxy : IEvaluation
    {
        INamedScriptGroup Parent { get; }

        void Rename(string newName);

        string Script { get; set; }

        IScriptGroup ScriptGroup { get; }

        void Execute();

        IDictionary<string, object> UsedParameters { get; }
    }
}
