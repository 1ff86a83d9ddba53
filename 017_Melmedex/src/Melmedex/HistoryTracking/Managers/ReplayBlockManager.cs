/*
 * Tracks replay blocks by id and by name, along with the command trackers they carry, and keeps
 * the active console's interpreter scope in step. AddBlock registers a block in the maps and, by
 * default, binds its name in the scope. Rename moves that binding. NameFree asks the scope rather
 * than the maps.
 */
using System;
using System.Collections.Generic;
using InterpreterContracts.Interpreter;
using ScriptEditorContracts.ViewModels;
using TypeDerivationContracts.Namespace;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;
using OblaLio;

namespace Melmedex.HistoryTracking.Managers
{
    public class ReplayBlockManager : IReplayBlockManager
    {
        private readonly IHistoryTrackViewModel _viewModel;
        private readonly Dictionary<string, IReplayBlockBase_Legacy> _blockNameMap;
        private readonly Dictionary<Guid, IReplayBlockBase_Legacy> _blockMap;
        private readonly Dictionary<Guid, ICommandTracker> _commandInfos;

        public ReplayBlockManager(IHistoryTrackViewModel viewModel)
        {
             _viewModel = viewModel;
            _blockNameMap = new Dictionary<string, IReplayBlockBase_Legacy>();
            _blockMap = new Dictionary<Guid, IReplayBlockBase_Legacy>();
            _commandInfos = new Dictionary<Guid, ICommandTracker>();
        }

        public bool TryGetBlock(string name, out IReplayBlockBase_Legacy block)
        {
             return _blockNameMap.TryGetValue(name, out block);
        }

        public IReplayBlockBase_Legacy GetBlock(Guid id)
        {
            return _blockMap.TryGetValue(id, out var block) ? block : null;
        }

        /// <summary>
        /// Read anew on each access, so calls follow whichever console is active at that moment.
        /// </summary>
        public IInterpreter Interpreter => ((IScriptEditorViewModel)_viewModel)?.ActiveConsole?.Interpreter;

        public void AddBlock(IReplayBlockBase_Legacy block, bool addToInterpreter = true)
        {
            _blockMap[block.Id] = block;
            // TryAddVariable fails when the name is taken; SetVariable then overwrites it, so the
            // new block always wins the name.
            if (addToInterpreter && !Interpreter.Scope.TryAddVariable(block.BlockName, block))
            {
                Interpreter.Scope.SetVariable(block.BlockName, block);
            }

            // The tracker is keyed by its own id, not the block's.
            if (block is IReplayBlock_Legacy replayBlock && replayBlock.Info != null)
            {
                _commandInfos[replayBlock.Info.Id] = replayBlock.Info;
            }
            // A later block with the same name replaces the earlier one here, while the earlier
            // one stays in the id map.
            _blockNameMap[block.BlockName] = block;
        }

        public bool NameFree(string name)
        {
            // Any scope variable counts as taking the name, not just blocks.
            return !Interpreter.Scope.TryGetVariable(name, out _);
        }

        public bool Rename(IReplayBlockBase_Legacy block, string name)
        {
            // The old name is removed from both the map and the scope, when it still refers to this
            // block, before the new one is set; the block's own BlockName is not changed here.
            if (_blockNameMap.TryGetValue(block.BlockName, out var current) && ReferenceEquals(current, block))
            {
                _blockNameMap.Remove(block.BlockName);
                Interpreter.Scope.RemoveVariable(block.BlockName);
            }
            // Overwrites whatever variable already held the new name.
            Interpreter.Scope.SetVariable(name, block);
            _blockNameMap[name] = block;
            return true;
        }

        public ICommandTracker GetCommandInfo(Guid id)
        {
            if (_commandInfos.TryGetValue(id, out var info))
            {
                return info;
            }

            return null;
        }
    }
}
