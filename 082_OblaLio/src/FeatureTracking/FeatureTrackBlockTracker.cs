using System.Collections.Generic;
using System.Linq;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// Keeps the blocks of a feature track and their views, found by moniker or by name.
    /// </summary>
    public class FeatureTrackBlockTracker : IFeatureTrackBlockTracker
    {
        readonly Dictionary<IFeatureTrackScriptMoniker, IBlockBase> _blocks = new Dictionary<IFeatureTrackScriptMoniker, IBlockBase>();
        readonly Dictionary<long, IFeatureTrackBlockViewBase> _views = new Dictionary<long, IFeatureTrackBlockViewBase>();

        public IBlockBase SelfBlock { get; set; }

        public ISet<string> BlockNames { get; } = new HashSet<string>();

        public ISet<string> ParameterNames { get; } = new HashSet<string>();

        /// <summary>
        /// baseName itself when it is free, else baseName followed by the first free number.
        /// </summary>
        public string GetFreeName(string baseName)
        {
            if (!BlockNames.Contains(baseName) && !ParameterNames.Contains(baseName))
                return baseName;
            int i = 1;
            while (BlockNames.Contains(baseName + i) || ParameterNames.Contains(baseName + i))
                i++;
            return baseName + i;
        }

        public void AddBlock(IFeatureTrackBlockViewBase view, IBlockBase block)
        {
            if (view?.ViewMoniker != null)
                _views[view.ViewMoniker.Id] = view;
            if (block != null)
                AddBlock(block);
        }

        public void AddBlock(IBlockBase block)
        {
            if (block.__ScriptMoniker != null)
                _blocks[block.__ScriptMoniker] = block;
            UpdateNames();
        }

        /// <summary>
        /// Removes the view and the block behind it.
        /// </summary>
        public void RemoveBlock(IFeatureTrackBlockViewBase block)
        {
            if (block?.ViewMoniker == null)
                return;
            _views.Remove(block.ViewMoniker.Id);
            var scriptMoniker = block.ViewMoniker.GetScriptMoniker();
            if (scriptMoniker != null)
                _blocks.Remove(scriptMoniker);
            if (block.Block?.__ScriptMoniker != null)
                _blocks.Remove(block.Block.__ScriptMoniker);
            UpdateNames();
        }

        public bool TryGetBlock(IFeatureTrackScriptMoniker viewMoniker, out IBlockBase block)
        {
            block = null;
            return viewMoniker != null && _blocks.TryGetValue(viewMoniker, out block);
        }

        public bool TryGetBlock(IFeatureTrackMoniker viewMoniker, out IBlockBase block)
        {
            block = null;
            switch (viewMoniker)
            {
                case IFeatureTrackScriptMoniker scriptMoniker:
                    return TryGetBlock(scriptMoniker, out block);
                case IFeatureTrackBlockViewMoniker blockViewMoniker:
                    if (TryGetView(blockViewMoniker, out var view) && view.Block != null)
                    {
                        block = view.Block;
                        return true;
                    }
                    return TryGetBlock(blockViewMoniker.GetScriptMoniker(), out block);
                default:
                    return false;
            }
        }

        public bool TryGetBlock(string name, out IBlockBase block)
        {
            block = _blocks.Values.FirstOrDefault(b => b.__Name == name);
            return block != null;
        }

        public bool TryGetView(IFeatureTrackBlockViewMoniker viewMoniker, out IFeatureTrackBlockViewBase block)
        {
            block = null;
            return viewMoniker != null && _views.TryGetValue(viewMoniker.Id, out block);
        }

        public bool TryGetView(string name, out IFeatureTrackBlockViewBase block)
        {
            block = _views.Values.FirstOrDefault(v => v.Block?.__Name == name);
            return block != null;
        }

        /// <summary>
        /// A block is applied when the view that shows it is.
        /// </summary>
        public bool IsApplied(IBlockBase block)
        {
            var view = _views.Values.FirstOrDefault(v => v.Block == block);
            return view != null && view.IsApplied;
        }

        /// <summary>
        /// Called after a block was renamed, so the name sets follow.
        /// </summary>
        internal void UpdateNames()
        {
            BlockNames.Clear();
            ParameterNames.Clear();
            foreach (var block in _blocks.Values)
            {
                if (block.__Name != null)
                    BlockNames.Add(block.__Name);
                foreach (var parameterName in block.__ParameterNames)
                    ParameterNames.Add(parameterName);
            }
        }
    }
}
