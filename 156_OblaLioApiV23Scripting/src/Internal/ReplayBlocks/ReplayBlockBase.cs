/*
 * Holds the shared state and lifecycle of a replay block that the scripting engine reaches as a
 * dynamic object. The constructor, OnDeserialize and DeserializeWithSmartVariableRename each
 * register the block with the session's ReplayBlockManager when the feature-track environment is
 * the legacy kind. Rename notifies that manager before the name changes. AddState walks the graph
 * of referenced blocks and writes one state number per block name into a shared map. Derived
 * blocks supply Script and Run and override the empty reference, parameter and initialize-script
 * hooks.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.Serialization;
using ScriptFoundation.Source;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
  using Session = OblaLio.UserInterface.Session;
  [DataContract]
  public abstract class ReplayBlockBase : DynamicObject, IReplayBlockBase_Legacy, IScriptDynamicType
  {
    /// <summary>
    /// Maps each Script text this block has had to the state number it was given, so returning to
    /// an earlier script yields its earlier number. It is not a data member, so data-contract
    /// deserialization leaves it null, and AddState recreates it in that case.
    /// </summary>
    Dictionary<string, long> _stateMap = new Dictionary<string, long>();
    /// <summary>
    /// Last state number handed out; because it is incremented before use, numbers start at 1.
    /// </summary>
    long _maxState;

    /// <summary>
    /// Passed to ReplayBlockManager.AddBlock at every registration; in OnDeserialize it also
    /// decides whether the initialize script runs.
    /// </summary>
    [DataMember]
    private bool _addBlock;

    protected ReplayBlockBase(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, string baseName, bool addBlock)
    {
      _addBlock = addBlock;
      BlockNumber = blockNumber;
      Id = id;
      // For example, baseName "B" and blockNumber 3 give "B3".
      BlockName = string.Format("{0}{1}", baseName, blockNumber);
      StartedCallBack = startedCallBack;
      EndCallBack = endCallBack;
      (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.AddBlock(this, _addBlock);
    }

    public event EventHandler<string> ScriptUpdated;

    /// <summary>
    /// Gets the collection of blocks that this block references. This is combiantion of references and paramters.
    /// </summary>
    public ICollection<IReplayBlockBase_Legacy> GetReferencedBlocksIncludingParameters()
    {
      // Union drops duplicates, so a block that is both a reference and a parameter appears once.
      return GetReferencedBlocks().Union(GetParameters()).ToList();
    }

    public virtual ICollection<IScriptObject> AllScriptObjects { get { return new List<IScriptObject>(); } }

    [DataMember]
    public string BlockDescription { get; set; }

    [DataMember]
    public string BlockName { get; protected set; }

    [DataMember]
    public int BlockNumber { get; set; }


    [DataMember]
    public bool DelayScriptDeserialization { get; set; }

    public Action<IReplayRunContext> EndCallBack { get; set; }

    [DataMember]
    public Guid Id { get; set; }

    public IReplayResult_Legacy Result { get; protected set; }

    public Action<IReplayRunContext> StartedCallBack { get; set; }

    public virtual void AddState(IDictionary<string, long> stateMap)
    {
      // A block already in the map is skipped. This ends recursion when references form a cycle
      // and keeps the first number written for that name.
      if (stateMap.ContainsKey(BlockName))
        return;

      var referenceBlocks = new HashSet<IReplayBlockBase_Legacy>();
      // Collects references transitively, and the collected set includes this block itself.
      GetAllReferencedBlocks(referenceBlocks);

      //Don't use our self.
      referenceBlocks.Remove(this);

      if (_stateMap == null)
        _stateMap = new Dictionary<string, long>();

      long state;
      // Example: Script "a" first gets 1 and a change to "b" gets 2; changing back to "a" reuses 1
      // rather than taking 3.
      if (!_stateMap.TryGetValue(Script, out state))
        _stateMap[Script] = state = ++_maxState;

      // stateMap is keyed by BlockName, so two blocks with the same name share one entry and the
      // first one written wins.
      stateMap[BlockName] = state;

      //Call Add State for referrences blocks only, Scripts order doesn't matter here.
      foreach (var block in referenceBlocks)
        block.AddState(stateMap);
    }

    public virtual void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
    {
      // Clears the flag set by PreCopy before registering again.
      DelayScriptDeserialization = false;
      (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.AddBlock(this, _addBlock);
    }

    public virtual ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks()
    {
      return new List<IReplayBlockBase_Legacy>();
    }

    public virtual void OnDeserialize(Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool copy)
    {
      // The callbacks are not data members, so deserialization doesn't restore them and the caller
      // must pass them back in.
      StartedCallBack = startedCallBack;
      EndCallBack = endCallBack;
      (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.AddBlock(this, _addBlock);
      if (_addBlock)
        RunInitializeScript();
    }

    public virtual void PreCopy()
    {
      DelayScriptDeserialization = true;
    }

    /// <summary>
    /// Allows a block to be renamed.
    /// </summary>
    /// <param name="newName">The block's new name.</param>
    /// <param name="updateInterpreter">Whether or not the interpreter should be updated with the new name.</param>
    /// <remarks>Calling a renaming without updating the interpreter can be useful if you desire to call this inside the constructor.</remarks>
    [ScriptIntellisenseUsage(UsageFilter.CustomScript)]
    public void Rename(string newName, bool updateInterpreter)
    {
      // The manager is told while BlockName still holds the old name.
      if (updateInterpreter)
        (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.Rename(this, newName);

      BlockName = newName;

      // Runs after the new name is stored, so the initialize script sees it.
      if (updateInterpreter)
        RunInitializeScript();
    }

    /// <summary>
    /// Runs the script that initializes the block in the scripting engine.
    /// </summary>
    public abstract void Run();

    public virtual void RunInitializeScript()
    {
    }

    /// <summary>
    /// Updates only the name of the block (after deserialization) without executing the initializing script.
    /// </summary>
    public void UpdateNameAfterDeserialize(string name)
    {
      BlockName = name;
    }

    [ScriptIntellisenseUsage(UsageFilter.CustomScript)]
    public virtual bool TryGetType(string name, out Type type)
    {
      // Returning false leaves dynamic lookups to the binder's default handling; derived blocks
      // override these methods to expose members.
      type = null;
      return false;
    }

    [ScriptIntellisenseUsage(UsageFilter.CustomScript)]
    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
      result = null;
      return false;
    }

    [ScriptIntellisenseUsage(UsageFilter.CustomScript)]
    public override bool TrySetMember(SetMemberBinder binder, object value)
    {
      return false;
    }

    protected void GetAllReferencedBlocks(HashSet<IReplayBlockBase_Legacy> blocks)
    {
      // Add returns false for a block already visited, which stops the walk on cycles. Blocks that
      // are not ReplayBlockBase are added but not descended into.
      if (blocks.Add(this))
      {
        foreach (var block in GetReferencedBlocks())
        {
          var replay = block as ReplayBlockBase;
          if (replay == null)
            blocks.Add(block);
          else
            replay.GetAllReferencedBlocks(blocks);
        }
      }
    }

    protected void OnScriptUpdate()
    {
      // Raised with the current Script text; nothing happens when there are no subscribers.
      ScriptUpdated?.Invoke(this, Script);
    }

    public abstract string Script { get; }

    public virtual ICollection<IReplayBlockBase_Legacy> GetParameters()
    {
      return new List<IReplayBlockBase_Legacy>();
    }
  }
}
