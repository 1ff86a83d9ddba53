/*
 * Defines a replay group block that stores its children as ids and resolves them lazily through
 * the session's ReplayBlockManager. Its own Script is just "return".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
  using Session = OblaLio.UserInterface.Session;
  [DataContract]
  public class ReplayGroupBlock : ReplayBlock, IReplayGroupBlock
  {
    [DataMember]
    protected IList<Guid> ChildrenIds;
    /// <summary>
    /// Holds the resolved children. It is not a data member, so it is null after deserialization
    /// and after UpdateChildren, and Children rebuilds it.
    /// </summary>
    private IList<IReplayBlockBase_Legacy> _childrenCache;

    public ReplayGroupBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool addBlock) 
      : base(id, blockNumber, startedCallBack, endCallBack, "B", addBlock)
    {
      ChildrenIds = new List<Guid>();
    }

    protected IList<IReplayBlockBase_Legacy> Children
    {
      get
      {
        if (_childrenCache != null)
          return _childrenCache;

        var children = new List<IReplayBlockBase_Legacy>();
        foreach (var childId in ChildrenIds)
        {
          var child = (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.GetBlock(childId);
          // Ids the manager can't resolve are skipped, and the list built, empty or not, stays
          // cached.
          if (child != null)
            children.Add(child);
        }
        return _childrenCache = children;
      }
    }

    public void UpdateChildren(IList<IReplayBlockBase_Legacy> updateTo)
    {
      // Changes only when the count differs or some position holds a different block by reference.
      // For example, going from [A,B] to [A,C] gives false at the second pair and triggers the
      // update.
      if (Children.Count != updateTo.Count || updateTo.Zip(Children, (a, b) => a == b).Any(t => !t))
      {
        _childrenCache = null;
        ChildrenIds = new List<Guid>(updateTo.Select(c => c.Id));
      }
    }

    public override string Script => "return";

    public override string ScriptArgs => Script;

    /// <summary>
    /// The event that is fired when a replay block finshes executing in the interpreter.
    /// </summary>
    public override void OnCompleted() { }

    /// <summary>
    /// The event that is fired when a replay block begins executing in the interpreter.
    /// </summary>
    public override void OnStarted() { }
  }
}
