using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// Maps the blocks of a feature track to the smart variables they recorded, and keeps the
    /// command information of the recorded commands by id.
    /// </summary>
    public class FeatureTrackBlockScriptObjectTracker : IFeatureTrackBlockScriptObjectTracker
    {
        readonly Dictionary<Guid, ISmartVariable> _variables = new Dictionary<Guid, ISmartVariable>();
        readonly Dictionary<Guid, IBlockBase> _recordingBlocks = new Dictionary<Guid, IBlockBase>();
        readonly Dictionary<Guid, ICommandTracker> _commandInfo = new Dictionary<Guid, ICommandTracker>();

        /// <summary>
        /// Records that the block produced the smart variable.
        /// </summary>
        public void Record(IBlockBase block, ISmartVariable variable)
        {
            _variables[variable.Id] = variable;
            _recordingBlocks[variable.Id] = block;
        }

        public ICollection<ISmartVariable> MapBlock(IBlockBase block)
        {
            var result = _recordingBlocks.Where(p => p.Value == block).Select(p => _variables[p.Key]).ToList();
            foreach (var variable in block.__InputScriptObjects.OfType<ISmartVariable>())
            {
                if (!result.Contains(variable))
                    result.Add(variable);
            }
            return result;
        }

        public ISmartVariable GetSmartVariable(Guid id)
        {
            _variables.TryGetValue(id, out var variable);
            return variable;
        }

        public bool ContainsId(Guid id)
        {
            return _variables.ContainsKey(id) || _commandInfo.ContainsKey(id);
        }

        public bool IsSmartVariable(string name)
        {
            return _variables.Values.OfType<IScriptObject>().Any(v => v.Name == name);
        }

        public IBlockBase GetRecordingBlock(ISmartVariable variable)
        {
            _recordingBlocks.TryGetValue(variable.Id, out var block);
            return block;
        }

        public ICommandTracker GetCommandInfo(Guid id)
        {
            _commandInfo.TryGetValue(id, out var info);
            return info;
        }

        public void AddCommandInfo(IEnumerable<ICommandTracker> info)
        {
            foreach (var tracker in info)
                _commandInfo[tracker.Id] = tracker;
        }
    }
}
