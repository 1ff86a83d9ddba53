/*
 * Extends a legacy replay block with replay parameters and script handling. Its members set the
 * script, update info from a script with an object tracker and run context, register created smart
 * variables, and prepare persisted objects before saving. Every member carries the Hide_From_Users
 * usage filter.
 */
using ScriptFoundation.Source;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IReplayScripterBlock :  IReplayBlock_Legacy, IReplayBlockBase_Legacy, IHasReplayParameters
    {
        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        bool IgnoreChanges { get; set; }

        /// <summary>
        /// Takes an isRecord flag alongside the script text and returns a bool.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        bool SetScript(string script, bool isRecord);

        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        IReplayScriptInfo ReplayScriptInfo { get;  }

        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        void UpdateInfo(string script, IScriptObjectTracker<IEvaluation> tracker, IReplayRunContext runContext);

        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        void SetCreatedSmartVariables(ICollection<IMasterSmartVariable> smartVariables);

        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        void AddCreatedSmartVariables(ICollection<IMasterSmartVariable> smartVariables);

        /// <summary>
        /// Receives the script text and returns a collection of persisted script objects.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        ICollection<IPersistedScriptObject> PreSave(string script);
    }
}
