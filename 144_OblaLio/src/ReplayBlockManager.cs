using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.ViewModels;
using OblaLio.Scripting_Legacy;
using RalvoLio.ViewModels;
using InterpreterContracts.Interpreter;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts;
using ScriptEditorContracts.ViewModels;

namespace OblaLio
{
    /// <summary>
    /// Deals with the ReplayBlockManager.
    /// </summary>
    public class ReplayBlockManager : IReplayBlockManager
    {
        /// <summary>
        /// The viewmodel.
        /// </summary>
        private readonly IOblaLioScriptEditorViewModel _viewModel;
        /// <summary>
        /// The block name map.
        /// </summary>
        private readonly Dictionary<string, IReplayBlockBase_Legacy> _blockNameMap;
        /// <summary>
        /// The block map.
        /// </summary>
        private readonly Dictionary<Guid, IReplayBlockBase_Legacy> _blockMap;
        /// <summary>
        /// The command infos.
        /// </summary>
        private readonly Dictionary<Guid, ICommandTracker> _commandInfos;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReplayBlockManager"/> class.
        /// </summary>
        /// <param name="viewModel">The viewmodel.</param>
        public ReplayBlockManager(IOblaLioScriptEditorViewModel viewModel)
        {
            _viewModel = viewModel;
            _blockNameMap = new Dictionary<string, IReplayBlockBase_Legacy>();
            _blockMap = new Dictionary<Guid, IReplayBlockBase_Legacy>();
            _commandInfos = new Dictionary<Guid, ICommandTracker>();
        }

        /// <summary>
        /// Tries to get the block.
        /// </summary>
        /// <param name="name">The block name.</param>
        /// <param name="block">The block.</param>
        /// <returns>The block if found; otherwise, null.</returns>
        public bool TryGetBlock(string name, out IReplayBlockBase_Legacy block)
        {
            return _blockNameMap.TryGetValue(name, out block);
        }

        /// <summary>
        /// Gets a block by a GUID.
        /// </summary>
        /// <param name="id">The GUID.</param>
        /// <returns>The block if found; otherwise, null.</returns>
        public IReplayBlockBase_Legacy GetBlock(Guid id)
        {
            if (!_blockMap.TryGetValue(id, out IReplayBlockBase_Legacy result))
            {
                return null;
            }

            return result;
        }

        /// <summary>
        /// Gets the interpreter.
        /// </summary>
        public IInterpreter Interpreter => _viewModel?.ActiveConsole?.Interpreter;

        /// <summary>
        /// Adds a block.
        /// </summary>
        /// <param name="block">The block.</param>
        /// <param name="addToInterpreter">
        /// if set to <c>true</c> [add to interpreter].
        /// </param>
        public void AddBlock(IReplayBlockBase_Legacy block, bool addToInterpreter = true)
        {
            // Adding a block with an Id already present replaces the earlier entry without raising
            // an error.
            _blockMap[block.Id] = block;
            if (addToInterpreter)
            {
                // TryAddVariable fails when the name already exists, and SetVariable then
                // overwrites the value, so the block always ends up bound to its name.
                if (!Interpreter.Scope.TryAddVariable(block.BlockName, block))
                {
                    Interpreter.Scope.SetVariable(block.BlockName, block);
                }
            }
            // Only legacy replay blocks with a tracker are indexed for GetCommandInfo; other
            // blocks are kept in the id and name maps only.
            if ((block as IReplayBlock_Legacy)?.Info != null)
            {
                _commandInfos[(block as IReplayBlock_Legacy).Info.Id] = (block as IReplayBlock_Legacy).Info;
            }

            // A later block with the same name replaces the earlier one in the name map, but the
            // earlier one stays in the id map.
            _blockNameMap[block.BlockName] = block;

        }

        /// <summary>
        /// Tests whether a name is defined in the interpreter scope.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>True if the name is defined in the scope; otherwise, false.</returns>
        public bool NameFree(string name)
        {
            // Returns true when the name is already defined in the scope, which is the opposite of
            // what the name suggests.
            return Interpreter.Scope.TryGetVariable(name, out _);
        }

        /// <summary>
        /// Renames a block.
        /// </summary>
        /// <param name="block">The block.</param>
        /// <param name="name">The name</param>
        /// <returns>True if names is available.</returns>
        public bool Rename(IReplayBlockBase_Legacy block, string name)
        {

            // The old name is removed from both the map and the interpreter scope, when it still
            // refers to this block, before the new name is bound, so the block is never reachable
            // under both names.
            if (_blockNameMap.TryGetValue(block.BlockName, out var current) && ReferenceEquals(current, block))
            {
                _blockNameMap.Remove(block.BlockName);
                Interpreter.Scope.RemoveVariable(block.BlockName);
            }
            // SetVariable overwrites any existing variable with the new name. The method never
            // checks whether the name is taken, and always returns true.
            Interpreter.Scope.SetVariable(name, block);
            _blockNameMap[name] = block;
            return true;
        }

        /// <summary>
        /// Gets the command info for the given ID.
        /// </summary>
        /// <param name="id">The ID.</param>
        /// <returns>The command info.</returns>
        public ICommandTracker GetCommandInfo(Guid id)
        {
            if (_commandInfos.TryGetValue(id, out var result))
            {
                return result;
            }

            return null;
        }
    }
}
