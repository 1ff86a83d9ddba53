/*
 * Handlers for the pull tool's UI commands. Each Execute method flips or sets a field of Options,
 * or runs a sheet-metal command through the session. Each Update method sets the sender's Checked
 * and Enabled state from those options, the active puller, the current interaction handler and the
 * selection cache. Most handlers return at once when the tool is not active. The sheet-metal
 * junction and bend-relief commands share the helpers SetSheetMetalJunction,
 * UpdateSheetMetalJunctionCommand, SetBendRelief and UpdateSheetMetalBendReliefCommand, so each
 * command differs from its siblings only in the type it passes.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
namespace OblaLio.UserInterface
{
	internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
	{
		/// <summary>
		/// Flips SweepScale, then tells the active puller only if it is a VariableSweepPuller, so
		/// its preview can pick up the new option before the scenes are redrawn. Any other puller
		/// just sees the changed option the next time it reads Options.
		/// </summary>
		public void ExecuteSweepScale(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.SweepScale = !this.Options.SweepScale;
			VariableSweepPuller variableSweepPuller = this.ActivePuller as VariableSweepPuller;
			if (variableSweepPuller != null)
			{
				variableSweepPuller.OptionsChanged();
			}
			((IHostWindow)base.Window).UpdateScenes();
		}

		/// <summary>
		/// Unlike the other Update handlers, this one does not check IsActive. The command is
		/// enabled only while the active puller is a VariableSweepPuller, matching the only case in
		/// which ExecuteSweepScale notifies a puller.
		/// </summary>
		private void UpdateSweepScale(object sender, EventArgs e)
		{
			(sender as UICommand).Checked = this.Options.SweepScale;
			(sender as UICommand).Enabled = (this.ActivePuller is VariableSweepPuller);
		}

		public void ExecuteSweepNormal(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.SweepNormalTrajectory = !this.Options.SweepNormalTrajectory;
			// StickySweepNormal is set to true on every toggle, whichever way
			// SweepNormalTrajectory flips.
			this.Options.StickySweepNormal = true;
			VariableSweepPuller variableSweepPuller = this.ActivePuller as VariableSweepPuller;
			if (variableSweepPuller != null)
			{
				variableSweepPuller.OptionsChanged();
			}
			((IHostWindow)base.Window).UpdateScenes();
		}

		/// <summary>
		/// Enabled only while the current action is Sweep, even though ExecuteSweepNormal itself
		/// does not check the action.
		/// </summary>
		private void UpdateSweepNormal(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			(sender as UICommand).Checked = this.Options.SweepNormalTrajectory;
			(sender as UICommand).Enabled = (this.Action == PullAction.Sweep);
		}

		/// <summary>
		/// This and ExecutePullScalePreserveHoles flip the same ScalePreserveHoles flag, so either
		/// command switches between the two hole behaviours.
		/// </summary>
		public void ExecutePullScaleResizeHoles(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.ScalePreserveHoles = !this.Options.ScalePreserveHoles;
		}

		private void UpdatePullScaleResizeHoles(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			(sender as UICommand).Checked = !this.Options.ScalePreserveHoles;
			(sender as UICommand).Enabled = (this.Action == PullAction.Scale);
		}

		public void ExecutePullScalePreserveHoles(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.ScalePreserveHoles = !this.Options.ScalePreserveHoles;
		}

		private void UpdatePullScalePreserveHoles(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			(sender as UICommand).Checked = this.Options.ScalePreserveHoles;
			(sender as UICommand).Enabled = (this.Action == PullAction.Scale);
		}

		public void ExecuteMaintainThin(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.MaintainThin = !this.Options.MaintainThin;
			// stickyThinOptions is set on every toggle, alongside the MaintainThin change.
			this.stickyThinOptions = true;
			((IHostWindow)base.Window).UpdateScenes();
		}

		private void UpdateMaintainThin(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			(sender as UICommand).Enabled = this.IsThinEnabled;
			(sender as UICommand).Checked = (this.IsThinEnabled && this.Options.MaintainThin);
		}

		public void ExecuteThickenSurfaces(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.ThickenSurfaces = !this.Options.ThickenSurfaces;
			((IHostWindow)base.Window).UpdateScenes();
		}

		private void UpdateThickenSurfaces(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// uICommand and the repeated cast on the next line refer to the same sender object.
			UICommand uICommand = sender as UICommand;
			(sender as UICommand).Enabled = (this.SelectionCache.SelectionOrPreselection.Count == 0 || this.SelectionCache.SelectedOrPreselectedFaces.Count > 0);
			uICommand.Checked = this.Options.ThickenSurfaces;
		}

		public void ExecuteHelixHandedness(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.HelixRightHanded = !this.Options.HelixRightHanded;
			((IHostWindow)base.Window).UpdateScenes();
		}

		private void UpdateHelixHandedness(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = sender as UICommand;
			// The handedness toggle is offered only while a helix handle is the interaction
			// handler and the RevolveHelix option is on. Checked still mirrors HelixRightHanded
			// when the command is disabled.
			PullHelixHandle pullHelixHandle = base.InteractionHandler as PullHelixHandle;
			uICommand.Checked = this.Options.HelixRightHanded;
			uICommand.Enabled = (this.Options.RevolveHelix && pullHelixHandle != null);
		}

		public void ExecuteRotationalRib(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.RotationalRib = !this.Options.RotationalRib;
			((IHostWindow)base.Window).UpdateScenes();
		}

		private void UpdateRotationalRib(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = sender as UICommand;
			// Enabled only while a rotate handle is driving the interaction. Checked always
			// mirrors RotationalRib.
			PullRotateHandle pullRotateHandle = base.InteractionHandler as PullRotateHandle;
			uICommand.Enabled = (pullRotateHandle != null);
			uICommand.Checked = this.Options.RotationalRib;
		}

		public void ExecutePullDirectionMode(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Switches to direction selection and clears PullMode, then ResetHandles so that the
			// handles are rebuilt for the new mode rather than kept from the old one.
			this.PullSelectMode = OblaLio.UserInterface.PullSelectMode.Direction;
			this.Options.PullMode = PullMode.None;
			base.ResetHandles();
		}

		/// <summary>
		/// Shows checked either when direction select mode is set or when the current action is
		/// already ExtrudeDirection, so the command can look checked without
		/// ExecutePullDirectionMode having run.
		/// </summary>
		private void UpdatePullDirectionMode(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			(sender as UICommand).Checked = (this.PullSelectMode == OblaLio.UserInterface.PullSelectMode.Direction || this.Action == PullAction.ExtrudeDirection);
		}

		public void ExecutePullRotateMode(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Same sequence as the direction mode: set the select mode, clear PullMode, then
			// rebuild the handles.
			this.PullSelectMode = OblaLio.UserInterface.PullSelectMode.Rotate;
			this.Options.PullMode = PullMode.None;
			base.ResetHandles();
		}

		/// <summary>
		/// Checked for Rotate select mode or for a Revolve action in progress.
		/// </summary>
		private void UpdatePullRotateMode(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			(sender as UICommand).Checked = (this.PullSelectMode == OblaLio.UserInterface.PullSelectMode.Rotate || this.Action == PullAction.Revolve);
		}

		public void SmtPullExtendWall_Execute(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Sets only the edge option and leaves SheetMetalJoggleCreationOption as it was. The
			// joggle commands test both options, so neither of them shows checked while this
			// option is active.
			this.Options.SheetMetalPullEdgeOption = OblaLio.Commands.SheetMetal.SheetMetalPullEdgeOption.BoundingBoxFromFace;
		}

		private void SmtPullExtendWall_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			((UICommand)sender).Checked = (this.Options.SheetMetalPullEdgeOption == OblaLio.Commands.SheetMetal.SheetMetalPullEdgeOption.BoundingBoxFromFace);
		}

		public void SmtPullStraightJoggle_Execute(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Both options are set together because the matching Update handler requires both to
			// match before it shows the command as checked.
			this.Options.SheetMetalPullEdgeOption = OblaLio.Commands.SheetMetal.SheetMetalPullEdgeOption.Project;
			this.Options.SheetMetalJoggleCreationOption = OblaLio.Commands.SheetMetal.SheetMetalJoggleCreationOption.ProjectLinear;
		}

		private void SmtPullStraightJoggle_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			((UICommand)sender).Checked = (this.Options.SheetMetalPullEdgeOption == OblaLio.Commands.SheetMetal.SheetMetalPullEdgeOption.Project && this.Options.SheetMetalJoggleCreationOption == OblaLio.Commands.SheetMetal.SheetMetalJoggleCreationOption.ProjectLinear);
		}

		public void SmtPullCurvedJoggle_Execute(object sender, UICommandEventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Same pairing as the straight joggle, but with the curved creation option. The two
			// joggle commands therefore exclude each other in their Checked state.
			this.Options.SheetMetalPullEdgeOption = OblaLio.Commands.SheetMetal.SheetMetalPullEdgeOption.Project;
			this.Options.SheetMetalJoggleCreationOption = OblaLio.Commands.SheetMetal.SheetMetalJoggleCreationOption.ProjectCurved;
		}

		private void SmtPullCurvedJoggle_Update(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			((UICommand)sender).Checked = (this.Options.SheetMetalPullEdgeOption == OblaLio.Commands.SheetMetal.SheetMetalPullEdgeOption.Project && this.Options.SheetMetalJoggleCreationOption == OblaLio.Commands.SheetMetal.SheetMetalJoggleCreationOption.ProjectCurved);
		}

		/// <summary>
		/// Each junction-type command (no overlap, partial overlap, full overlap, bend, flange)
		/// passes its type to SetSheetMetalJunction, and its Update handler passes the same type to
		/// UpdateSheetMetalJunctionCommand.
		/// </summary>
		private void ExecuteSheetMetalNoOverlap(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.SetSheetMetalJunction(SheetMetalJunctionType.NoOverlap);
		}

		private void UpdateSheetMetalNoOverlap(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalJunctionCommand(command, SheetMetalJunctionType.NoOverlap);
		}

		private void ExecuteSheetMetalPartialOverlap(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.SetSheetMetalJunction(SheetMetalJunctionType.PartialOverlap);
		}

		private void UpdateSheetMetalPartialOverlap(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalJunctionCommand(command, SheetMetalJunctionType.PartialOverlap);
		}

		private void ExecuteSheetMetalFullOverlap(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.SetSheetMetalJunction(SheetMetalJunctionType.FullOverlap);
		}

		private void UpdateSheetMetalFullOverlap(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalJunctionCommand(command, SheetMetalJunctionType.FullOverlap);
		}

		private void ExecuteSheetMetalBend(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.SetSheetMetalJunction(SheetMetalJunctionType.Bend);
		}

		private void UpdateSheetMetalBend(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalJunctionCommand(command, SheetMetalJunctionType.Bend);
		}

		private void ExecuteSheetMetalFlange(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.SetSheetMetalJunction(SheetMetalJunctionType.Flange);
		}

		private void UpdateSheetMetalFlange(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalJunctionCommand(command, SheetMetalJunctionType.Flange);
		}

		private void ExecuteSheetMetalReverseJunction(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			ICollection<IEvaluation> collection;
			// Selected junctions and then selected edges are merged into one list of evaluations.
			// TryGetArguments decides which of them the reverse command accepts, and the command
			// runs only when it succeeds.
			if (Commands.SheetMetal.ReverseSheetMetalObjectsCommand.TryGetArguments(new List<IEvaluation>(Walk.Over<IEvaluation>(new CollectionConverter<ISheetMetalJunction, IEvaluation>(this.SelectionCache.SelectedSheetMetalJunctions), new CollectionConverter<INominalEdge, IEvaluation>(this.SelectionCache.SelectedEdges))), out collection))
			{
				this.Session.ExecuteCommand(new Commands.SheetMetal.ReverseSheetMetalObjectsCommand(base.Window, this.DefaultGeometryCommandOptions, collection, new Commands.PullResults()));
			}
		}

		private void UpdateSheetMetalReverseJunction(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Builds the same merged list as ExecuteSheetMetalReverseJunction, so the enabled
			// state matches exactly when the Execute handler would run a command.
			ICollection<IEvaluation> inputs = new List<IEvaluation>(Walk.Over<IEvaluation>(new CollectionConverter<ISheetMetalJunction, IEvaluation>(this.SelectionCache.SelectedSheetMetalJunctions), new CollectionConverter<INominalEdge, IEvaluation>(this.SelectionCache.SelectedEdges)));
			ICollection<IEvaluation> collection;
			((UICommand)sender).Enabled = Commands.SheetMetal.ReverseSheetMetalObjectsCommand.TryGetArguments(inputs, out collection);
		}

		private void ExecuteSheetMetalJunctionHardEdge(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Splits the selection into two lists. Edges that are deleted or have no master are
			// dropped. End edges go to endEdges. Other edges, and every selected item that is not
			// an edge, go to junctionInputs.
			IList<INominalEdge> endEdges = new List<INominalEdge>();
			IList<IEvaluation> junctionInputs = new List<IEvaluation>();
			foreach (IEvaluation selected in this.SelectionCache.Selection)
			{
				if (selected is INominalEdge)
				{
					INominalEdge nominalEdge = selected as INominalEdge;
					if (!nominalEdge.IsDeleted && Occurrence.GetMaster<INominalEdge>(nominalEdge) != null)
					{
						if (SheetMetalGeometry.IsEndEdge(nominalEdge))
						{
							endEdges.Add(nominalEdge);
						}
						else
						{
							junctionInputs.Add(selected);
						}
					}
				}
				else
				{
					// Non-edge items, such as selected junctions, are passed through unchecked.
					// For example, a junction plus one live end edge gives junctionInputs =
					// [junction] and endEdges = [edge].
					junctionInputs.Add(selected);
				}
			}
			// The junction removal runs only when at least one junction is selected and something
			// reached junctionInputs. It passes true as its last argument, where
			// ExecuteSheetMetalRemoveJunction passes false.
			if (this.SelectionCache.SelectedSheetMetalJunctions.Count >= 1 && junctionInputs.Count > 0)
			{
				this.Session.ExecuteCommand(new Commands.SheetMetal.RemoveSheetMetalJunctionCommand(base.Window, junctionInputs, true));
			}
			// End edges are handled separately by CheckAngleSheetMetalCommand, using the user's
			// Create2DCorners setting. Both commands can run in one call, removal first.
			if (endEdges.Count > 0)
			{
				SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
				this.Session.ExecuteCommand(new Commands.SheetMetal.CheckAngleSheetMetalCommand(base.Window, endEdges, true, sheetMetalSettings.Create2DCorners));
			}
		}

		private void UpdateSheetMetalJunctionHardEdge(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			bool hasEndEdge = false;
			// Looks for any selected edge that is live, has a master and is an end edge, using the
			// same test that ExecuteSheetMetalJunctionHardEdge uses to fill endEdges. The scan
			// stops at the first match.
			if (this.SelectionCache.SelectedEdges.Count > 0)
			{
				foreach (INominalEdge edge in this.SelectionCache.SelectedEdges)
				{
					if (!edge.IsDeleted && Occurrence.GetMaster<INominalEdge>(edge) != null && SheetMetalGeometry.IsEndEdge(edge))
					{
						hasEndEdge = true;
						break;
					}
				}
			}
			// The non-short-circuit | evaluates both sides, but the result is the same as ||:
			// enabled when a junction is selected or a qualifying end edge exists.
			uICommand.Enabled = (this.SelectionCache.SelectedSheetMetalJunctions.Count >= 1 | hasEndEdge);
		}

		private void ExecuteSheetMetalRemoveJunction(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Session.ExecuteCommand(new Commands.SheetMetal.RemoveSheetMetalJunctionCommand(base.Window, this.SelectionCache.Selection, false));
		}

		private void UpdateSheetMetalRemoveJunction(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			bool enabled = false;
			// Enabled when at least one live junction is selected and none of the live ones is a
			// Bend. Null and deleted entries are skipped. For [Flange, Bend], enabled becomes true
			// at the flange, then false at the bend, and the loop stops.
			foreach (ISheetMetalJunction junction in this.SelectionCache.SelectedSheetMetalJunctions)
			{
				if (junction != null && !junction.IsDeleted)
				{
					enabled = true;
					if (junction.Type == SheetMetalJunctionType.Bend)
					{
						enabled = false;
						break;
					}
				}
			}
			((UICommand)sender).Enabled = enabled;
		}

		private void SetSheetMetalJunction(SheetMetalJunctionType type)
		{
			// The mode is stored first so that it persists as the default even when no command
			// ends up running.
			this.Options.SheetMetalJunctionMode = type;
			ICollection<ISheetMetalJunction> collection = new List<ISheetMetalJunction>();
			// For each selected end edge, its flange junction is added when it exists and is not
			// already among the selected junctions. After that, every selected junction is added
			// as well.
			foreach (INominalEdge edge in Walk.Filter<INominalEdge>(this.SelectionCache.SelectedEdges))
			{
				if (SheetMetalGeometry.IsEndEdge(edge))
				{
					ISheetMetalJunction flangeJunction = Commands.SheetMetal.SheetMetalJunctionHelper.GetFlangeJunction(edge);
					if (flangeJunction != null && !this.SelectionCache.SelectedSheetMetalJunctions.Contains(flangeJunction))
					{
						collection.Add(flangeJunction);
					}
				}
			}
			foreach (ISheetMetalJunction junction in this.SelectionCache.SelectedSheetMetalJunctions)
			{
				collection.Add(junction);
			}
			// When any junction was gathered, the existing junctions are modified to the new type,
			// using the current bend relief type, and no other branch runs.
			if (collection.Count > 0)
			{
				this.Session.ExecuteCommand(new Commands.SheetMetal.ModifySheetMetalJunctionCommand(((IHasRootContext)base.Window).RootContext, this.DefaultGeometryCommandOptions, collection, this.SelectionCache.Selection, type, this.Options.SheetMetalBendReliefType, new Commands.PullResults()));
				return;
			}
			// With no junctions to modify, a selection that passes BendUpSheetMetalCommand
			// validation is folded by an active SheetMetalFoldPuller. This reads the activePuller
			// field, and nothing happens when that field holds no fold puller.
			if (Commands.SheetMetal.BendUpSheetMetalCommand.ValidateInput(this.SelectionCache.Selection, this.SelectionCache.SecondarySelection))
			{
				SheetMetalFoldPuller sheetMetalFoldPuller = this.activePuller as SheetMetalFoldPuller;
				if (sheetMetalFoldPuller != null)
				{
					sheetMetalFoldPuller.TryFullPull();
					return;
				}
			}
			else
			{
				// Otherwise a new junction of the chosen type is created on the selection, but
				// only when edges or faces are selected. With neither, only the stored mode
				// changes.
				if (this.SelectionCache.SelectedEdges.Count > 0 || this.SelectionCache.SelectedFaces.Count > 0)
				{
					SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
					this.Session.ExecuteCommand(new Commands.SheetMetal.CreateSheetMetalJunctionCommand(((IHasRootContext)base.Window).RootContext, this.DefaultGeometryCommandOptions, this.SelectionCache.Selection, type, this.Options.SheetMetalBendReliefType, new Commands.PullResults(), sheetMetalSettings.Create2DCorners, false));
				}
			}
		}

		private void UpdateSheetMetalJunctionCommand(UICommand command, SheetMetalJunctionType type)
		{
			// When junctions are selected, only the first one decides the state: enabled, and
			// checked when its type matches. If that first junction is null or deleted, the
			// command's Enabled and Checked are left unchanged.
			if (this.SelectionCache.SelectedSheetMetalJunctions.Count >= 1)
			{
				ISheetMetalJunction firstMember = CollectionHelper.GetFirstMember<ISheetMetalJunction>(this.SelectionCache.SelectedSheetMetalJunctions);
				if (firstMember != null && !firstMember.IsDeleted)
				{
					command.Enabled = true;
					command.Checked = (firstMember.Type == type);
					return;
				}
			}
			else
			{
				if (this.SelectionCache.SelectedOrPreselectedEdges.Count >= 1)
				{
					command.Enabled = true;
					// With edges selected or preselected but no junctions, the mode shows as
					// checked only while handles exist. With no handles, every junction type shows
					// unchecked.
					command.Checked = ((Handles.Count > 0) ? (this.options.SheetMetalJunctionMode == type) : false);
					return;
				}
				command.Enabled = true;
				command.Checked = (this.options.SheetMetalJunctionMode == type);
			}
		}

		private void ExecuteSheetMetalBendReliefSquaredNotch(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// The chosen relief becomes the default first. SetBendRelief then applies it to any
			// selected junctions, so with no junction selected only the default changes.
			this.Options.SheetMetalBendReliefType = SheetMetalBendReliefType.SquaredNotch;
			this.SetBendRelief(SheetMetalBendReliefType.SquaredNotch);
		}

		private void UpdateSheetMetalBendReliefSquaredNotch(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalBendReliefCommand(command, SheetMetalBendReliefType.SquaredNotch);
		}

		private void ExecuteSheetMetalBendReliefRoundedNotch(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.SheetMetalBendReliefType = SheetMetalBendReliefType.RoundedNotch;
			this.SetBendRelief(SheetMetalBendReliefType.RoundedNotch);
		}

		private void UpdateSheetMetalBendReliefRoundedNotch(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalBendReliefCommand(command, SheetMetalBendReliefType.RoundedNotch);
		}

		private void ExecuteSheetMetalBendReliefRip(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.Options.SheetMetalBendReliefType = SheetMetalBendReliefType.Rip;
			this.SetBendRelief(SheetMetalBendReliefType.Rip);
		}

		private void UpdateSheetMetalBendReliefRip(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand command = (UICommand)sender;
			this.UpdateSheetMetalBendReliefCommand(command, SheetMetalBendReliefType.Rip);
		}

		private void ExecuteSheetMetalBendReliefCorner(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Creates a corner relief on the whole selection, following the user's Create2DCorners
			// setting.
			SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
			this.Session.ExecuteCommand(new Commands.SheetMetal.CreateSheetMetalReliefCommand(base.Window, this.SelectionCache.Selection, sheetMetalSettings.Create2DCorners));
		}

		private void UpdateSheetMetalBendReliefCorner(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			// Starts disabled and can be enabled only for a folded sheet-metal part. Any selected
			// edge point enables the command at once.
			uICommand.Enabled = false;
			if (this.SelectionCache.IsFoldedSheetMetalPart)
			{
				if (this.SelectionCache.SelectedEdgePoints.Count > 0)
				{
					uICommand.Enabled = true;
					return;
				}
				if (this.SelectionCache.SelectedEdges.Count > 0)
				{
					// Only the first edge that is live, has a master and has a live modeler edge
					// decides the result. If any face on it is not a cylinder, the method returns
					// with the command disabled. Otherwise the command is enabled. For example, if
					// that first edge lies between a cylinder and a plane, the command stays
					// disabled even when a later edge touches only cylinders.
					foreach (INominalEdge edge in this.SelectionCache.SelectedEdges)
					{
						if (!edge.IsDeleted)
						{
							INominalEdge master = Occurrence.GetMaster<INominalEdge>(edge);
							if (master != null)
							{
								OblaLio.Modeler.IEdge modelerEdge = ((IDesignEdge)master).ModelerEdge;
								if (modelerEdge != null && !modelerEdge.IsDeleted)
								{
									foreach (OblaLio.Modeler.IFace face in modelerEdge.Faces)
									{
										if (face.SurfaceType != OblaLio.Geometry.SurfaceType.Cylinder)
										{
											return;
										}
									}
									uICommand.Enabled = true;
									break;
								}
							}
						}
					}
				}
			}
		}

		private void SetBendRelief(SheetMetalBendReliefType type)
		{
			// Does nothing when no junction is selected. The callers have already stored the type
			// in Options, so it still takes effect as the default.
			if (this.SelectionCache.SelectedSheetMetalJunctions.Count > 0)
			{
				// The relief info is built from a nullable type that here always holds a value.
				SheetMetalBendReliefInfo reliefInfo = SheetMetalBendReliefInfo.Create(new SheetMetalBendReliefType?(type));
				this.Session.ExecuteCommand(new Commands.SheetMetal.ModifySheetMetalBendReliefCommand(base.Window, this.SelectionCache.SelectedSheetMetalJunctions, reliefInfo));
			}
		}

		private void UpdateSheetMetalBendReliefCommand(UICommand command, SheetMetalBendReliefType type)
		{
			bool enabled = false;
			bool @checked = false;
			// With junctions selected, the first one decides the state. The command is enabled
			// only for a Bend junction and checked when that junction's current relief type equals
			// the given type. If the first junction is null or deleted, the command ends up
			// disabled and unchecked.
			if (this.SelectionCache.SelectedSheetMetalJunctions.Count >= 1)
			{
				ISheetMetalJunction firstMember = CollectionHelper.GetFirstMember<ISheetMetalJunction>(this.SelectionCache.SelectedSheetMetalJunctions);
				if (firstMember != null && !firstMember.IsDeleted)
				{
					enabled = (firstMember.Type == SheetMetalJunctionType.Bend);
					@checked = (SheetMetalHelper.GetBendReliefType(firstMember) == type);
				}
			}
			else
			{
				// With no junction selected, the command is always enabled and shows the default
				// relief type from Options.
				enabled = true;
				@checked = (this.Options.SheetMetalBendReliefType == type);
			}
			command.Enabled = enabled;
			command.Checked = @checked;
		}

		private void ExecuteSheetMetalPullSheetAuto(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// Sets the sheet side to Automatic and refreshes the status text, which SetStatusText
			// derives from the current state. Inside and outside follow the same pattern.
			this.options.SheetMetalSheetSide = OblaLio.Commands.SheetMetal.SheetMetalSheetSide.Automatic;
			this.SetStatusText();
		}

		private void UpdateSheetMetalPullSheetAuto(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			// The sheet-side commands are always enabled while the tool is active, and exactly one
			// side value can match, so only one of them shows as checked.
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			uICommand.Checked = (this.options.SheetMetalSheetSide == OblaLio.Commands.SheetMetal.SheetMetalSheetSide.Automatic);
		}

		private void ExecuteSheetMetalPullSheetInside(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.options.SheetMetalSheetSide = OblaLio.Commands.SheetMetal.SheetMetalSheetSide.FromInside;
			this.SetStatusText();
		}

		private void UpdateSheetMetalPullSheetInside(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			uICommand.Checked = (this.options.SheetMetalSheetSide == OblaLio.Commands.SheetMetal.SheetMetalSheetSide.FromInside);
		}

		private void ExecuteSheetMetalPullSheetOutside(object sender, EventArgs e)
		{
			if (!base.IsActive)
			{
				return;
			}
			this.options.SheetMetalSheetSide = OblaLio.Commands.SheetMetal.SheetMetalSheetSide.FromOutside;
			this.SetStatusText();
		}
	}
}
