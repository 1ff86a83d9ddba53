/*
 * Handles the execute and update events of ribbon commands for full rounds, chamfer and
 * edge-treatment removal, face editing modes (control points, UV curves, sweep curves, blend
 * editing), mirroring, offset maintenance and patterns, plus two debug commands. Each Execute
 * handler either runs a one-shot command through Session.Current.ExecuteCommand or installs a
 * modal tool with SetToolCommand.Execute. Each Update handler recomputes Enabled, Checked and
 * sometimes Visible from ActiveWindow, ActiveTool and UpdateInfo. The face editing commands share
 * ExecuteEditCommand and UpdateEditCommand, which gather faces from the edit modes held by
 * PickFacesToEditTool and from the window selection. The mirror and offset toggles keep their
 * state in the root context's ModificationOptions, not in the command.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio
{
	using Component = System.ComponentModel.Component;
	using TreatmentsHelper = OblaLio.Commands.TreatmentsHelper;
	public partial class CoreCommandContainer : Component
	{
		/// <summary>
		/// Runs the snapshot validation as a session command; it needs no window or selection.
		/// </summary>
		private void debugValidateOptionsPanelListCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			Session.Current.ExecuteCommand(new ValidateOptionsPanelListSnapshotCommand());
		}

		/// <summary>
		/// Does nothing unless special results are active; otherwise SrBodyManagerHelper selects
		/// the cached body faces.
		/// </summary>
		private void debugValidateCachedBodiesCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			if (!GraphicsSceneContext.SpecialResultsActive)
			{
				return;
			}
			SrBodyManagerHelper.SelectCachedBodyFaces();
		}

		/// <summary>
		/// While special results are off, the command is hidden and disabled. In the other branch,
		/// Visible always ends up true and Enabled follows whether SrBodyManagerHelper reports any
		/// active bodies.
		/// </summary>
		private void debugValidateCachedBodiesCommand_Update(object sender, EventArgs args)
		{
			if (!GraphicsSceneContext.SpecialResultsActive)
			{
				UICommand inactiveCommand = sender as UICommand;
				if (inactiveCommand != null)
				{
					inactiveCommand.Visible = false;
					inactiveCommand.Enabled = false;
				}
				return;
			}
			UICommand uICommand = sender as UICommand;
			if (uICommand == null)
			{
				return;
			}
			uICommand.Visible = GraphicsSceneContext.SpecialResultsActive;
			uICommand.Enabled = SrBodyManagerHelper.AnyActiveBodies;
		}

		/// <summary>
		/// Toggles the visibility of the command itself. Invocations whose event args carry a
		/// component are ignored, so only the bare command toggles. Before the command is shown,
		/// MainForm refreshes it. The ribbon layout is then recalculated, which is skipped when no
		/// MainForm instance exists.
		/// </summary>
		private void showRendererMenuCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			if (e.Component != null)
			{
				return;
			}
			UICommand uICommand = sender as UICommand;
			bool show = !uICommand.Visible;
			if (show)
			{
				MainForm.UpdateShowRendererMenuCommand(uICommand);
			}
			uICommand.Visible = show;
			MainForm instance = MainForm.Instance;
			if (instance != null)
			{
				instance.RibbonControl.RecalcLayout();
			}
		}

		private void fullRoundCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			IDesignContext activeContext = GetActiveContext<IDesignContext>();
			if (activeContext == null)
			{
				return;
			}
			// Only alive nominal faces from the selection are kept. The converter presents them as
			// the IEvaluation collection that FullFilletCommand takes.
			ICollection<IEvaluation> blends = new CollectionConverter<INominalFace, IEvaluation>(NominalHelper.GetAliveNomFaces(activeContext.FilterSelection<INominalFace>()));
			Session.Current.ExecuteCommand(new FullFilletCommand(ActiveWindow, blends));
		}

		/// <summary>
		/// Selection is not checked here, so Execute can run with no faces selected and then passes
		/// an empty collection on.
		/// </summary>
		private void fullRoundCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = !UpdateInfo.IsGeometryEmpty;
		}

		private void editVariableFillet_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
		}

		private void removeChamfer_Execute(object sender, EventArgs e)
		{
			IDesignContext activeContext = GetActiveContext<IDesignContext>();
			if (activeContext == null)
			{
				return;
			}
			// Keeps only the selected items that are nominal faces and not deleted, skipping other
			// kinds silently. The command still runs with an empty list if nothing qualifies.
			List<INominalFace> list = new List<INominalFace>();
			foreach (IEvaluation item in activeContext.Selection)
			{
				INominalFace nominalFace = item as INominalFace;
				if (nominalFace != null && !nominalFace.IsDeleted)
				{
					list.Add(nominalFace);
				}
			}
			Session.Current.ExecuteCommand(new RemoveChamferCommand(ActiveWindow, list));
		}

		/// <summary>
		/// Shared entry point for the face edit commands. It merges the faces returned by
		/// PickFacesToEditTool.TakeFacesAndExitModes with the selected faces, and the Set drops
		/// duplicates. If the tool is a selection post filter, faces it rejects are removed. If the
		/// edit mode accepts the faces, the selection is cleared and a picking tool is replaced by
		/// Select. Otherwise the tool is installed modally so the user can pick faces.
		/// </summary>
		private void ExecuteEditCommand(UICommand command, IInteractionTool tool, IFaceEditMode mode)
		{
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			Set<INominalFace> set = new Set<INominalFace>();
			set.AddRange(PickFacesToEditTool.TakeFacesAndExitModes(activeWindow));
			set.AddRange(activeWindow.RootContext.Selection.Filter<INominalFace>());
			ISelectionPostFilter selectionPostFilter = tool as ISelectionPostFilter;
			if (selectionPostFilter != null)
			{
				// A face must pass both the tool's IsValid check and the lightweight-object check
				// to stay. For example, of five gathered faces, two rejected by IsValid leave
				// three in the rebuilt set.
				IEnumerable<INominalFace> enumerable = set.Filter((INominalFace p) => selectionPostFilter.IsValid(p, false) && SelectionHitList.CheckLightweightObject(p, tool));
				set = new Set<INominalFace>();
				set.AddRange(enumerable);
			}
			// A false result from StartMode means the mode did not start, so the else branch falls
			// back to picking with the tool.
			if (mode.StartMode(activeWindow, set))
			{
				activeWindow.RootContext.ClearSelection();
				// The select command is invoked directly with a null sender so that a leftover
				// face-picking tool gives way to selection.
				if (ActiveTool is PickFacesToEditTool || ActiveTool is PickEditBlendFacesTool)
				{
					selectCommand_Execute(null, new OblaLio.UICommands.UICommandEventArgs());
				}
			}
			else
			{
				SetToolCommand.Execute(ActiveWindow, tool, command.Text, SetToolOperation.DoModal);
			}
		}

		/// <summary>
		/// Checked is set when a TTool is active or when the edit mode already has subject faces in
		/// the window, so the button stays lit while a mode runs even after its picking tool is
		/// gone. Enabled requires geometry and a part that passes the Normal check. With no window,
		/// both flags are cleared.
		/// </summary>
		private void UpdateEditCommand<TTool>(UICommand command, IFaceEditMode editMode)
		{
			if (ActiveWindow == null)
			{
				command.Checked = false;
				command.Enabled = false;
				return;
			}
			command.Checked = (ActiveTool is TTool || editMode.SubjectFaces(ActiveWindow).Count > 0);
			command.Enabled = (!UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal));
		}

		/// <summary>
		/// Starting surface editing is the control-point edit command, called with the same sender.
		/// </summary>
		private void startSurfaceEditingCommand_Execute(object sender, EventArgs e)
		{
			showControlPointsCommand_Execute(sender, e);
		}

		/// <summary>
		/// Never shown as checked; it is enabled under the same geometry and part rule as the edit
		/// commands.
		/// </summary>
		private void startSurfaceEditingCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Checked = false;
			if (ActiveWindow == null)
			{
				uICommand.Enabled = false;
			}
			else
			{
				uICommand.Enabled = (!UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal));
			}
		}

		/// <summary>
		/// Clears the selection, then calls EndMode on every registered edit mode, then returns a
		/// face-picking tool to Select. Without an active window it does nothing.
		/// </summary>
		private void endSurfaceEditingCommand_Execute(object sender, EventArgs e)
		{
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			activeWindow.RootContext.ClearSelection();
			foreach (IFaceEditMode editMode in PickFacesToEditTool.EditModes)
			{
				editMode.EndMode(activeWindow);
			}
			if (ActiveTool is PickFacesToEditTool || ActiveTool is PickEditBlendFacesTool)
			{
				selectCommand_Execute(null, new OblaLio.UICommands.UICommandEventArgs());
			}
		}

		/// <summary>
		/// Always enabled and never checked, so ending is offered even when no mode is running;
		/// EndMode is then still called on each mode.
		/// </summary>
		private void endSurfaceEditingCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			uICommand.Checked = false;
		}

		/// <summary>
		/// Each edit command pairs a new picking tool for the active window with the matching edit
		/// mode held by PickFacesToEditTool.
		/// </summary>
		private void showControlPointsCommand_Execute(object sender, EventArgs e)
		{
			ExecuteEditCommand((UICommand)sender, new PickControlPointFacesTool(ActiveWindow), PickFacesToEditTool.ControlPointEditMode);
		}

		private void showControlPointsCommand_Update(object sender, EventArgs e)
		{
			UpdateEditCommand<PickControlPointFacesTool>((UICommand)sender, PickFacesToEditTool.ControlPointEditMode);
		}

		/// <summary>
		/// All six control-point selection commands call one helper with a direction and a step: +1
		/// for the expand commands, -1 for the reduce commands and 0 for the loop commands.
		/// </summary>
		private static void controlPointSelectionExpandU_Execute(object sender, EventArgs e)
		{
			PickControlPointFacesTool.ExpandControlPointSelectionCommand(UorV.U, 1);
		}

		/// <summary>
		/// All six share one update routine, which sets the command's state from the command passed
		/// in.
		/// </summary>
		private static void controlPointSelectionExpandU_Update(object sender, EventArgs e)
		{
			PickControlPointFacesTool.UpdateControlPointSelectionCommand((UICommand)sender);
		}

		private static void controlPointSelectionExpandV_Execute(object sender, EventArgs e)
		{
			PickControlPointFacesTool.ExpandControlPointSelectionCommand(UorV.V, 1);
		}

		private static void controlPointSelectionExpandV_Update(object sender, EventArgs e)
		{
			PickControlPointFacesTool.UpdateControlPointSelectionCommand((UICommand)sender);
		}

		private static void controlPointSelectionReduceU_Execute(object sender, EventArgs e)
		{
			PickControlPointFacesTool.ExpandControlPointSelectionCommand(UorV.U, -1);
		}

		private static void controlPointSelectionReduceU_Update(object sender, EventArgs e)
		{
			PickControlPointFacesTool.UpdateControlPointSelectionCommand((UICommand)sender);
		}

		private static void controlPointSelectionReduceV_Execute(object sender, EventArgs e)
		{
			PickControlPointFacesTool.ExpandControlPointSelectionCommand(UorV.V, -1);
		}

		private static void controlPointSelectionReduceV_Update(object sender, EventArgs e)
		{
			PickControlPointFacesTool.UpdateControlPointSelectionCommand((UICommand)sender);
		}

		private static void controlPointSelectionULoop_Execute(object sender, EventArgs e)
		{
			PickControlPointFacesTool.ExpandControlPointSelectionCommand(UorV.U, 0);
		}

		private static void controlPointSelectionULoop_Update(object sender, EventArgs e)
		{
			PickControlPointFacesTool.UpdateControlPointSelectionCommand((UICommand)sender);
		}

		private static void controlPointSelectionVLoop_Execute(object sender, EventArgs e)
		{
			PickControlPointFacesTool.ExpandControlPointSelectionCommand(UorV.V, 0);
		}

		private static void controlPointSelectionVLoop_Update(object sender, EventArgs e)
		{
			PickControlPointFacesTool.UpdateControlPointSelectionCommand((UICommand)sender);
		}

		private void showUVCurvesCommand_Execute(object sender, EventArgs e)
		{
			ExecuteEditCommand((UICommand)sender, new PickUVCurveFacesTool(ActiveWindow), PickFacesToEditTool.UVCurveEditMode);
		}

		private void showUVCurvesCommand_Update(object sender, EventArgs e)
		{
			UpdateEditCommand<PickUVCurveFacesTool>((UICommand)sender, PickFacesToEditTool.UVCurveEditMode);
		}

		private void showSweepCurvesCommand_Execute(object sender, EventArgs e)
		{
			ExecuteEditCommand((UICommand)sender, new PickSweepCurveFacesTool(ActiveWindow), PickFacesToEditTool.SweepCurveEditMode);
		}

		/// <summary>
		/// Starts from the common edit-command state, then disables the command outright when the
		/// default modeler reports IsParasolid. UpdateEditCommand must run first, because this
		/// method overrides only Enabled and keeps Checked as UpdateEditCommand set it.
		/// </summary>
		private void showSweepCurvesCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			UpdateEditCommand<PickSweepCurveFacesTool>(uICommand, PickFacesToEditTool.SweepCurveEditMode);
			IInteractionWindow activeWindow = ActiveWindow;
			if (Modeler.DefaultModeler.IsParasolid)
			{
				uICommand.Enabled = false;
				return;
			}
			if (uICommand.Enabled && activeWindow != null)
			{
				bool editBlocked = false;
				foreach (IFaceEditMode editMode in PickFacesToEditTool.EditModes)
				{
					foreach (INominalFace face in editMode.SubjectFaces(activeWindow))
					{
						if (face.IsDeleted)
						{
							continue;
						}
					}
					if (editBlocked)
					{
						break;
					}
				}
				foreach (INominalFace selectedFace in activeWindow.RootContext.Selection.Filter<INominalFace>())
				{
					if (selectedFace.IsDeleted)
					{
						continue;
					}
				}
				if (editBlocked)
				{
					uICommand.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Flips a global display flag on FaceControlPoint. Selections in every interaction window
		/// are cleared first, then only the active window's scenes are redrawn.
		/// </summary>
		private void showOffFacePointsCommand_Execute(object sender, EventArgs e)
		{
			foreach (IInteractionWindow interactionWindow in InteractionWindows)
			{
				interactionWindow.RootContext.ClearSelection();
			}
			FaceControlPoint.HideOffFacePoints = !FaceControlPoint.HideOffFacePoints;
			if (ActiveWindow != null)
			{
				ActiveWindow.UpdateScenes();
			}
		}

		private void showOffFacePointsCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			// Checked means the off-face points are shown, which is the inverse of the hide flag.
			uICommand.Checked = !FaceControlPoint.HideOffFacePoints;
		}

		/// <summary>
		/// Follows the same pattern as the off-face points command, applied to the seam flag.
		/// </summary>
		private void showPeriodicSeamsCommand_Execute(object sender, EventArgs e)
		{
			foreach (IInteractionWindow interactionWindow in InteractionWindows)
			{
				interactionWindow.RootContext.ClearSelection();
			}
			FaceControlPoint.HideFaceSeams = !FaceControlPoint.HideFaceSeams;
			if (ActiveWindow != null)
			{
				ActiveWindow.UpdateScenes();
			}
		}

		private void showPeriodicSeamsCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = true;
			uICommand.Checked = !FaceControlPoint.HideFaceSeams;
		}

		/// <summary>
		/// Installs EditBlendTool only when the window is not already editing a blend and that tool
		/// is not active, so a repeated click while either holds does nothing. The label comes from
		/// the editBlendToolCommand field, not from the sender.
		/// </summary>
		private void editBlendToolCommand_Execute(object sender, EventArgs e)
		{
			if (ActiveWindow != null && !ActiveWindow.IsEditBlend() && !(ActiveTool is EditBlendTool))
			{
				SetToolCommand.Execute(ActiveWindow, new EditBlendTool(ActiveWindow), editBlendToolCommand.Text, SetToolOperation.DoModal);
			}
		}

		/// <summary>
		/// With no window, only Checked is cleared and Enabled keeps its last value. Otherwise the
		/// command is checked when the tool is active or the blend edit mode has faces.
		/// </summary>
		private void editBlendToolCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			if (ActiveWindow == null)
			{
				uICommand.Checked = false;
				return;
			}
			uICommand.Checked = (ActiveTool is EditBlendTool || PickFacesToEditTool.EditBlendEditMode.SubjectFaces(ActiveWindow).Count > 0);
			uICommand.Enabled = (!UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal));
		}

		private void editBlendCommand_Execute(object sender, EventArgs e)
		{
			ExecuteEditCommand((UICommand)sender, new PickEditBlendFacesTool(ActiveWindow), PickFacesToEditTool.EditBlendEditMode);
		}

		/// <summary>
		/// Without a window, only Checked is cleared; otherwise the common edit update applies.
		/// </summary>
		private void editBlendCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			if (ActiveWindow == null)
			{
				uICommand.Checked = false;
			}
			else
			{
				UpdateEditCommand<PickEditBlendFacesTool>((UICommand)sender, PickFacesToEditTool.EditBlendEditMode);
			}
		}

		private void removeEdgeTreatmentCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			// Selected edges and faces are collected into one Set, so duplicates are passed once.
			// The command uses the static InteractionWindow.ActiveWindow.
			IDesignContext activeContext = GetActiveContext<IDesignContext>();
			if (activeContext != null)
			{
				Set<IEvaluation> set = new Set<IEvaluation>();
				TreatmentsHelper.GetSelectedEdges(activeContext, set);
				TreatmentsHelper.GetSelectedFaces(activeContext, set);
				Session.Current.ExecuteCommand(new RemoveEdgeTreatmentsCommand(InteractionWindow.ActiveWindow, new CollectionConverter<IEvaluation, IEvaluation>(set)));
			}
		}

		/// <summary>
		/// Always enabled; if nothing suitable is selected, Execute passes an empty set.
		/// </summary>
		private void removeEdgeTreatmentCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = true;
		}

		/// <summary>
		/// Mirrors in body mode; face mode comes from ExecuteNewMirrorCommand.
		/// </summary>
		private void mirrorCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new MirrorTool(ActiveWindow, MirrorToolMode.MirrorBodyMode), uICommand.Text, SetToolOperation.DoModal);
		}

		/// <summary>
		/// Checked while any MirrorTool or RemoveMirrorTool is active, in any mode. Enabled passes
		/// both the Normal and SheetMetalFolded flags, unlike the other part checks in this class,
		/// which pass Normal alone.
		/// </summary>
		private void mirrorCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			MirrorTool mirrorTool = ActiveTool as MirrorTool;
			RemoveMirrorTool removeMirrorTool = ActiveTool as RemoveMirrorTool;
			uICommand.Checked = (mirrorTool != null || removeMirrorTool != null);
			uICommand.Enabled = (!UpdateInfo.IsGeometryEmpty && UpdateInfo.IsCommandEnabledForActivePart(UpdatePartType.Normal | UpdatePartType.SheetMetalFolded));
		}

		private void ExecuteNewMirrorCommand(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new MirrorTool(ActiveWindow, MirrorToolMode.MirrorFaceMode), uICommand.Text, SetToolOperation.DoModal);
		}

		/// <summary>
		/// Checked only for a MirrorTool in face mode, so a body-mode MirrorTool leaves this
		/// command unchecked.
		/// </summary>
		private void UpdateNewMirrorCommand(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			MirrorTool mirrorTool = ActiveTool as MirrorTool;
			uICommand.Checked = (mirrorTool != null && mirrorTool.Mode == MirrorToolMode.MirrorFaceMode);
			uICommand.Enabled = !UpdateInfo.IsGeometryEmpty;
		}

		/// <summary>
		/// Add and remove both use RemoveMirrorTool and differ only in the mode argument; each
		/// Update checks only its own mode.
		/// </summary>
		private void removeMirrorCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new RemoveMirrorTool(ActiveWindow, MirrorAddRemoveMode.MirrorRemoveMode), uICommand.Text, SetToolOperation.DoModal);
		}

		private void removeMirrorCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			RemoveMirrorTool removeMirrorTool = ActiveTool as RemoveMirrorTool;
			uICommand.Checked = (removeMirrorTool != null && removeMirrorTool.Mode == MirrorAddRemoveMode.MirrorRemoveMode);
			uICommand.Enabled = !UpdateInfo.IsGeometryEmpty;
		}

		private void addMirrorCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new RemoveMirrorTool(ActiveWindow, MirrorAddRemoveMode.MirrorAddMode), uICommand.Text, SetToolOperation.DoModal);
		}

		private void addMirrorCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			RemoveMirrorTool removeMirrorTool = ActiveTool as RemoveMirrorTool;
			uICommand.Checked = (removeMirrorTool != null && removeMirrorTool.Mode == MirrorAddRemoveMode.MirrorAddMode);
			uICommand.Enabled = !UpdateInfo.IsGeometryEmpty;
		}

		/// <summary>
		/// Toggles maintain-mirror by replacing ModificationOptions with the value GetToggledMirror
		/// returns. It requires an active window.
		/// </summary>
		private void maintainMirrorCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			ActiveWindow.RootContext.ModificationOptions = ActiveWindow.RootContext.ModificationOptions.GetToggledMirror();
		}

		/// <summary>
		/// Checked mirrors the window's MaintainMirrorRelationships and is false with no window.
		/// The command is hidden while MirrorTool is active.
		/// </summary>
		private void maintainMirrorCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			bool maintainMirror = false;
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow != null)
			{
				maintainMirror = activeWindow.RootContext.ModificationOptions.MaintainMirrorRelationships;
			}
			uICommand.Checked = ((activeWindow != null) ? maintainMirror : false);
			if (ActiveTool is MirrorTool)
			{
				uICommand.Visible = false;
			}
			else
			{
				uICommand.Visible = true;
			}
			uICommand.Enabled = !UpdateInfo.IsGeometryEmpty;
			// Tag stores the Checked value for which the image was last chosen, so the image is
			// swapped only on the first update or when the state changes. For example, if Tag is
			// true and Checked is false, the image becomes DisableMirror and Tag becomes false.
			if (uICommand.Tag == null || (bool)uICommand.Tag != uICommand.Checked)
			{
				// The using block disposes the previous image when it ends, after the new one has
				// been assigned.
				using (uICommand.Image)
				{
					uICommand.Image = ((activeWindow == null) ? ImageResources.DisableMirror2 : (maintainMirror ? ImageResources.DisableMirror2 : ImageResources.DisableMirror));
					uICommand.Tag = uICommand.Checked;
				}
			}
		}

		/// <summary>
		/// Follows the same toggle pattern for offset relationships and also requires an active
		/// window.
		/// </summary>
		public void ExecuteMaintainThin(object sender, EventArgs e)
		{
			ActiveWindow.RootContext.ModificationOptions = ActiveWindow.RootContext.ModificationOptions.GetToggledOffset();
		}

		private void UpdateMaintainThin(object sender, EventArgs e)
		{
			UICommand uICommand = sender as UICommand;
			bool maintainOffset = false;
			IInteractionWindow activeWindow = ActiveWindow;
			if (activeWindow != null)
			{
				maintainOffset = activeWindow.RootContext.ModificationOptions.MaintainOffsetRelationships;
			}
			// Unlike the mirror update, this disables the command when there is no window.
			uICommand.Enabled = (activeWindow != null && !UpdateInfo.IsGeometryEmpty);
			uICommand.Checked = ((activeWindow != null) ? maintainOffset : false);
		}

		/// <summary>
		/// Each pattern command installs its tool modally, using the command text as the label. Its
		/// Update method checks the command while that tool type is active and enables it whenever
		/// there is geometry.
		/// </summary>
		private void linearPatternToolCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new LinearPatternTool(ActiveWindow), uICommand.Text, SetToolOperation.DoModal);
		}

		private void linearPatternToolCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = !UpdateInfo.IsGeometryEmpty;
			uICommand.Checked = (ActiveTool is LinearPatternTool);
		}

		private void circularPatternToolCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new CircularPatternTool(ActiveWindow), uICommand.Text, SetToolOperation.DoModal);
		}

		private void circularPatternToolCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = !UpdateInfo.IsGeometryEmpty;
			uICommand.Checked = (ActiveTool is CircularPatternTool);
		}

		private void fillPatternToolCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			SetToolCommand.Execute(ActiveWindow, new FillPatternTool(ActiveWindow), uICommand.Text, SetToolOperation.DoModal);
		}

		private void fillPatternToolCommand_Update(object sender, EventArgs e)
		{
			UICommand uICommand = (UICommand)sender;
			uICommand.Enabled = !UpdateInfo.IsGeometryEmpty;
			uICommand.Checked = (ActiveTool is FillPatternTool);
		}

		/// <summary>
		/// Created with CommandName EditBlendTool; editBlendToolCommand_Execute reads its Text as
		/// the tool label.
		/// </summary>
		internal OblaLio.UICommands.UICommand editBlendToolCommand = new UICommand { CommandName = "EditBlendTool" };
	}
}
