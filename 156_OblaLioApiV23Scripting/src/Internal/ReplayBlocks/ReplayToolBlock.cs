/*
 * A scripted replay block that can group other blocks as children, and that initializes or runs
 * only when it was created with addBlock set. Children are stored as GUIDs for serialization and
 * resolved lazily through the session's replay block manager. The resolved list is cached until
 * UpdateChildren replaces the IDs and reruns the initialize script. When children exist, the run
 * script puts a Children list line before the stored script.
 */
using ScriptFoundation.Source;
using OblaLio.Geometry;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using IReplayRunContext = OblaLio.Scripting.IReplayRunContext;
using System.Threading;
using ThreadState = System.Threading.ThreadState;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    [DataContract]
    public class ReplayToolBlock : ReplayScripterBlockBase, IReplayToolBlock
    {
        [DataMember]
        private readonly bool _addBlock;

        [ScriptIntellisenseUsage(UsageFilter.ExternalOnly)]
        public override string RunScript
        {
            get
            {
                if (ReplayScriptInfo == null)
                {
                    return string.Empty;
                }
                // With no children the stored script is returned unchanged; this check must stay
                // ahead of the Aggregate below, which throws on an empty sequence.
                if (Children.Count == 0)
                {
                    return ReplayScriptInfo.Script;
                }
                var sb = new StringBuilder();
                // For children named P1 and X2 this yields the line "Children = [P1, X2]" ahead of
                // the script.
                sb.AppendLine(
                    $"Children = [{Children.Select(b => b.Name).Aggregate((acc, n) => acc + ", " + n)}]");
                sb.AppendLine(ReplayScriptInfo.Script);
                return sb.ToString();
            }
        }

        /// <summary>
        /// Holds the resolved children; null means they must be looked up again from ChildrenIds.
        /// </summary>
        private IList<IReplayBlockInterface_Legacy> _childrenCache;

        [DataMember]
        protected IList<Guid> ChildrenIds;

        public ReplayToolBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool addBlock)
            : base(id, blockNumber, startedCallBack, endCallBack, addBlock)
        {
            _addBlock = addBlock;
        }

        public IList<IReplayBlockInterface_Legacy> Children
        {
            get
            {
                if (_childrenCache != null)
                {
                    return _childrenCache;
                }
                IList<IReplayBlockInterface_Legacy> list = new List<IReplayBlockInterface_Legacy>();
                if (ChildrenIds == null)
                {
                    // Backwards compatibility.
                    return list;
                }
                // IDs the block manager cannot resolve, or that resolve to a block not of the
                // legacy interface type, are skipped silently, so the list can be shorter than
                // ChildrenIds; without a legacy environment every ID is skipped.
                foreach (Guid gd in ChildrenIds)
                {
                        var c = (Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)?.ReplayBlockManager.GetBlock(gd) as IReplayBlockInterface_Legacy;
                    if (c != null)
                    {
                        list.Add(c);
                    }
                }
                // The result is cached even when it is empty, so blocks registered later are not
                // picked up until UpdateChildren clears the cache.
                return _childrenCache = list;
            }
        }

        public void UpdateChildren(IList<IReplayBlockInterface_Legacy> updateTo)
        {
            // Clearing the cache first makes the next Children read resolve the new IDs.
            _childrenCache = null;
            ChildrenIds = new List<Guid>(updateTo.Select(c => c.Id));
            RunInitializeScript();
        }

        public override void RunInitializeScript()
        {
            // Without addBlock the block does nothing on initialize; the same guard wraps Run and
            // RunBlock.
            if (_addBlock)
            {
                base.RunInitializeScript();
            }
        }

        public override void Run()
        {
            if (_addBlock)
            {
                base.Run();
            }
        }

        public override void RunBlock(IDictionary args = null)
        {
            if (_addBlock)
            {
                base.RunBlock(args);
            }
        }
    }
}
