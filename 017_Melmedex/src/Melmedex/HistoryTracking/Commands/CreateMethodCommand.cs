/*
 * Moves a chosen run of feature-track blocks into a new "Custom Method" group block, then saves
 * that group to the toolbox as a reusable method. UndoAndExecute builds the command and hands it
 * to the current session, which calls Apply. Apply works in two phases. First it scans the blocks
 * and builds the group's parameter script and each block's rewritten script, without touching the
 * track. Then it creates the group, removes the blocks, inserts the group, moves the blocks into
 * it and applies the new scripts, recording each step as an undo action. Prepare, Complete and
 * Finally do nothing.
 */
using Melmedex.HistoryTracking.Properties;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Melmedex.HistoryTracking.Commands
{
    /// <summary>
    /// Command for creating a Custom Method.
    /// </summary>
    public class CreateMethodCommand : OblaLio.Commands.ICommand, OblaLio.ICommandBase, OblaLio.IReplayCommand, OblaLio.ISkipDCMSolveCommand
    {
        /// <summary>
        /// The blocks to wrap, in track order. Apply treats the first one as the anchor for the
        /// group's position and for the model-state checks.
        /// </summary>
        private readonly IList<IFeatureTrackBlockViewModel> _blocks;
        /// <summary>
        /// Apply only acts when this is an IOblaLioFeatureTrackManager. It is also passed to every
        /// remove, insert and save step.
        /// </summary>
        private readonly IFeatureTrackManager _manager;

        /// <summary>
        /// Private, so instances only come from UndoAndExecute, which rejects an empty list before
        /// Apply can call First() on it.
        /// </summary>
        private CreateMethodCommand(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager)
        {
            this._blocks = blocks;
            this._manager = manager;
            this.Name = Resources.BlockCreateGroup;
        }

        /// <summary>
        /// This command can't be aborted
        /// </summary>
        public bool IsAborted => false;

        /// <summary>
        /// The name of this command
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Add this command to the session
        /// </summary>
        /// <param name="blocks">Blocks</param>
        /// <param name="manager">Manager</param>
        public static void UndoAndExecute(IList<IFeatureTrackBlockViewModel> blocks, IFeatureTrackManager manager)
        {
            // With nothing selected no command is created, so no empty group is made and nothing
            // is added to the session's history.
            if (blocks.Count == 0)
            {
                return;
            }

            CreateMethodCommand command = new(blocks, manager);
            OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
        }

        /// <summary>
        /// Accepts a smart variable only when its type name is one of the geometry or selection
        /// kinds listed below. Only the first letter is upper-cased before matching, so "face" and
        /// "Face" both match but "FACE" does not. TypeName must be non-empty, since Substring(0, 1)
        /// throws on an empty string.
        /// </summary>
        private bool ValidSmartVar(OblaLio.IScriptSmartVariable smartVariable)
        {
            switch (smartVariable.TypeName.Substring(0, 1).ToUpper() + smartVariable.TypeName.Substring(1))
            {
                case "Edge" or "Body" or "Curve" or "Face" or "DatumPlane" or "DatumLine" or "DatumPoint" or "Mesh" or "MeshPoint" or "CurvePoint" or "EdgePoint" or "BeamPoint" or "FacePoint" or "Component" or "Beam" or "Part" or "Design" or "CoordinateSystem" or "Barcode" or "Axis" or "EdgeLoop" or "FaceRegion":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Apply this command
        /// </summary>
        public void Apply()
        {
            // Only a OblaLio feature-track manager exposes the script context, block factory
            // and dependency tracker used below; any other manager leaves the history unchanged.
            if (this._manager is not IOblaLioFeatureTrackManager sManager)
            {
                return;
            }

            // The group is later inserted after this block. It starts as the block just before the
            // first selected block in the flattened track.
            IFeatureTrackBlockViewModel firstBlockParent = this._blocks.First().GetPreviousBlockFlattened(false, false);

            // If that previous block is not the first block's own parent, it sits deeper in the
            // tree, for example inside a sketch. The loop climbs until it reaches a block at the
            // same level as the first selected block, or a top-level block.
            if (firstBlockParent != this._blocks.First().Parent) // first parameter set in sketch
            {
                while (firstBlockParent.Parent != null && firstBlockParent.Parent != this._blocks.First().Parent)
                {
                    firstBlockParent = firstBlockParent.Parent;
                }
            }

            // Pairs of view model and script block, filled in reverse selection order. They drive
            // both the removal loop and the move-into-group loop.
            List<Tuple<IOblaLioFeatureTrackBlockViewModel, OblaLio.Scripting.IBlockBase>> sketchDimensionBlocks = new();

            // Maps a unique parameter name to the script of an expression block. Each entry
            // becomes a "self.name = expression" line in the group script.
            Dictionary<string, string> expressionBlocks = new();

            // Lines of the form "Name = name" that become group parameters. Because this is a set,
            // the same variable found in several blocks yields one parameter.
            HashSet<string> preSketchParameters = new();

            // Block-selection parameter lines. The list's count also numbers the generated Block1,
            // Block2 and later names.
            List<string> startParameters = new();

            // Command ids of read-only script blocks inside the selection. A smart variable whose
            // master comes from one of these is produced inside the method, so it must not become
            // a parameter.
            HashSet<Guid> expressionCommandId = new(); // avoid creating method for features

            // This map accumulates across all blocks. Every later script rewrite applies all
            // renames collected so far, not just those from the current block.
            Dictionary<string, string> originalVarAndNewVar = new(); // sketch parameter name, new parameter name

            HashSet<OblaLio.Scripting.IBlockBase> added = new(); // avoid adding a block more than once

            List<Tuple<string, string>> revert = new();

            // The interpreter context. It resolves variable names to live objects and gives access
            // to the block dependency tracker.
            OblaLio.Scripting.IFeatureTrackBlockContext context = sManager.Context;

            // First block after the last up-to-date block
            IFeatureTrackBlockViewModel? nextBlockToUpdate = this._blocks.FirstOrDefault().GetForwardFlattened(true, false, false).LastOrDefault(b => b.State == UndoState.Redo && !b.RegenerateRequired)?.NextBlock;

            // Start blocks
            List<OblaLio.UserInterface.IFeatureTrackUpdateable> scripts = new();
            // Holds the latest rewritten text per block. A block rewritten twice, such as a
            // pre-sketch block, starts from its earlier rewrite instead of its original script.
            Dictionary<OblaLio.UserInterface.IFeatureTrackUpdateable, string> newScript = new();

            foreach (IFeatureTrackBlockViewModel block in this._blocks)
            {
                if (block is OblaLio.UserInterface.IFeatureTrackUpdateable featureTrackUpdateable)
                {
                    // Marking selected blocks and their children as added keeps them from being
                    // turned into external Block parameters when other selected blocks depend on
                    // them.
                    added.Add(featureTrackUpdateable.Block);
                    if (block.Children != null)
                    {
                        // Sketch superseded by sProfile
                        foreach (IFeatureTrackBlockViewModel child in block.Children)
                        {
                            if (child is OblaLio.UserInterface.IFeatureTrackUpdateable child_updateable)
                            {
                                added.Add(child_updateable.Block);
                                if (child_updateable.Block is OblaLio.Scripting.IReadonlyScriptBlock child_readonlyScriptBlock)
                                {
                                    expressionCommandId.Add(child_readonlyScriptBlock.__CommandInfo.Id);
                                }
                            }
                        }

                        // Sketch profile specific
                        if (block is IFeatureTrackSketchBlockViewModel sketchBlock)
                        {
                            foreach (IOblaLioFeatureTrackBlockViewModel preSketchBlock in sketchBlock.PreSketchBlocks)
                            {
                                if (preSketchBlock != null) // sketch plane has expression set via sketch sketching dropdown
                                {
                                    OblaLio.UserInterface.IFeatureTrackUpdateable old_updateable = preSketchBlock;
                                    // Every variable named in the pre-sketch block's script is
                                    // checked. Only names the interpreter resolves to a valid
                                    // smart variable, which does not come from a wrapped read-only
                                    // block and appears in the script text, become parameters.
                                    foreach (string varName in old_updateable.Block.__ScriptInfo.AllVariableNames)
                                    {
                                        if (context.TryGetValueFromInterpreter(varName, out object varScriptObject))
                                        {
                                            if (varScriptObject is OblaLio.Scripting.ISmartVariableWrapper variableValue)
                                            {
                                                OblaLio.IScriptSmartVariable variable = variableValue.SmartVariable;
                                                if (variable != null && !expressionCommandId.Contains(variable.OccurrenceSmartVariable.Master.CommandId)) // expression referenced by feature
                                                {
                                                    if (ValidSmartVar(variable))
                                                    {
                                                        if (old_updateable.Block.__Script.Contains(varName))
                                                        {
                                                            // Upper-cases the first letter to form the parameter
                                                            // name. For example, a variable "plane" gives the
                                                            // line "Plane = plane" and the mapping plane ->
                                                            // self.__Parent.Plane.
                                                            string name = variable.Name.Substring(0, 1).ToUpper() + variable.Name.Substring(1);
                                                            if (preSketchParameters.Add(name + " = " + variable.Name)) // avoid duplicates
                                                            {
                                                                originalVarAndNewVar[variable.Name] = "self.__Parent." + name;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Update existing scripts (this includes any parent parameters that features/other block use within method)
                                    string old_script = newScript.TryGetValue(old_updateable, out string s) ? s : old_updateable.Block.__Script;
                                    foreach (KeyValuePair<string, string> var in originalVarAndNewVar)
                                    {
                                        // Pre-sketch and dimension blocks sit one level below the
                                        // sketch, which itself is inside the group. So every
                                        // "__Parent" in the target is doubled: self.__Parent.Plane
                                        // becomes self.__Parent.__Parent.Plane.
                                        old_script = OblaLio.UserInterface.ScriptHelper.RenameVariable(var.Key, var.Value.Replace("__Parent", "__Parent.__Parent"), old_script);
                                    }

                                    // The block is queued for the final script-apply loop. Its
                                    // text in newScript may be replaced again if it is rewritten
                                    // later.
                                    scripts.Add(old_updateable);
                                    newScript[old_updateable] = old_script;
                                }
                            }

                            // Blocks the sketch's dimension block depends on, outside the
                            // selection, become selection parameters of the group. The `added`
                            // check turns each such block into a parameter only once, even if
                            // several selected blocks use it.
                            foreach (OblaLio.Scripting.IBlockBase dependency in context.BlockDependencyTracker.GetChildrenBlocks(sketchBlock.DimensionBlock.Block.__ScriptMoniker, context)) // previous sketch profiles or other params
                            {
                                if (!added.Contains(dependency))
                                {
                                    added.Add(dependency);

                                    // Names are numbered from the current parameter count. The
                                    // first external dependency becomes Block1, the second Block2,
                                    // and so on.
                                    string newVarName = $@"Block{startParameters.Count + 1}";
                                    string selectionVarCreation = newVarName + " = ReplayInputHelper.CreateBlockSelection(True, False, False, r\"" + (dependency.__ScriptInfo.BlockTypes.FirstOrDefault() ?? string.Empty) + "\", False, False)";
                                    startParameters.Add(selectionVarCreation);

                                    revert.Add(new Tuple<string, string>(selectionVarCreation, newVarName + " = ReplayInputHelper.CreateBlockSelection(True, False, False, " + dependency.__ScriptName + ", r\"" + (dependency.__ScriptInfo.BlockTypes.FirstOrDefault() ?? string.Empty) + "\", False, False)"));

                                    // References to the outside block are redirected to whatever
                                    // block the user picks for this parameter when the method is
                                    // reused.
                                    originalVarAndNewVar[dependency.__Name] = "self.__Parent." + newVarName + ".SelectedBlock";
                                }
                            }

                            // The dimension block may already have a rewrite from an earlier pass,
                            // so that text is used as the starting point.
                            string old_script_2 = newScript.TryGetValue(sketchBlock.DimensionBlock, out string s2) ? s2 : sketchBlock.DimensionBlock.Block.__Script;
                            foreach (KeyValuePair<string, string> var in originalVarAndNewVar)
                            {
                                old_script_2 = OblaLio.UserInterface.ScriptHelper.RenameVariable(var.Key, var.Value.Replace("__Parent", "__Parent.__Parent"), old_script_2);
                            }

                            scripts.Add(sketchBlock.DimensionBlock);
                            newScript[sketchBlock.DimensionBlock] = old_script_2;
                        }
                    }

                    if (featureTrackUpdateable.Block is OblaLio.Scripting.IReadonlyScriptBlock readonlyScriptBlock)
                    {
                        // Marking this read-only block means later selected blocks that use its
                        // smart variables keep them as internal values instead of turning them
                        // into parameters.
                        expressionCommandId.Add(readonlyScriptBlock.__CommandInfo.Id);
                    }

                    // For DelimitedFormat expressions
                    if (featureTrackUpdateable.Block is OblaLio.Scripting.IExpressionBlock expressionBlock && expressionBlock is not OblaLio.Scripting.IMethodBlock && !context.BlockDependencyTracker.GetChildrenBlocks(featureTrackUpdateable.Block.__ScriptMoniker, context).Any())
                    {
                        // An expression block with no dependencies becomes a parameter with its
                        // own expression as the default. The block itself is not rewritten or
                        // queued.
                        string baseName = expressionBlock.__Name;
                        string name = baseName;
                        int count = 1;
                        // Suffixes are added until the name is unused. For example, two expression
                        // blocks both named "Width" become "Width" and "Width1", and a third
                        // becomes "Width2".
                        while (expressionBlocks.ContainsKey(name))
                        {
                            name = baseName + count;
                            ++count;
                        }

                        string expression = expressionBlock.__Script;
                        originalVarAndNewVar[expressionBlock.__Name] = "self.__Parent." + name;
                        expressionBlocks[name] = expression;
                        // Skips the variable scan, dependency scan and script rewrite below, so
                        // this block's script is left unchanged.
                        continue;
                    }

                    // Same parameter discovery as for pre-sketch blocks. Here the renames are
                    // applied without the extra parent level, because this block sits directly
                    // inside the group.
                    foreach (string varName in featureTrackUpdateable.Block.__ScriptInfo.AllVariableNames)
                    {
                        if (context.TryGetValueFromInterpreter(varName, out object varScriptObject))
                        {
                            if (varScriptObject is OblaLio.Scripting.ISmartVariableWrapper variableValue)
                            {
                                OblaLio.IScriptSmartVariable variable = variableValue.SmartVariable;
                                if (variable != null && !expressionCommandId.Contains(variable.OccurrenceSmartVariable.Master.CommandId)) // expression referenced by feature
                                {
                                    if (ValidSmartVar(variable))
                                    {
                                        // Set within the created custom method
                                        if (featureTrackUpdateable.Block.__Script.Contains(varName))
                                        {
                                            string name = variable.Name.Substring(0, 1).ToUpper() + variable.Name.Substring(1);
                                            if (preSketchParameters.Add(name + " = " + variable.Name)) // avoid duplicates
                                            {
                                                originalVarAndNewVar[variable.Name] = "self.__Parent." + name;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // External dependencies of the block itself. These are handled the same way as
                    // the sketch dimension block's dependencies, and share the same Block
                    // numbering.
                    foreach (OblaLio.Scripting.IBlockBase dependency in context.BlockDependencyTracker.GetChildrenBlocks(featureTrackUpdateable.Block.__ScriptMoniker, context))
                    {
                        if (!added.Contains(dependency))
                        {
                            added.Add(dependency);

                            string newVarName = $@"Block{startParameters.Count + 1}";
                            string selectionVarCreation = newVarName + " = ReplayInputHelper.CreateBlockSelection(True, False, False, r\""+ (dependency.__ScriptInfo.BlockTypes.FirstOrDefault() ?? string.Empty) + "\", False, False)";
                            startParameters.Add(selectionVarCreation);

                            revert.Add(new Tuple<string, string>(selectionVarCreation, newVarName + " = ReplayInputHelper.CreateBlockSelection(True, False, False, " + dependency.__ScriptName + ", r\"" + (dependency.__ScriptInfo.BlockTypes.FirstOrDefault() ?? string.Empty) + "\", False, False)"));

                            originalVarAndNewVar[dependency.__Name] = "self.__Parent." + newVarName + ".SelectedBlock";
                        }
                    }

                    string old_script3 = newScript.TryGetValue(featureTrackUpdateable, out string s3) ? s3 : featureTrackUpdateable.Block.__Script;
                    foreach (KeyValuePair<string, string> var in originalVarAndNewVar)
                    {
                        // RenameVariable is applied for every mapping gathered so far, with a
                        // single "self.__Parent" level.
                        old_script3 = OblaLio.UserInterface.ScriptHelper.RenameVariable(var.Key, var.Value, old_script3);
                    }

                    scripts.Add(featureTrackUpdateable);
                    newScript[featureTrackUpdateable] = old_script3;
                }
            }

            // Reverse to create in order
            foreach (IFeatureTrackBlockViewModel block in this._blocks.Reverse())
            {
                // Only OblaLio view models can be removed and reinserted by the actions below. Any
                // other selected block stays where it is.
                if (block is IOblaLioFeatureTrackBlockViewModel t)
                {
                    sketchDimensionBlocks.Add(new(t, t.Block));
                }
            }

            // Create custom method
            StringBuilder script = new();
            // Builds the group's script. Parameter lines go between these markers, in this order:
            // block selections, then smart-variable parameters, then expression defaults.
            script.AppendLine(@"# Start Parameters");
            foreach (string variable in startParameters)
            {
                script.AppendLine("self." + variable);
            }
            foreach (string variable in preSketchParameters)
            {
                script.AppendLine("self." + variable);
            }

            foreach (KeyValuePair<string, string> variable in expressionBlocks)
            {
                script.AppendLine("self." + variable.Key + " = " + variable.Value);
            }
            script.AppendLine(@"# End Parameters");

            // With exactly one smart-variable parameter, the emitted script runs the method once
            // per item in that selection. The first item is used right away, and the update tool
            // is handed the rest.
            if (preSketchParameters.Count == 1) // Potentially set for a face Boolean block or equation block etc.
            {
                // Takes the text before "=" in "Name = name", which gives the parameter name
                // "Name".
                string variable = preSketchParameters.First().Split('=').First().Trim();
                // A selection with a single item needs no iteration, so the emitted script returns
                // early.
                script.AppendLine(@"if self." + variable + @".Count == 1:");
                script.AppendLine(@"    return");
                script.AppendLine(@"");
                script.AppendLine(@"def update(s, sel):");
                script.AppendLine(@"    if len(sel) == 0:");
                script.AppendLine(@"        return False;");
                script.AppendLine(@"    s.__ClearCommandData()");
                // Each update call clears the previous command data and sets the parameter to the
                // next popped item. It returns False once the stack is empty.
                script.AppendLine(@"    s." + variable + @" = Selection.Create(sel.pop(0)) ");
                script.AppendLine(@"    return True");
                script.AppendLine(@"");
                // Worked example: a parameter holding 3 faces gives a stack of 3. The first face
                // is popped and used, and the update tool is registered with the remaining 2.
                script.AppendLine(@"selStack = list(self." + variable + @".Items)");
                script.AppendLine(@"self." + variable + @" = Selection.Create(selStack.pop(0)) ");
                script.AppendLine(@"ReplayBlockHelper.SetUpdateTool(self, lambda : update(self, selStack), len(selStack))");
            }

            // If the group cannot be created, Apply returns before any change is made to the
            // track, since everything above only built strings and maps.
            if (!sManager.Context.BlockFactory.TryCreateGroupBlock("Custom Method", out OblaLio.Scripting.IFeatureTrackBlockViewBase? groupBlock, out OblaLio.Scripting.IBlockBase? groupVMBlock))
            {
                return;
            }
            // The parameter script goes onto the group before the group is inserted into the
            // track.
            groupVMBlock.__TrySetScript(script.ToString(), false, false, context);

            IFeatureTrackBlockViewModel groupFeatureBlock = (IFeatureTrackBlockViewModel)groupBlock;
            groupFeatureBlock.ImageKey = "GraphNodesIcon";

            // Remove all added blocks before the group
            foreach (Tuple<IOblaLioFeatureTrackBlockViewModel, OblaLio.Scripting.IBlockBase> sketchblock in sketchDimensionBlocks)
            {
                IOblaLioFeatureTrackBlockViewModel block = sketchblock.Item1;
                OblaLio.Scripting.IBlockBase dimensionBlock = sketchblock.Item2;

                // Each selected block is removed from the track. Its redo action is recorded in
                // the undo manager.
                RemoveBlockAction removeAction = new(block, dimensionBlock, this._manager, sManager.Context, false, false);
                removeAction.Apply();
                OblaLio.UndoManagerBase.Instance.AddUndoAction(removeAction.GetRedoAction(), OblaLio.UndoActionType.Command);
            }

            // The group is inserted after the anchor block found at the start of Apply. The blocks
            // must already be removed, so that the anchor's neighbourhood no longer holds them.
            InsertBlockAction insertGroupBlock = new(groupFeatureBlock, groupVMBlock, firstBlockParent, false, this._manager, sManager.Context, false, false);
            insertGroupBlock.Apply();
            OblaLio.UndoManagerBase.Instance.AddUndoAction(insertGroupBlock.GetRedoAction(), OblaLio.UndoActionType.Command);

            // Mark the group as run when the block before it is up to date
            OblaLio.Scripting.IFeatureTrackUndoStep? parentModelStep = (firstBlockParent as OblaLio.UserInterface.IFeatureTrackUpdateable)?.GetUndoState()?.ModelStep;
            // The group is marked as already run, with empty undo steps, only when the block
            // before it has an undoable model step or is the start block. Otherwise it is left to
            // be run later.
            if ((parentModelStep != null && parentModelStep.Undoable) || firstBlockParent is OblaLio.Scripting.IStartBlockViewModel)
            {
                ((OblaLio.UserInterface.IFeatureTrackUpdateable)groupFeatureBlock).OnRunComplete(new OblaLio.EmptyFeatureTrackUndoStep(true), new OblaLio.EmptyFeatureTrackUndoStep(true), true);
            }

            // Move the blocks into the group
            foreach (Tuple<IOblaLioFeatureTrackBlockViewModel, OblaLio.Scripting.IBlockBase> sketchblock in sketchDimensionBlocks)
            {
                IOblaLioFeatureTrackBlockViewModel block = sketchblock.Item1;
                OblaLio.Scripting.IBlockBase dimensionBlock = sketchblock.Item2;

                // Each block is reinserted inside the group, in the reverse order collected
                // earlier, and each move is recorded as its own undo action.
                insertGroupBlock = new(block, dimensionBlock, groupFeatureBlock, true, this._manager, sManager.Context, false, false);
                insertGroupBlock.Apply();
                OblaLio.UndoManagerBase.Instance.AddUndoAction(insertGroupBlock.GetRedoAction(), OblaLio.UndoActionType.Command);
            }

            // Apply the rewritten scripts
            foreach (OblaLio.UserInterface.IFeatureTrackUpdateable block in scripts)
            {
                // Sets "self" in the interpreter to the block whose script is about to change, so
                // the script is applied against that block.
                context.SetVariables(new Dictionary<string, object>() { { "self", block.Block } });
                ChangeBlockScriptAction.ApplyAndAdd(block, newScript[block]);
            }

            // Check if model is suppressed
            if (this._blocks.FirstOrDefault().State == UndoState.Redo)
            {
                // If the first block was up to date, the model is updated from the group up to the
                // first block that was not up to date, which was found before any change was made.
                AddAndSetParameterCommand.UpdateModelState(groupFeatureBlock, nextBlockToUpdate);
            }

            // The group and every wrapped block, with their children, are left selected.
            groupFeatureBlock.Selected = true;

            // Also select the added blocks
            foreach (IFeatureTrackBlockViewModel block in this._blocks)
            {
                block.Selected = true;
                if (block.Children != null)
                {
                    foreach (IFeatureTrackBlockViewModel child in block.Children)
                    {
                        child.Selected = true; // may be unneccessary but it's Sketch -> SketchPlane etc.
                    }
                }
            }

            // Save to toolbox
            IFeatureTrackBlockViewModel? previousBlock = groupFeatureBlock.PreviousBlock;
            // The group's link to its previous block is cut while saving, and restored in the
            // finally block even if saving or registration throws.
            groupFeatureBlock.PreviousBlock = null;
            try
            {
                // The toolbox folder under the application data directory is created if it does
                // not exist yet.
                string directory = Path.Combine(OblaLio.UserInterface.Session.Current.ScriptingContext.OblaLioAppDataDirectory, "FeatureTracking", "Toolbox", "CustomMethods");
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // Every saved method uses the same file name, "Custom Method.screplay".
                string file_name = Path.Combine(directory, @"Custom Method" + ".screplay");

                // Saves the replay to that file, passing the manager's script environment. That
                // environment is null when the manager is not an IOblaLioFeatureTrackManager.
                OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptFileManager.SaveReplay(file_name, (_manager as IOblaLioFeatureTrackManager)?.ScriptEnvironment, true);

                // Registers the saved file with the toolbox, and links the new group to the method
                // the toolbox returns.
                IFeatureTrackBlockViewModel linkedMethod = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackToolManager.AddCustomMethod(file_name);
                groupFeatureBlock.LinkedMethod = linkedMethod;
            }
            finally
            {
                groupFeatureBlock.PreviousBlock = previousBlock;
            }
        }

        /// <summary>
        /// Complete this command
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Finish this command
        /// </summary>
        /// <param name="succeeded">Success</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Prepare this command
        /// </summary>
        public void Prepare()
        {
        }
    }
}
