/*
 * Builds the paired pieces of each history-track entry: a view model from the session's
 * HistoryTrackViewModelFactory and a block from FeatureTrackBlockFactory, then registers the pair
 * with the manager's BlockTracker. Most TryCreate methods follow the same order: take an id for a
 * FeatureTrackBlockViewMoniker, create the view model, pick a block name, create the block, call
 * AddBlock, set its script with __TrySetScript, then call CompleteInitialize. If either of the
 * last two steps fails, the pair is removed again and false is returned. Ids come from two
 * counters shared by all methods, one rising from 1 and one falling from -100, while the two start
 * blocks use the fixed ids 0 and -1. OnOpen and BumpId move the rising counter past ids already
 * present, so new blocks do not reuse them.
 */
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using PythonDerivationContracts.Expressions;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.UserInterface;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Melmedex.HistoryTracking.ViewModels
{
    /// <summary>
    /// This class is responsible for creating block view models and
    /// their corresponding blocks.
    ///
    /// Each block has a view model and a block. The view model
    /// contains the state in the history tracking panel and block contain
    /// the underlying replay code and data.
    /// </summary>
    public class FeatureTrackBlockAndBlockViewFactory : 
      IFeatureTrackBlockAndViewFactory
    {
        /// <summary>
        /// Manager whose Context.BlockTracker names and registers blocks; the overloads without a
        /// manager argument pass this one along.
        /// </summary>
        private readonly IOblaLioFeatureTrackManager _manager;
        /// <summary>
        /// Next id for ordinary blocks; it starts at 1 because 0 and -1 are the fixed ids of the
        /// start block and the parameter start block.
        /// </summary>
        private long _currentId = 1;
        /// <summary>
        /// Next id for tool blocks, counting down from -100 so tool ids stay apart from the rising
        /// ordinary ids and from 0 and -1.
        /// </summary>
        private long _currentToolId = -100;

        public FeatureTrackBlockAndBlockViewFactory(IOblaLioFeatureTrackManager manager)
        {
            this._manager = manager;
        }

        /// <summary>
        /// Returns the current ordinary id and then advances the counter, so a counter at 7 yields
        /// 7 and leaves 8; the TryCreate methods repeat this step inline on the same field.
        /// </summary>
        public long GetNewId()
        {
            long currentId = this._currentId;
            ++this._currentId;
            return currentId;
        }

        /// <summary>
        /// Moves the ordinary counter past the id of a block that already exists; blocks whose
        /// moniker is not a FeatureTrackBlockViewMoniker are ignored.
        /// </summary>
        public void BumpId(IFeatureTrackBlockViewBase block)
        {
            FeatureTrackBlockViewMoniker viewMoniker = block.ViewMoniker as FeatureTrackBlockViewMoniker;
            if (viewMoniker == null)
                return;
            long id = viewMoniker.Id;
            // The counter only rises here: with the counter at 5, an id of 3 (or any negative tool
            // id) changes nothing, while an id of 5 or 9 sets it to 6 or 10.
            if (this._currentId > id)
                return;
            this._currentId = id + 1L;
        }

        public bool TryCreateToolMethodBlock(
          string filePath,
          out IFeatureTrackBlockViewBase model)
        {
            // Tool method blocks hand back no block output; the longer overload creates and
            // registers the script block itself.
            return this.TryCreateToolMethodBlock(filePath, this._manager, out model);
        }

        public bool TryCreateToolBlock(
          string script,
          string name,
          bool viewOnly,
          bool forceDouble,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // A script is treated as a method when its trimmed text has the word return followed
            // by whitespace, and only when it is not view-only; it then becomes a method block
            // with tool set, so it takes a tool id. For example "x = 2\nreturn x" matches, but a
            // script that is just "return" does not, because trimming removes any whitespace after
            // it.
            return Regex.Match(script.Trim(), "(^|\\W)return\\s").Success && !viewOnly ? this.TryCreateMethodBlock(script, name, false, this._manager, forceDouble, out model, out block, true) : this.TryCreateToolBlock(script, this._manager, viewOnly, out model, out block);
        }

        public bool TryCreateScriptBlock(
          string script,
          string description,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block,
          bool recorded = true,
          string baseName = "B",
          bool canHide = false,
          bool hidden = false,
          bool temp = false)
        {
            // The defaults give a recorded, visible, non-temporary script block that cannot be
            // hidden, named from the base "B".
            return this.TryCreateScriptBlock(script, description, this._manager, recorded, out model, out block, baseName, canHide, hidden, temp);
        }

        public bool TryCreateSimulationBlock(
          string description,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            return this.TryCreateSimulationBlock(description, this._manager, out model, out block);
        }

        public bool TryCreateVariableBlock(
          string script,
          string name,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            return this.TryCreateVariableBlock(script, name, this._manager, out model, out block);
        }

        public bool TryCreateMethodBlock(
          string script,
          string name,
          bool viewOnly,
          bool forceDouble,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // Unlike the method path taken from TryCreateToolBlock, this one never sets tool, so
            // the method block takes an ordinary id.
            return this.TryCreateMethodBlock(script, name, viewOnly, this._manager, forceDouble, out model, out block);
        }

        public bool TryCreateParameterBlock(
          string script,
          string title,
          IBlockBase definingBlock,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            return this.TryCreateParameterBlock(script, title, definingBlock, this._manager, out model, out block);
        }

        public bool TryCreateStartBlock(
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block,
          bool legacyNumber)
        {
            // The start block always uses id 0, so it leaves both counters untouched.
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(0L);
            IFeatureTrackBlockViewBase viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateStartBlockViewModel((IFeatureTrackManager)this._manager, (IFeatureTrackBlockViewMoniker)moniker, legacyNumber);
            model = viewModel;
            string baseName = "B";
            // Blocks in this and most other creators are named from the base "B" through the
            // tracker's GetFreeName.
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            // Only this method guards block creation: if CreateScriptBlock throws, the exception
            // is swallowed, block is set to null and false is returned before anything was added
            // to the tracker.
            try
            {
                block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(viewModel.ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            }
            catch
            {
                block = (IBlockBase)null;
                return false;
            }
            this._manager.Context.BlockTracker.AddBlock(viewModel, block);
            // Tracking is switched off on a read-only start block before its script is set.
            if (block is IReadonlyScriptBlock readonlyScriptBlock)
                readonlyScriptBlock.__TrackingEnabled = false;
            // The start block gets the placeholder script "pass" with both flags false; a failure
            // removes the pair that was just added.
            if (!block.__TrySetScript("pass", false, false, this._manager.Context))
            {
                this._manager.Context.BlockTracker.RemoveBlock(viewModel);
                return false;
            }
            // CompleteInitialize runs only after the script is in place, and a false result also
            // undoes the registration, so the tracker never keeps a half-built pair.
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                this._manager.Context.BlockTracker.RemoveBlock(viewModel);
            return initialized;
        }

        public bool TryCreateSketchBlock(
          string script,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // Sketch blocks take the next ordinary id.
            long currentId = this._currentId;
            ++this._currentId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentId);
            IFeatureTrackSketchBlockViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateSketchBlockViewModel((IFeatureTrackManager)this._manager, (IFeatureTrackBlockViewMoniker)moniker) as IFeatureTrackSketchBlockViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            // Icon and title are fixed for every sketch and are set before the block exists.
            viewModel.ImageKey = "GridIconWithPen";
            viewModel.Title = "Sketch";
            string baseName = "B";
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            // No try/catch surrounds this call, so an exception from CreateScriptBlock reaches the
            // caller.
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            this._manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, block);
            // The caller's script is set with both flags true, unlike the "pass" placeholders of
            // the start and group blocks.
            if (!block.__TrySetScript(script, true, true, this._manager.Context))
            {
                this._manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                this._manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }

        public bool TryCreateToolboxGroupBlock(
          string description,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // Toolbox groups draw from the falling tool counter, so the first one gets -100 and
            // the next -101.
            long currentToolId = this._currentToolId;
            --this._currentToolId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentToolId);
            IOblaLioToolboxGroupBlockViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateToolboxGroupBlockViewModel((IFeatureTrackManager)this._manager, (IFeatureTrackBlockViewMoniker)moniker) as IOblaLioToolboxGroupBlockViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            string baseName = "B";
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            this._manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, block);
            // A toolbox group holds only the placeholder script "pass".
            if (!block.__TrySetScript("pass", false, false, this._manager.Context))
            {
                this._manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            // The title is assigned after CompleteInitialize, even when it returned false, whereas
            // TryCreateGroupBlock sets it before.
            viewModel.Title = description;
            if (!initialized)
                this._manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }

        public bool TryCreateGroupBlock(
          string description,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // Ordinary groups take the next rising id, unlike toolbox groups.
            long currentId = this._currentId;
            ++this._currentId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentId);
            IOblaLioGroupBlockViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateGroupBlockViewModel((IFeatureTrackManager)this._manager, (IFeatureTrackBlockViewMoniker)moniker) as IOblaLioGroupBlockViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            viewModel.ImageKey = "GraphNodesIcon";
            string baseName = "B";
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            this._manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, block);
            if (!block.__TrySetScript("pass", false, false, this._manager.Context))
            {
                this._manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            // The description becomes the title once the script is accepted, ahead of
            // CompleteInitialize.
            viewModel.Title = description;
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                this._manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }

        public void OnOpen()
        {
            // Rebuilds the ordinary counter from the blocks reachable from StartBlock: each view
            // gives its moniker id, or 0 when the moniker is not a view moniker, and the largest
            // wins. Enumerable.Max throws on an empty sequence, so at least one block view must be
            // reachable.
            long maxId = ((IFeatureTrackManager)this._manager).StartBlock.GetForwardFlattened(false, false, true).OfType<IFeatureTrackBlockViewBase>().Max<IFeatureTrackBlockViewBase>((Func<IFeatureTrackBlockViewBase, long>)(b => ((IFeatureTrackObject)b).Moniker is IFeatureTrackBlockViewMoniker moniker ? moniker.Id : 0L));
            // The parameter chain is scanned only when StartParameter has a next block, and its
            // flatten call passes false where the main chain passes true as the third flag.
            if (((IFeatureTrackManager)this._manager).StartParameter.NextBlock != null)
                maxId = Math.Max(maxId, ((IFeatureTrackManager)this._manager).StartParameter.GetForwardFlattened(false, false, false).OfType<IFeatureTrackBlockViewBase>().Max<IFeatureTrackBlockViewBase>((Func<IFeatureTrackBlockViewBase, long>)(b => ((IFeatureTrackObject)b).Moniker is IFeatureTrackBlockViewMoniker moniker ? moniker.Id : 0L)));
            // With ids 0, 1, 4 and -100 present, the maximum is 4 and the counter becomes 5;
            // negative tool ids never raise it.
            this._currentId = maxId + 1L;
        }
        public bool TryCreateParameterStartBlock(
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // The parameter start block always uses id -1.
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(-1L);
            IFeatureTrackBlockViewBase viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateParameterStartBlockViewModel((IFeatureTrackManager)this._manager, (IFeatureTrackBlockViewMoniker)moniker);
            model = viewModel;
            // The block comes from the view model itself, so no script is set, no
            // CompleteInitialize runs and the method always returns true.
            block = viewModel.Block;
            this._manager.Context.BlockTracker.AddBlock(viewModel, viewModel.Block);
            return true;
        }

        /// <summary>
        /// This overload creates the view model with the field manager but registers, scripts and
        /// removes through the manager argument; in this and the other manager-taking overloads,
        /// block names and any context handed to the block factory come from the field manager.
        /// </summary>
        public bool TryCreateToolMethodBlock(
          string filePath,
          IOblaLioFeatureTrackManager manager,
          out IFeatureTrackBlockViewBase model)
        {
            long currentToolId = this._currentToolId;
            --this._currentToolId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentToolId);
            // The file path goes only to the view model; the block itself receives just "pass".
            IFeatureTrackToolMethodBlockViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateToolMethodBlockViewModel((IFeatureTrackManager)this._manager, (IFeatureTrackBlockViewMoniker)moniker, filePath) as IFeatureTrackToolMethodBlockViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            string baseName = "B";
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            IScriptBlock block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, (IBlockBase)block);
            // Unlike the start and group blocks, the second flag is true here.
            if (!((IBlockBase)block).__TrySetScript("pass", false, true, manager.Context))
            {
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }

        public bool TryCreateToolBlock(
          string script,
          IOblaLioFeatureTrackManager manager,
          bool viewOnly,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // Tool scripts that are not methods take a tool id from the falling counter.
            long currentToolId = this._currentToolId;
            --this._currentToolId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentToolId);
            // viewOnly reaches only the view model; the block is scripted the same way either way.
            IFeatureTrackBlockViewBase viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateToolBlockViewModel((IFeatureTrackManager)manager, (IFeatureTrackBlockViewMoniker)moniker, viewOnly);
            model = viewModel;
            string baseName = "B";
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(viewModel.ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            manager.Context.BlockTracker.AddBlock(viewModel, block);
            // The caller's script is set with the first flag false and the second true.
            if (!block.__TrySetScript(script, false, true, manager.Context))
            {
                manager.Context.BlockTracker.RemoveBlock(viewModel);
                return false;
            }
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                manager.Context.BlockTracker.RemoveBlock(viewModel);
            return initialized;
        }

        public bool TryCreateSimulationBlock(
          string description,
          IOblaLioFeatureTrackManager manager,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // Simulation blocks take the next ordinary id.
            long currentId = this._currentId;
            ++this._currentId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentId);
            IFeatureTrackSimulationBlockViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateSimulationBlockViewModel((IFeatureTrackManager)manager, (IFeatureTrackBlockViewMoniker)moniker) as IFeatureTrackSimulationBlockViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            string baseName = "B";
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            // The block can be hidden, and is hidden, exactly when the script environment is in
            // Replay tracking; in any other state it is visible and cannot be hidden.
            block.__CanHide = this._manager.ScriptEnvironment.TrackingState == FeatureTrackTrackingState.Replay;
            block.__IsHidden = this._manager.ScriptEnvironment.TrackingState == FeatureTrackTrackingState.Replay;
            manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, block);
            // The generated script sets self.Solve to True between the Start Parameters and End
            // Parameters comment lines, then calls ReplayBlockHelper.RestoreSimulation();
            // AppendLine ends each line with a newline.
            StringBuilder scriptBuilder = new StringBuilder();
            scriptBuilder.AppendLine("# Start Parameters");
            scriptBuilder.AppendLine("self.Solve = True");
            scriptBuilder.AppendLine("# End Parameters");
            scriptBuilder.AppendLine("ReplayBlockHelper.RestoreSimulation()");
            if (!block.__TrySetScript(scriptBuilder.ToString(), false, true, manager.Context))
            {
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            // Icon and title are applied only after the script is accepted, so a failed call
            // leaves them unset.
            viewModel.ImageKey = "PhysicsIcon2";
            viewModel.Title = description;
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }

        public bool TryCreateScriptBlock(
          string script,
          string description,
          IOblaLioFeatureTrackManager manager,
          bool recorded,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block,
          string baseName = "B",
          bool canHide = false,
          bool hidden = false,
          bool temp = false)
        {
            long currentId = this._currentId;
            ++this._currentId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentId);
            // The view model is told whether baseName ends with "_S1": "B_S1" gives true, the
            // default "B" gives false.
            IOblaLioFeatureTrackBlockViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateScriptBlockViewModel((IFeatureTrackManager)manager, (IFeatureTrackBlockViewMoniker)moniker, baseName.EndsWith("_S1")) as IOblaLioFeatureTrackBlockViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            // Unlike most creators, the name base here is the caller's baseName rather than a
            // fixed "B".
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            block = FeatureTrackBlockFactory.Instance.CreateScriptBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            // CanHide and IsHidden are set from the arguments before registration, independently
            // of each other.
            block.__CanHide = canHide;
            block.__IsHidden = hidden;
            manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, block);
            // The first flag comes from recorded, so each caller decides it per block.
            if (!block.__TrySetScript(script, recorded, true, manager.Context))
            {
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            // Title and Temp are set only once the script succeeds.
            viewModel.Title = description;
            viewModel.Temp = temp;
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }

        public bool TryCreateVariableBlock(
          string script,
          string name,
          IOblaLioFeatureTrackManager manager,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // The id is taken before parsing, so a script that fails the checks below still uses
            // up an id; the view model is then left unregistered and block stays null.
            long currentId = this._currentId;
            ++this._currentId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentId);
            IFeatureTrackBlockViewBase viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateVariableBlockViewModel((IFeatureTrackManager)manager, (IFeatureTrackBlockViewMoniker)moniker);
            model = viewModel;
            block = (IBlockBase)null;
            // The script is parsed by the active scripting environment; a null scope or any
            // reported error ends the call with false.
            TypeDerivationContracts.Namespace.IDocumentScope scope = ((OblaLio.IScriptEnvironmentBase)Session.Current.ScriptingContext.ActiveEnvironment).ParseScript(script);
            if (scope == null || ((TypeDerivationContracts.Namespace.IScope)scope).GetErrors().Count > 0)
                return false;
            // Expression 1 of the scope is examined: if it is an assignment, its right side
            // becomes the value; otherwise the node itself is used when it is an expression.
            TypeDerivationContracts.Expressions.INode node = ((TypeDerivationContracts.Namespace.IScope)scope).GetExpression(1);
            TypeDerivationContracts.Expressions.IExpression valueExpression = node as TypeDerivationContracts.Expressions.IExpression;
            if (node is IAssignmentStatement assignmentStatement)
            {
                // Assignments with more than one target name, or with any dotted target, return
                // false.
                if (assignmentStatement.Names.Count != 1 || assignmentStatement.DottedNames.Count != 0)
                    return false;
                // The assigned name replaces the caller's name, so "width = 5" names the variable
                // from "width".
                name = assignmentStatement.Names[0];
                valueExpression = assignmentStatement.Right;
            }
            // When the value is itself a name starting with a lowercase letter, the block is named
            // after it with that letter raised, so "w = length" gives a free name from "Length".
            // Otherwise the chosen name goes through ConvertToTitleName, so "width = 5" gives one
            // from "Width1".
            if (valueExpression is INameExpression nameExpression && !string.IsNullOrEmpty(nameExpression.Name) && char.IsLower(nameExpression.Name[0]))
                name = this._manager.Context.BlockTracker.GetFreeName(char.ToUpper(nameExpression.Name[0]).ToString() + nameExpression.Name.Substring(1));
            else
                name = this._manager.Context.BlockTracker.GetFreeName(this.ConvertToTitleName(name));
            // This check comes after naming, so GetFreeName has already run when a non-expression
            // node makes the call fail.
            if (valueExpression == null)
                return false;
            block = FeatureTrackBlockFactory.Instance.CreateVariableBlock(viewModel.ViewMoniker.GetScriptMoniker(), name);
            manager.Context.BlockTracker.AddBlock(viewModel, block);
            // Only the value text becomes the block's script. When the original script has exactly
            // one '#', the text after it is appended after "# ", so "width = 5 # mm" keeps " mm";
            // with two or more '#' no comment is kept.
            string[] commentParts = script.Split('#');
            string variableScript = ((TypeDerivationContracts.Expressions.INode)valueExpression).Text;
            if (commentParts.Length == 2)
                variableScript = variableScript + "# " + commentParts[1];
            if (!block.__TrySetScript(variableScript, true, true, manager.Context))
            {
                manager.Context.BlockTracker.RemoveBlock(viewModel);
                return false;
            }
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                manager.Context.BlockTracker.RemoveBlock(viewModel);
            return initialized;
        }

        /// <summary>
        /// Makes a name title-like: null or empty becomes "Variable1", a lowercase first letter is
        /// raised and "1" is appended unless the name already ends in a digit, so "width" becomes
        /// "Width1", "Pos2" stays "Pos2" and "x" becomes "X1".
        /// </summary>
        private string ConvertToTitleName(string name)
        {
            if (string.IsNullOrEmpty(name))
                name = "Variable1";
            if (!char.IsUpper(name.First<char>()))
                name = char.ToUpper(name.First<char>()).ToString() + name.Substring(1);
            if (!char.IsDigit(name.Last<char>()))
                name += "1";
            return name;
        }

        public bool TryCreateMethodBlock(
          string script,
          string baseName,
          bool viewOnly,
          IOblaLioFeatureTrackManager manager,
          bool forceDouble,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block,
          bool tool = false)
        {
            // tool selects the counter: ordinary methods take the rising id, tool methods the
            // falling one.
            long id;
            if (!tool)
            {
                id = this._currentId;
                ++this._currentId;
            }
            else
            {
                id = this._currentToolId;
                --this._currentToolId;
            }
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(id);
            IFeatureTrackBlockMethodViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateMethodBlockViewModel((IFeatureTrackManager)manager, (IFeatureTrackBlockViewMoniker)moniker, viewOnly) as IFeatureTrackBlockMethodViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            // The name base runs through ConvertToTitleName first, so "area" is looked up as
            // "Area1".
            string freeName = this._manager.Context.BlockTracker.GetFreeName(this.ConvertToTitleName(baseName));
            IMethodBlock method = FeatureTrackBlockFactory.Instance.CreateMethodBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName, this._manager.Context);
            // ForceDouble is fixed on the method block before it is registered or scripted.
            method.__ForceDouble = forceDouble;
            block = (IBlockBase)method;
            manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, block);
            if (!block.__TrySetScript(script, true, true, manager.Context))
            {
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }

        public bool TryCreateParameterBlock(
          string script,
          string title,
          IBlockBase definingBlock,
          IOblaLioFeatureTrackManager manager,
          out IFeatureTrackBlockViewBase model,
          out IBlockBase block)
        {
            // The id is consumed before the empty-script check below, so that early return still
            // advances the counter.
            long currentId = this._currentId;
            ++this._currentId;
            FeatureTrackBlockViewMoniker moniker = new FeatureTrackBlockViewMoniker(currentId);
            IOblaLioFeatureTrackBlockViewModel viewModel = Session.Current.ScriptingContext.HistoryTrackViewModelFactory.CreateParameterBlockViewModel((IFeatureTrackManager)manager, (IFeatureTrackBlockViewMoniker)moniker) as IOblaLioFeatureTrackBlockViewModel;
            model = (IFeatureTrackBlockViewBase)viewModel;
            // The base name is "P" when there is no defining block or the journal version is below
            // 4; otherwise it is the defining block's name plus "_P1", so a defining block "B3"
            // gives "B3_P1".
            string baseName = definingBlock == null || Session.Current.ScriptingContext.JournalFeatureTrackVersion < 4 ? "P" : definingBlock.__Name + "_P1";
            block = (IBlockBase)null;
            string freeName = this._manager.Context.BlockTracker.GetFreeName(baseName);
            // For journal versions above 6, a parameter whose defining block's view model sits
            // under a sketch is named from the sketch block instead, so sketch block "B2" with
            // title "Width" gives a free name from "B2_Width".
            if (definingBlock != null && definingBlock.__ScriptMoniker.GetBlockMoniker().Resolve(manager.Context) is IOblaLioFeatureTrackBlockViewModel definingViewModel && definingViewModel.Parent is IFeatureTrackSketchBlockViewModel sketchViewModel && Session.Current.ScriptingContext.JournalFeatureTrackVersion > 6)
                freeName = this._manager.Context.BlockTracker.GetFreeName(((IFeatureTrackBlockViewBase)sketchViewModel).Block.__Name + "_" + title);
            // An empty or null script returns false only after the id and names were taken, with
            // block null and nothing registered.
            if (string.IsNullOrEmpty(script))
                return false;
            block = FeatureTrackBlockFactory.Instance.CreateParameterBlock(((IFeatureTrackBlockViewBase)viewModel).ViewMoniker.GetScriptMoniker(), freeName);
            // The title is set before registration here, unlike most other creators.
            viewModel.Title = title;
            manager.Context.BlockTracker.AddBlock((IFeatureTrackBlockViewBase)viewModel, block);
            // The script is set with both flags true; a failure removes the registered pair before
            // returning false.
            if (!block.__TrySetScript(script, true, true, manager.Context))
            {
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
                return false;
            }
            bool initialized = ((IFeatureTrackBlockViewBase)viewModel).CompleteInitialize();
            if (!initialized)
                manager.Context.BlockTracker.RemoveBlock((IFeatureTrackBlockViewBase)viewModel);
            return initialized;
        }
    }
}
