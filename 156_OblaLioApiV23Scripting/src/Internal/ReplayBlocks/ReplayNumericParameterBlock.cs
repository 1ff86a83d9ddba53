using Microsoft.Scripting.Utils;
using ScriptFoundation.Source;
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// A numeric parameter block that publishes a single double into the interpreter under its
    /// block name, so scripts can refer to it as a plain variable.
    /// </summary>
    [DataContract]
    public class ReplayNumericParameterBlock : IReplayNumericParameterBlock
    {
        [DataMember]
        private bool _addBlock;

        [DataMember]
        private ReplayPureNumericParameterValue _value;

        /// <summary>
        /// Counter for the state ids handed out by AddState; the ids start at 1 and are never
        /// reused.
        /// </summary>
        private long _maxState;
        /// <summary>
        /// Maps a value's string form to its state id, so equal values always get the same id.
        /// </summary>
        private Dictionary<string, long> _stateMap;

        public ReplayNumericParameterBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack,
            Action<IReplayRunContext> endCallBack, bool addBlock)
        {
            _addBlock = addBlock;
            Id = id;
            // The default name is "P" plus the block number, for example "P3" for block 3. That
            // name is also the variable name used in the interpreter.
            BlockName = $"P{blockNumber}";
            BlockNumber = blockNumber;
            StartedCallBack = startedCallBack;
            EndCallBack = endCallBack;
            // The block is registered only when it was created as an added block. It registers
            // again after deserialization.
            if (_addBlock)
            {
                (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.AddBlock(this, false);
            }
        }

        public event EventHandler<string> ScriptUpdated;
        public Action<IReplayRunContext> StartedCallBack { get; set; }
        public Action<IReplayRunContext> EndCallBack { get; set; }
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string BlockName { get; set; }

        [DataMember]
        public string BlockDescription { get; set; }

        [DataMember]
        public int BlockNumber { get; set; }

        /// <summary>
        /// Called when deserializing a block. Names will be correct, and should be copied in their entirety.
        /// </summary>
        public void UpdateNameAfterDeserialize(string name)
        {
            BlockName = name;
        }

        /// <summary>
        /// This flag signals whether or not the runscript/initializescript
        /// should be evaluated or not after after deserialization.  This happens if
        /// there are nested blocks that are referencing other blocks.  Any blocks that are referenced
        /// by parameterblocks probably should not call runscript until after they have been renamed
        /// in the case of smartrenames. 
        /// </summary>
        public bool DelayScriptDeserialization { get; set; }

        public string Script
        {
            // This throws if neither Initialize nor a successful OnDeserialize has set the value.
            get { return _value.ValueString; }
        }

        // Output communication.
        public IReplayResult_Legacy Result => new EmptyReplayResults();

        public void Run()
        {
            // No-op.
        }

        public void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
            // This block references no other blocks, so the renames are ignored and nothing has to
            // wait.
            DelayScriptDeserialization = false;
            if (_addBlock)
            {
                (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.AddBlock(this, false);
            }
        }

        /// <summary>
        /// Change the name of this block.
        /// </summary>
        /// <param name="newName">The new blockname to use.</param>
        /// <param name="updateInterpreter">If true then all usages of the block are updated and the script reruns.  False is called by the provider and means the block name is set w/o looking for other usages and rerunning the initialize script</param>
        public void Rename(string newName, bool updateInterpreter)
        {
            // The manager is told before BlockName changes, so it can still find the usages under
            // the old name.
            if (updateInterpreter)
            {
                (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.Rename(this, newName);
            }
            BlockName = newName;
            if (updateInterpreter)
            {
                // Rerunning the script binds the value under the new name. The old variable is not
                // removed here.
                RunInitializeScript();
            }
        }

        public void RunInitializeScript()
        {
            // For variable blocks, we need to add the value to the environment.
            ((IScriptEnvironment)Session.Current.ScriptingContext.FeatureTrackEnvironment).Interpreter.TrySetVariable(BlockName, _value.DoubleValue);
        }

        public void OnDeserialize(Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool copy)
        {
            // This can be empty since the block didn't actually serialize.
            if (_value == null)
            {
                // When no value was serialized, the block stays without a Parameter or callbacks.
                return;
            }
            _value.ParameterChanged += ValueOnParameterChanged;
            Parameter = ReplayParameter.Create(string.Empty, _value, false);
            StartedCallBack = startedCallBack;
            EndCallBack = endCallBack;
            if (_addBlock)
            {
                (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.AddBlock(this, true);
            }
            RunInitializeScript();
        }

        public void PreCopy()
        {
            // No-op.
        }

        public ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks()
        {
            return new List<IReplayBlockBase_Legacy>();
        }

        public ICollection<IReplayBlockBase_Legacy> GetReferencedBlocksIncludingParameters()
        {
            return new List<IReplayBlockBase_Legacy>();
        }

        public ICollection<IScriptObject> AllScriptObjects { get { return new List<IScriptObject>(); } }

        public event EventHandler<object> ValueUpdated;

        // Properties.
        public string Name => BlockName;

        public string Description
        {
            get
            {
                return BlockDescription;
            }
        }

        public object Value
        {
            get { return _value.Value; }
        }

        public object PreviewValue
        {
            get { return _value.Value; }
        }

        public string ScriptCall
        {
            get
            {
                return BlockName;
            }
        }

        public IReplayParameter Parameter { get; private set; }

        public void AddState(IDictionary<string, long> stateMap)
        {
            if (_stateMap == null)
            {
                _stateMap = new Dictionary<string, long>();
            }
            // A value seen for the first time gets the next id. For example, values 2.5, 4 and
            // then 2.5 again get ids 1, 2 and 1.
            if (!_stateMap.TryGetValue(Value.ToString(), out long state))
            {
                _stateMap[Value.ToString()] = state = ++_maxState;
            }
            // The state is recorded under the block's current name, so a rename changes the key
            // written later.
            stateMap[BlockName] = state;
        }

        public void Initialize(IReplayParameterValue value)
        {
            // Only pure numeric values are accepted. Any other value leaves _value null and the
            // block uninitialized.
            _value = value as ReplayPureNumericParameterValue;
            if (_value == null)
            {
                return;
            }
            _value.ParameterChanged += ValueOnParameterChanged;
            Parameter = ReplayParameter.Create(string.Empty, value, false);
            RunInitializeScript();
        }

        public Type Type => typeof (double);

        public ICollection<string> ParameterNames => new List<string> { BlockName };

        /// <summary>
        /// This ignores the name and always succeeds, returning the single Parameter, which may be
        /// null before initialization.
        /// </summary>
        public bool TryGetParameter(string name, out IReplayParameter parameter)
        {
            parameter = Parameter;
            return true;
        }

        public IReplayPureNumericParameterValue ParameterValue => _value;

        /// <summary>
        /// The interpreter is updated before listeners are notified, so handlers that read the
        /// variable see the new value.
        /// </summary>
        private void ValueOnParameterChanged(object sender, EventArgs e)
        {
            RunInitializeScript();
            ValueUpdated?.Invoke(this, _value.Value);
            ScriptUpdated?.Invoke(this, Script);
        }
    }
}
