/*
 * Binds the pull tool's UI commands to their handlers and implements the handlers for the
 * edit-offset combo box and for the blend options. InitializeUICommands binds or unbinds every
 * command name in one pass. The edit-offset combo gets its items and listeners when its component
 * is added, and a commit or an Enter key parses the box text and passes it to the current
 * track-transform handle through OnEdited. The blend handlers toggle flags on the shared Options
 * object and forward them to activePuller, either through LoftPuller.ChangeOptions or by copying
 * them onto a BlendPuller's LoftSet. The update handlers derive each command's Enabled and Checked
 * state from the puller's section count and from the other blend flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Numeric;
using OblaLio.UICommands;
using ComboBoxEx = DevComponents.DotNetBar.Controls.ComboBoxEx;
using ComboBoxItem = DevComponents.DotNetBar.ComboBoxItem;
using Control = System.Windows.Forms.Control;

namespace OblaLio.UserInterface;

internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, OblaLio.IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
{
	/// <summary>
	/// Passes each command name, with its execute and update handlers, to
	/// UICommandHelper.SetCommandHandlers, forwarding enable unchanged on every call. A null
	/// argument leaves that side of the command without a handler. Rotate360, BlendFull, Full and
	/// ToolGuideFull all share ExecuteFull, so invoking any of them runs the same code.
	/// </summary>
	private void InitializeUICommands(bool enable)
	{
		UICommandHelper.SetCommandHandlers("Rotate360", ExecuteFull, null, enable);
		UICommandHelper.SetCommandHandlers("RevolveHelix", SetupHelixRevolve, UpdateSetupHelixRevolve, enable);
		UICommandHelper.SetCommandHandlers("SweepFull", ExecuteSweepFull, null, enable);
		UICommandHelper.SetCommandHandlers("BlendFull", ExecuteFull, null, enable);
		UICommandHelper.SetCommandHandlers("PullAdd", ExecutePullAdd, UpdatePullAdd, enable);
		UICommandHelper.SetCommandHandlers("PullCut", ExecutePullCut, UpdatePullCut, enable);
		UICommandHelper.SetCommandHandlers("PullIndependent", ExecutePullIndependent, UpdatePullIndependent, enable);
		UICommandHelper.SetCommandHandlers("PullNewSurfaceBody", ExecutePullNewSurfaceBody, UpdatePullNewSurfaceBody, enable);
		UICommandHelper.SetCommandHandlers("PullSymmetric", ExecutePullSymmetric, UpdatePullSymmetric, enable);
		UICommandHelper.SetCommandHandlers("Full", ExecuteFull, UpdateFull, enable);
		UICommandHelper.SetCommandHandlers("ToolGuideFull", ExecuteFull, UpdateFull, enable);
		UICommandHelper.SetCommandHandlers("PullFilletEdge", ExecutePullFilletEdge, UpdatePullFilletEdge, enable);
		UICommandHelper.SetCommandHandlers("PullChamferEdge", ExecutePullChamferEdge, UpdatePullChamferEdge, enable);
		UICommandHelper.SetCommandHandlers("ExtrudeEdge", ExecuteExtrudeEdge, UpdateExtrudeEdge, enable);
		UICommandHelper.SetCommandHandlers("NaturalExtend", ExecuteNaturalExtend, UpdateNaturalExtend, enable);
		UICommandHelper.SetCommandHandlers("PullCopyEdge", ExecutePullCopyEdge, UpdatePullCopyEdge, enable);
		UICommandHelper.SetCommandHandlers("PullPivotEdge", ExecutePullPivotEdge, UpdatePullPivotEdge, enable);
		UICommandHelper.SetCommandHandlers("PullBlend", ExecutePullBlend, UpdatePullBlend, enable);
		UICommandHelper.SetCommandHandlers("PullExtrude", ExecutePullExtrude, UpdatePullExtrude, enable);
		UICommandHelper.SetCommandHandlers("PullRevolve", ExecutePullRevolve, UpdatePullRevolve, enable);
		UICommandHelper.SetCommandHandlers("PullSweep", ExecutePullSweep, UpdatePullSweep, enable);
		UICommandHelper.SetCommandHandlers("PullDraft", ExecutePullDraft, UpdatePullDraft, enable);
		UICommandHelper.SetCommandHandlers("PullScale", ExecutePullScale, UpdatePullScale, enable);
		// EditOffset has no execute handler. Its combo box is set up instead by
		// editOffsetCommand_ComponentAdded, which is passed as an extra argument.
		UICommandHelper.SetCommandHandlers("EditOffset", null, UpdateEditOffset, editOffsetCommand_ComponentAdded, enable);
		UICommandHelper.SetCommandHandlers("ChamferDistanceAngle", ExecuteChamferDistanceAngle, UpdateChamferDistanceAngle, enable);
		UICommandHelper.SetCommandHandlers("ChamferDistanceDistance", ExecuteChamferDistanceDistance, UpdateChamferDistanceDistance, enable);
		UICommandHelper.SetCommandHandlers("ReverseChamferStop", ExecuteReverseChamferStop, UpdateReverseChamferStop, enable);
		UICommandHelper.SetCommandHandlers("BlendFaces", ExecuteBlendFaces, UpdateBlendFaces, enable);
		UICommandHelper.SetCommandHandlers("DraftNoSplit", ExecuteDraftNoSplit, UpdateDraftNoSplit, enable);
		UICommandHelper.SetCommandHandlers("DraftDefaultSide", ExecuteDraftDefaultSide, UpdateDraftDefaultSide, enable);
		UICommandHelper.SetCommandHandlers("DraftOtherSide", ExecuteDraftOtherSide, UpdateDraftOtherSide, enable);
		UICommandHelper.SetCommandHandlers("DraftBothSides", ExecuteDraftBothSides, UpdateDraftBothSides, enable);
		UICommandHelper.SetCommandHandlers("PeriodicBlend", ExecutePeriodicBlend, UpdatePeriodicBlend, enable);
		UICommandHelper.SetCommandHandlers("RotationalBlend", ExecuteRotationalBlend, UpdateRotationalBlend, enable);
		UICommandHelper.SetCommandHandlers("BlendCreateRuledSurfaces", ExecuteBlendCreateRuledSurfaces, UpdateBlendCreateRuledSurfaces, enable);
		UICommandHelper.SetCommandHandlers("BlendCreateSweptBlend", ExecuteBlendCreateGlobalGuideBlend, UpdateBlendCreateGlobalGuideBlend, enable);
		UICommandHelper.SetCommandHandlers("BlendClockIt", ExecuteBlendClockIt, UpdateBlendClockIt, enable);
		UICommandHelper.SetCommandHandlers("PullToolShowBlendTakeoffVectors", ExecutePullToolShowBlendTakeoffVectors, UpdatePullToolShowBlendTakeoffVectors, enable);
		UICommandHelper.SetCommandHandlers("ReverseRoundOrder", ReverseRoundOrder_Execute, ReverseRoundOrder_Update, enable);
		UICommandHelper.SetCommandHandlers("KeepLayoutSurface", ExecuteKeepLayoutSurface, UpdateKeepLayoutSurface, enable);
		UICommandHelper.SetCommandHandlers("SweepScale", ExecuteSweepScale, UpdateSweepScale, enable);
		UICommandHelper.SetCommandHandlers("SweepNormal", ExecuteSweepNormal, UpdateSweepNormal, enable);
		UICommandHelper.SetCommandHandlers("PullToolMaintainOffset", ExecuteMaintainThin, UpdateMaintainThin, enable);
		UICommandHelper.SetCommandHandlers("PullToolThickenSurfaces", ExecuteThickenSurfaces, UpdateThickenSurfaces, enable);
		UICommandHelper.SetCommandHandlers("PullToolHelixHandedness", ExecuteHelixHandedness, UpdateHelixHandedness, enable);
		// The rotational rib command is bound or unbound only while
		// ApplicationHelper.Instance.IsDisco is false, whether enable is true or false.
		if (!ApplicationHelper.Instance.IsDisco)
		{
			UICommandHelper.SetCommandHandlers("PullToolRotationalRib", ExecuteRotationalRib, UpdateRotationalRib, enable);
		}
		UICommandHelper.SetCommandHandlers("PullScaleResizeHoles", ExecutePullScaleResizeHoles, UpdatePullScaleResizeHoles, enable);
		UICommandHelper.SetCommandHandlers("PullScalePreserveHoles", ExecutePullScalePreserveHoles, UpdatePullScalePreserveHoles, enable);
		UICommandHelper.SetCommandHandlers("EditAsVariableRadiusFillet", SetupEditAsVariable, UpdateEditAsVariable, enable);
		UICommandHelper.SetCommandHandlers("ToggleSmoothVariableFillet", ExecuteToggleSmoothVariableFillet, UpdateToggleSmoothVariableFillet, enable);
		UICommandHelper.SetCommandHandlers("SetPullDirectionMode", ExecutePullDirectionMode, UpdatePullDirectionMode, enable);
		UICommandHelper.SetCommandHandlers("SetPullRotateMode", ExecutePullRotateMode, UpdatePullRotateMode, enable);
		UICommandHelper.SetCommandHandlers("SmtPullExtendWall", SmtPullExtendWall_Execute, SmtPullExtendWall_Update, enable);
		UICommandHelper.SetCommandHandlers("SmtPullStraightJoggle", SmtPullStraightJoggle_Execute, SmtPullStraightJoggle_Update, enable);
		UICommandHelper.SetCommandHandlers("SmtPullCurvedJoggle", SmtPullCurvedJoggle_Execute, SmtPullCurvedJoggle_Update, enable);
		// When enable is false, this block runs whatever LegacyHelper.NewSheetMetal says, so every
		// junction and bend relief command always gets the call with false. When enable is true,
		// these commands are bound only if NewSheetMetal is false.
		if (!LegacyHelper.NewSheetMetal || !enable)
		{
			UICommandHelper.SetCommandHandlers("SheetMetalJunctionNoOverlap", ExecuteSheetMetalNoOverlap, UpdateSheetMetalNoOverlap, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalJunctionPartialOverlap", ExecuteSheetMetalPartialOverlap, UpdateSheetMetalPartialOverlap, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalJunctionFullOverlap", ExecuteSheetMetalFullOverlap, UpdateSheetMetalFullOverlap, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalJunctionBend", ExecuteSheetMetalBend, UpdateSheetMetalBend, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalJunctionFlange", ExecuteSheetMetalFlange, UpdateSheetMetalFlange, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalReverseJunction", ExecuteSheetMetalReverseJunction, UpdateSheetMetalReverseJunction, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalJunctionHardEdge", ExecuteSheetMetalJunctionHardEdge, UpdateSheetMetalJunctionHardEdge, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalRemoveJunction", ExecuteSheetMetalRemoveJunction, UpdateSheetMetalRemoveJunction, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalBendReliefSquaredNotch", ExecuteSheetMetalBendReliefSquaredNotch, UpdateSheetMetalBendReliefSquaredNotch, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalBendReliefRoundedNotch", ExecuteSheetMetalBendReliefRoundedNotch, UpdateSheetMetalBendReliefRoundedNotch, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalBendReliefRip", ExecuteSheetMetalBendReliefRip, UpdateSheetMetalBendReliefRip, enable);
			UICommandHelper.SetCommandHandlers("SheetMetalBendReliefCorner", ExecuteSheetMetalBendReliefCorner, UpdateSheetMetalBendReliefCorner, enable);
		}
		UICommandHelper.SetCommandHandlers("SheetMetalPullSheetAuto", ExecuteSheetMetalPullSheetAuto, UpdateSheetMetalPullSheetAuto, enable);
		UICommandHelper.SetCommandHandlers("SheetMetalPullSheetInside", ExecuteSheetMetalPullSheetInside, UpdateSheetMetalPullSheetInside, enable);
		UICommandHelper.SetCommandHandlers("SheetMetalPullSheetOutside", ExecuteSheetMetalPullSheetOutside, UpdateSheetMetalPullSheetOutside, enable);
		UICommandHelper.SetCommandHandlers("SheetMetalPullSheetOffset", ExecuteSheetMetalPullSheetOffset, UpdateSheetMetalPullSheetOffset, enable);
		UICommandHelper.SetCommandHandlers("SmtPullSheetDimensionAuto", SmtPullSheetDimensionAuto_Execute, SmtPullSheetDimensionAuto_Update, enable);
		UICommandHelper.SetCommandHandlers("SmtPullSheetDimensionInside", SmtPullSheetDimensionInside_Execute, SmtPullSheetDimensionInside_Update, enable);
		UICommandHelper.SetCommandHandlers("SmtPullSheetDimensionOutside", SmtPullSheetDimensionOutside_Execute, SmtPullSheetDimensionOutside_Update, enable);
		UICommandHelper.SetCommandHandlers("SmtCreateHemInside", SmtCreateHemInside_Execute, SmtCreateHemInside_Update, enable);
		UICommandHelper.SetCommandHandlers("SmtCreateHemOutside", SmtCreateHemOutside_Execute, SmtCreateHemOutside_Update, enable);
		UICommandHelper.SetCommandHandlers("PullToolAnchor", ExecuteAnchor, null, enable);
		UICommandHelper.SetCommandHandlers("PullToolSnapAssociatedVertices", pullToolSnapAssociatedVertices_Execute, pullToolSnapAssociatedVertices_Update, enable);
		UICommandHelper.SetCommandHandlers("PullToolSubDExtrude", PullToolSubDExtrude_Execute, PullToolSubDExtrude_Update, enable);
		UICommandHelper.SetCommandHandlers("PullToolSubDProportional", PullToolSubDProportional_Execute, PullToolSubDProportional_Update, enable);
	}

	/// <summary>
	/// Runs only while the tool is active, and only for a ComboBoxItem whose list is still empty. A
	/// second call for a combo that is already filled therefore adds no duplicate items or
	/// handlers.
	/// </summary>
	private void editOffsetCommand_ComponentAdded(object sender, UICommandEventArgs e)
	{
		if (!base.IsActive)
		{
			return;
		}
		if (e.Component is ComboBoxItem comboBoxItem && comboBoxItem.Items.Count == 0)
		{
			// Fills the list from editOffsetValues, which holds the values accepted so far. The
			// Disposed handler removes both listeners again, so a disposed combo box no longer
			// calls into this tool.
			comboBoxItem.Items.AddRange(editOffsetValues.ToArray());
			ComboBoxEx comboBoxEx = comboBoxItem.ComboBoxEx;
			((ComboBox)comboBoxEx).SelectionChangeCommitted += editOffsetComboBoxEx_SelectionChangeCommitted;
			((Control)comboBoxEx).KeyPress += new KeyPressEventHandler(editOffsetComboBoxEx_KeyPress);
			((System.ComponentModel.Component)comboBoxEx).Disposed += delegate
			{
				((ComboBox)comboBoxEx).SelectionChangeCommitted -= editOffsetComboBoxEx_SelectionChangeCommitted;
				((Control)comboBoxEx).KeyPress -= new KeyPressEventHandler(editOffsetComboBoxEx_KeyPress);
			};
		}
	}

	/// <summary>
	/// Treats Enter ('\r') as a commit, so a typed value is applied the same way as a picked item.
	/// For example, typing 10 and pressing Enter reaches the commit handler with no selected item,
	/// so the typed text "10" is the text that gets parsed.
	/// </summary>
	private void editOffsetComboBoxEx_KeyPress(object sender, KeyPressEventArgs e)
	{
		if (base.IsActive && e.KeyChar == '\r')
		{
			editOffsetComboBoxEx_SelectionChangeCommitted(sender, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Finds the asymmetric chamfer mini toolbar of the handle being edited. It falls back to
	/// FocusedHandle only when there is no interaction handler at all; an interaction handler that
	/// is not a TrackTransformHandle yields null. A setback edge handle is redirected to its
	/// BigBrother. The method returns null when no fillet handle is found or when its mini toolbar
	/// is of another type.
	/// </summary>
	private PullAsymChamferMiniToolbar GetAysmChamferMiniToolbar()
	{
		TrackTransformHandle handle = base.InteractionHandler as TrackTransformHandle;
		if (base.InteractionHandler == null)
		{
			handle = FocusedHandle as TrackTransformHandle;
		}
		if (handle == null)
		{
			return null;
		}
		PullFilletHandle filletHandle = handle as PullFilletHandle;
		if (filletHandle == null && handle is PullChamferSetbackEdgeHandle)
		{
			filletHandle = ((PullChamferSetbackEdgeHandle)handle).BigBrother;
		}
		if (filletHandle == null)
		{
			return null;
		}
		return filletHandle.MiniToolbar as PullAsymChamferMiniToolbar;
	}

	/// <summary>
	/// Applies the committed combo text to the TrackTransformHandle currently in interaction. It
	/// does nothing when the tool is inactive or when no such handle exists.
	/// </summary>
	private void editOffsetComboBoxEx_SelectionChangeCommitted(object sender, EventArgs e)
	{
		if (!base.IsActive)
		{
			return;
		}
		ComboBoxEx comboBoxEx = sender as ComboBoxEx;
		TrackTransformHandle handle = base.InteractionHandler as TrackTransformHandle;
		if (handle == null)
		{
			return;
		}
		// Any exception raised while reading or applying the value is caught and discarded. In
		// that case the text is also not added to editOffsetValues.
		try
		{
			string text;
			// When an item is picked, its display text replaces the box text. If the two already
			// match, the method returns before applying anything, so committing the same item
			// again does not edit the handle again.
			if (((ComboBox)comboBoxEx).SelectedItem != null)
			{
				text = ((ListControl)comboBoxEx).GetItemText(((ComboBox)comboBoxEx).SelectedItem);
				if (((Control)comboBoxEx).Text == text)
				{
					return;
				}
				((Control)comboBoxEx).Text = text;
			}
			else
			{
				text = ((Control)comboBoxEx).Text;
			}
			((ComboBox)comboBoxEx).Items.Clear();
			// Two-slot buffer that PullAsymChamferMiniToolbar.GetValues fills. It is passed to
			// OnEdited only when hasTangentLength comes back true.
			double[] values = new double[2];
			bool succeeded = true;
			bool hasTangentLength = false;
			PullFilletHandle filletHandle = handle as PullFilletHandle;
			// A setback edge handle is edited through its BigBrother fillet handle, while the
			// handle variable still refers to the setback handle itself.
			PullChamferSetbackEdgeHandle setbackHandle = handle as PullChamferSetbackEdgeHandle;
			if (setbackHandle != null)
			{
				filletHandle = setbackHandle.BigBrother;
			}
			if (filletHandle != null)
			{
				// SenderName is cleared on every commit and set only when the combo's name
				// contains "Setback". The fillet handle can therefore tell which box sent the
				// value.
				filletHandle.SenderName = null;
				string name = ((Control)comboBoxEx).Name;
				if (!string.IsNullOrEmpty(name) && name.Contains("Setback"))
				{
					filletHandle.SenderName = name;
				}
				if (filletHandle.MiniToolbar is PullAsymChamferMiniToolbar pullAsymChamferMiniToolbar)
				{
					bool refresh = false;
					succeeded = pullAsymChamferMiniToolbar.GetValues(((Control)comboBoxEx).Name, ((IHasRootContext)base.Window).RootContext, values, filletHandle.HandleFace, out hasTangentLength, out refresh);
					// When GetValues asks for a refresh, later parsed values go to the setback
					// handle's TwinBrother. If there is no setback twin, the edit is abandoned by
					// setting succeeded to false.
					if (succeeded && refresh)
					{
						if (setbackHandle != null && setbackHandle.TwinBrother != null)
						{
							handle = setbackHandle.TwinBrother;
						}
						else
						{
							succeeded = false;
						}
					}
				}
			}
			if (succeeded)
			{
				// A tangent-length entry passes both values from GetValues straight to the fillet
				// handle. Otherwise the raw text is parsed by the handle's DimensionType in the
				// current context's units and sent as a one-element array.
				if (hasTangentLength)
				{
					filletHandle.OnEdited(values);
				}
				else
				{
					succeeded = handle.DimensionType.TryParse(text, ((IHasUnits)CurrentContext).Units, out var value);
					if (succeeded)
					{
						handle.OnEdited(new double[1] { value });
					}
				}
			}
			// Text is remembered only if it was applied successfully, is non-empty and is not
			// already in the list. The offered values therefore grow without duplicates.
			if (succeeded && !editOffsetValues.Contains(text) && !string.IsNullOrEmpty(text))
			{
				editOffsetValues.Add(text);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Toggles Options.RotationalBlend and pushes the change to the active puller. Loft pullers and
	/// all other pullers take different paths.
	/// </summary>
	public void ExecuteRotationalBlend(object sender, UICommandEventArgs eventArgs)
	{
		if (!base.IsActive)
		{
			return;
		}
		Options.RotationalBlend = !Options.RotationalBlend;
		if (activePuller is LoftPuller loftPuller)
		{
			// For a loft puller, turning rotational blending on also forces global guide blending
			// on and turns ruled surfaces and clocking off. The loft puller then reads the options
			// through ChangeOptions, and the method returns without rebuilding handles.
			if (Options.RotationalBlend)
			{
				Options.CreateGlobalGuideBlend = true;
				Options.CreateRuledSurfaceBlend = false;
				Options.ClockIt = false;
			}
			loftPuller.ChangeOptions();
			return;
		}
		// Any other puller gets its handles rebuilt. A blend puller's loft set then ignores
		// rotational guides exactly when RotationalBlend is off.
		forceHandleRebuild = true;
		ResetHandles();
		if (activePuller is BlendPuller blendPuller && blendPuller.LoftSet != null)
		{
			blendPuller.LoftSet.IgnoreRotationalGuides = !Options.RotationalBlend;
		}
	}

	/// <summary>
	/// Enables the command only for a loft or blend puller with more than one section. Checked
	/// mirrors Options.RotationalBlend.
	/// </summary>
	private void UpdateRotationalBlend(object sender, EventArgs e)
	{
		if (!base.IsActive)
		{
			return;
		}
		UICommand command = sender as UICommand;
		if (activePuller is LoftPuller loftPuller)
		{
			// For a loft puller, one section or none disables the command and also clears
			// RotationalBlend. For example, with SectionCount 1 the command shows disabled and
			// unchecked, even if the option had been on.
			if (loftPuller.SectionCount > 1)
			{
				command.Enabled = true;
			}
			else
			{
				command.Enabled = false;
				Options.RotationalBlend = false;
			}
		}
		else if (activePuller is BlendPuller blendPuller)
		{
			command.Enabled = blendPuller.SectionCount > 1;
		}
		else
		{
			command.Enabled = false;
		}
		command.Checked = Options.RotationalBlend;
	}

	/// <summary>
	/// Toggles Options.ClockIt. A loft puller receives it through ChangeOptions. A blend puller
	/// with a loft set gets it copied onto that set, and the scenes are then redrawn.
	/// </summary>
	public void ExecuteBlendClockIt(object sender, UICommandEventArgs eventArgs)
	{
		if (!base.IsActive)
		{
			return;
		}
		Options.ClockIt = !Options.ClockIt;
		if (activePuller is LoftPuller loftPuller)
		{
			loftPuller.ChangeOptions();
		}
		if (activePuller is BlendPuller blendPuller && blendPuller.LoftSet != null)
		{
			blendPuller.LoftSet.ClockIt = Options.ClockIt;
			((IHostWindow)base.Window).UpdateScenes();
		}
	}

	/// <summary>
	/// For a loft puller, clocking is available only when rotational blending is off, global guide
	/// blending is on and there is more than one section. For a blend puller, it is available only
	/// when the loft set exists and has more than one section. Checked mirrors Options.ClockIt.
	/// </summary>
	private void UpdateBlendClockIt(object sender, EventArgs e)
	{
		if (!base.IsActive)
		{
			return;
		}
		UICommand command = sender as UICommand;
		if (activePuller is LoftPuller loftPuller)
		{
			if (!Options.RotationalBlend && Options.CreateGlobalGuideBlend)
			{
				command.Enabled = loftPuller.SectionCount > 1;
			}
			else
			{
				command.Enabled = false;
			}
		}
		else if (activePuller is BlendPuller blendPuller)
		{
			command.Enabled = blendPuller.LoftSet != null && blendPuller.LoftSet.Sections.Count > 1;
		}
		else
		{
			command.Enabled = false;
		}
		command.Checked = Options.ClockIt;
	}

	/// <summary>
	/// Toggles Options.CreateGlobalGuideBlend and forwards it the same way ExecuteBlendClockIt
	/// forwards ClockIt. The blend path is followed by a scene redraw.
	/// </summary>
	public void ExecuteBlendCreateGlobalGuideBlend(object sender, UICommandEventArgs eventArgs)
	{
		if (!base.IsActive)
		{
			return;
		}
		Options.CreateGlobalGuideBlend = !Options.CreateGlobalGuideBlend;
		if (activePuller is LoftPuller loftPuller)
		{
			loftPuller.ChangeOptions();
		}
		if (activePuller is BlendPuller blendPuller && blendPuller.LoftSet != null)
		{
			blendPuller.LoftSet.CreateGlobalGuideBlend = Options.CreateGlobalGuideBlend;
			((IHostWindow)base.Window).UpdateScenes();
		}
	}

	private void UpdateBlendCreateGlobalGuideBlend(object sender, EventArgs e)
	{
		if (!base.IsActive)
		{
			return;
		}
		UICommand command = sender as UICommand;
		if (activePuller is LoftPuller loftPuller)
		{
			// For a loft puller, the command is available only while rotational blending is off.
			// This matches ExecuteRotationalBlend, which forces global guide blending on.
			if (!Options.RotationalBlend)
			{
				command.Enabled = loftPuller.SectionCount > 1;
			}
			else
			{
				command.Enabled = false;
			}
		}
		else if (activePuller is BlendPuller blendPuller)
		{
			command.Enabled = blendPuller.LoftSet != null && blendPuller.LoftSet.Sections.Count > 1;
		}
		else
		{
			command.Enabled = false;
		}
		command.Checked = !Options.CreateGlobalGuideBlend;
	}
}
