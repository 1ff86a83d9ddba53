/*
 * Declares a legacy replay block. It has an identity made of a Guid id, name, description and
 * number, along with script text, a run result and a Run method marked DoNotShowInScript. It also
 * carries start and end callbacks, hooks for deserialization, renaming, copying, state and the
 * initialize script, and a ScriptUpdated event with a string argument. It reports the blocks it
 * references, with or without those reached through parameters, and all its script objects.
 */
using System;
using System.Collections;
using ScriptFoundation.Source;
using OblaLio.Scripting;
using System.Collections.Generic;

namespace OblaLio.Scripting_Legacy
{
    public interface IReplayBlockBase_Legacy
    {
        event EventHandler<string> ScriptUpdated;

        /// <summary>
        /// Both callbacks receive an IReplayRunContext, whose only flag tells whether the call is a
        /// user-defined nested one.
        /// </summary>
        Action<IReplayRunContext> StartedCallBack { get; set; }

        Action<IReplayRunContext> EndCallBack { get; set; }

        Guid Id { get; set; }
        string BlockName { get; }
        string BlockDescription { get; set; }
        int BlockNumber { get; set; }
        void UpdateNameAfterDeserialize(String name);
        bool DelayScriptDeserialization { get; set; }
        string Script { get; }
        IReplayResult_Legacy Result { get; }
        [ScriptIntellisenseUsage(UsageFilter.DoNotShowInScript)]
        void Run();
        void AddState(IDictionary<String, long> stateMap);
        void DeserializeWithSmartVariableRename(Dictionary<String, String> renames);
        void Rename(string newName, bool updateInterpreter);
        void RunInitializeScript();

        /// <summary>
        /// Takes the same two callback types as StartedCallBack and EndCallBack, plus a copy flag.
        /// </summary>
        void OnDeserialize(Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool copy);

        void PreCopy();

        ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks();

        ICollection<IReplayBlockBase_Legacy> GetReferencedBlocksIncludingParameters();

        ICollection<IScriptObject> AllScriptObjects { get; }
    }
}
