/*
 * Runs the interactive split and intersect tools. It keeps one set of target evaluations and one
 * of tool evaluations, and it passes each click to an abstract subclass step chosen by the
 * abstract State. It redraws preselection highlighting whenever targets, the forced state or the
 * hint change. Enabling the handler subscribes window, session and key events, registers command
 * handlers and pushes this object as a selection post-filter; disabling reverses each step and
 * clears the tracked overlays. Commands run through ExecuteCommand or ExecuteCommandInStages,
 * which record GetState snapshots before and after, so undo restores targets, tools, forced state
 * and hint together.
 */
using OblaLio.Api.V19;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	internal abstract class SplitIntersectBaseHandler : AbstractClickInteractionHandler, IUndoableState<SplitIntersectBaseHandler.HandlerUndoState>, ISelectionPostFilter, ICustomRender, IKeyboardHandler, IHasDefiningEvaluations, IHasCurrentContext
	{
		/// <summary>
		/// Snapshot used for UI undo. Each collection setter copies its input into a new List or
		/// Dictionary, so later edits to the handler's live sets do not change a saved snapshot.
		/// Getters return that stored copy as it is.
		/// </summary>
		public class HandlerUndoState : IUIState
		{
			#region Properties

			internal ICollection<IEvaluation> Targets
			{
				get
				{
					return targets;
				}
				set
				{
					targets = new List<IEvaluation>(value);
				}
			}

			internal ICollection<IEvaluation> Tools
			{
				get
				{
					return tools;
				}
				set
				{
					tools = new List<IEvaluation>(value);
				}
			}

			internal IDictionary<INominalBody, Point3D> TargetPickPoints
			{
				get
				{
					return targetPickPoints;
				}
				set
				{
					targetPickPoints = new Dictionary<INominalBody, Point3D>(value);
				}
			}

			internal ForcedToolState ForcedToolState
			{
				get
				{
					return forcedToolState;
				}
				set
				{
					forcedToolState = value;
				}
			}

			internal ToolState ToolStateHint
			{
				get
				{
					return toolStateHint;
				}
				set
				{
					toolStateHint = value;
				}
			}

			#endregion

			#region IUIState

			public string Name
			{
				get
				{
					return "SplitIntersectBaseHandler";
				}
			}

			#endregion

			#region Member Variables
			ICollection<IEvaluation> targets;

			ICollection<IEvaluation> tools;

			IDictionary<INominalBody, Point3D> targetPickPoints;

			ForcedToolState forcedToolState;

			ToolState toolStateHint;
			#endregion
		}

		/// <summary>
		/// Subscribed in the IsEnabled setter with a new delegate each time. Removal still works
		/// because delegates are equal when their target and method match.
		/// </summary>
		protected abstract void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e);

		/// <summary>
		/// Called from the base constructor, so an override runs before the derived constructor
		/// body and must not depend on derived fields.
		/// </summary>
		protected virtual SplitIntersectContextFactory CreateSplitIntersectContextFactory()
		{
			return new SplitIntersectContextFactory(this);
		}

		readonly SplitIntersectContextFactory contextFactory;

		/// <summary>
		/// The two tool options persist under the names of their commands (IntersectMakeCurves,
		/// IntersectMergeBodies), both off at first: faces are made and slices stay apart.
		/// </summary>
		protected SplitIntersectBaseHandler(IInteractionWindow window)
			: base(window)
		{
			contextFactory = CreateSplitIntersectContextFactory();
			makeCurves = new PersistentToolOption<bool>("IntersectMakeCurves", false);
			mergeBodies = new PersistentToolOption<bool>("IntersectMergeBodies", false);
			overlayAppearanceTracker = new OverlayAppearanceTracker();
		}

		protected internal virtual IContextFactory CurrentContextFactory
		{
			get { return contextFactory; }
		}

		/// <summary>
		/// Resolved through CurrentContextFactory on every read. Subclasses change the context by
		/// overriding that factory property, since this property is sealed.
		/// </summary>
		public sealed override IInteractionContext CurrentContext
		{
			get { return CurrentContextFactory.GetCurrentContext(Window); }
		}

		public bool TryConvertToPreferredContext(IEvaluation windowObj,
			out IEvaluation contextObj, out IInteractionContext context)
		{
			return CurrentContextFactory.TryConvertToPreferredContext(Window, windowObj,
				out contextObj, out context);
		}

		#region Properties

		/// <summary>
		/// The set may still hold deleted evaluations; the public views below filter them out when
		/// read.
		/// </summary>
		Set<IEvaluation> targets;

		public ICollection<IEvaluation> Targets
		{
			get
			{
				// Remove deleted evals from the set
				return Collections.CollectionHelper.AsReadOnly(new Set<IEvaluation>(Walk.Filter(targets, eval => !eval.IsDeleted)));
			}
		}

		/// <summary>
		/// Returns a filtered collection of IEvaluations in targets that are both sheet bodies / solid bodies
		/// </summary>
		public ICollection<INominalBody> TargetBodies
		{
			get
			{
				// Narrows to bodies by type first, then drops deleted ones. Meshes in targets are
				// left out here.
				return Collections.CollectionHelper.AsReadOnly(new Set<INominalBody>(Walk.Filter<INominalBody>(Walk.Filter<INominalBody>(targets), eval => !eval.IsDeleted)));
			}
		}

		/// <summary>
		/// Returns a filtered collection of IEvaluations in targets that are meshes
		/// </summary>
		public ICollection<IMesh> TargetMeshes
		{
			get
			{
				return Collections.CollectionHelper.AsReadOnly(new Set<IMesh>(Walk.Filter<IMesh>(Walk.Filter<IMesh>(targets), eval => !eval.IsDeleted)));
			}
		}

		IDatum shiftedDatum;
		/// <summary>
		/// Datum whose outline is drawn by this handler.
		/// </summary>
		public IDatum ShiftedDatum
		{
			get { return shiftedDatum; }
			set { shiftedDatum = value; }
		}

		Set<IEvaluation> tools;

		protected Set<IEvaluation> Tools
		{
			get { return tools; }
		}

		public IEnumerable<IEvaluation> WalkDefiningEvaluations
		{
			// Lazy iterator that yields tools before targets and reads the live sets while it is
			// enumerated. An evaluation held in both sets is yielded twice.
			get
			{
				// weed out deleted bodies
				foreach (IEvaluation eval in tools)
				{
					if (!eval.IsDeleted)
						yield return eval;
				}
				foreach (IEvaluation eval in targets)
				{
					if (!eval.IsDeleted)
						yield return eval;
				}
			}
		}

		ForcedToolState forcedToolState;
		/// <summary>
		/// Forces a specific state.
		/// </summary>
		protected virtual ForcedToolState ForcedToolState
		{
			get
			{
				return forcedToolState;
			}
			set
			{
				// The early return skips a redundant highlight refresh. RestoreState and Reset
				// write the field directly, so they bypass this refresh.
				if (value == forcedToolState)
					return;
				forcedToolState = value;
				UpdateHighlighting();
			}
		}

		/// <summary>
		/// Hint %Tool to apply to Preselection
		/// </summary>
		protected virtual ToolState ToolStateHint
		{
			get
			{
				return toolStateHint;
			}
			set
			{
				if (value == toolStateHint)
					return;
				toolStateHint = value;
				UpdateHighlighting();
			}
		}
		ToolState toolStateHint;

		readonly PersistentToolOption<bool> makeCurves;
		/// <summary>Indicates whether curves are to be returned instead of faces.
		/// </summary>
		public bool MakeCurves
		{
			get
			{
				return makeCurves.CurrentValue;
			}
			set
			{
				makeCurves.CurrentValue = value;
			}
		}
		readonly PersistentToolOption<bool> mergeBodies;
		/// <summary>
		/// Indicates Whether produced slices should be merged or not.
		/// </summary>
		public bool MergeBodies
		{
			get { return mergeBodies.CurrentValue; }
			set { mergeBodies.CurrentValue = value; }
		}

		/// <summary>
		/// Gets or sets if intersection operation is local slicing or full 3d volume intersection.
		/// </summary>
		public virtual bool LocalSlicing
		{
			get;
			set;
		}
		/// <summary>Gets the Hint for the current state.
		/// </summary>
		public string Hint
		{
			get
			{
				// In SelectingTool, CaeSplitBodyHandler is checked first and picks its hint from
				// progressiveCutter, SplitBodyHandler comes next, and any other handler gets the
				// generic face hint. States not listed, such as None, give an empty string.
				switch (State)
				{
					case ToolState.SelectingTarget:
						return Resources.ToolHintClickTargetBody;
					case ToolState.SelectingTool:
						if (this is CaeSplitBodyHandler)
						{
							if ((this as CaeSplitBodyHandler).progressiveCutter)
							{
								return HintResources.CaeSplitByPlaneCreateReferencePlane;
							}
							else
							{
								return HintResources.CaeSplitByPlaneSelect;
							}
						}
						if (this is SplitBodyHandler)
						{
							return HintResources.SplitBodySelectCutter;
						}
						return Resources.ToolHintClickToolFace;
					case ToolState.SelectingLocalSlice:
						return HintResources.IntersectSelectSlice;
					case ToolState.MergeRegion:
						return Resources.ToolHintMergeRegions;
					case ToolState.RemoveRegion:
						return Resources.ToolHintRemoveRegions;
				}
				return string.Empty;
			}
		}
		#endregion

		#region Abstract and Virtual Methods

		protected abstract string InvalidMixedRootPartErrorMessage { get; }

		protected abstract bool InitFromSelectionCore(ICollection<IEvaluation> selection);

		public bool InitFromSelection(ICollection<IEvaluation> selections)
		{
			// A null or empty selection skips all filtering and goes straight to
			// InitFromSelectionCore, which then receives it unchanged, including null.
			if (selections == null || selections.Count < 1)
				return InitFromSelectionCore(selections);

			List<IEvaluation> evals = new List<IEvaluation>(selections.Count);
			IInteractionContext preferredParent = null;
			// Each entry must be alive, convertible to the default preferred context and in an
			// IDesignContext; otherwise it is skipped. All kept entries must share one context,
			// compared by reference. For example, two bodies from one design are both kept; a
			// third from another design reports the error and returns false, and the core method
			// is not called.
			foreach (IEvaluation selection in selections)
			{
				try
				{
					if (!NominalHelper.IsAlive(selection))
						continue;
					IEvaluation preferredEval;
					IInteractionContext evalCtx;
					if (!contextFactory.TryConvertToDefaultPreferredContext(Window, selection,
						out preferredEval, out evalCtx))
					{
						continue;
					}
					if (!(evalCtx is IDesignContext))
						continue;
					if (preferredParent == null)
						preferredParent = evalCtx;
					else if (preferredParent != evalCtx)
					{
						Session.Current.StatusQueue.ReportStatus(InvalidMixedRootPartErrorMessage);
						return false;
					}
					// The converted evaluation is stored, not the selection as passed in.
					evals.Add(preferredEval);
				}
				catch (EvaluationDeletedException)
				{
					/// this case can happen if another command deletes a body
					/// before InitFromSelection(selection) event is called.
				}
			}
			return InitFromSelectionCore(evals);
		}

		#endregion

		#region IUndoableState<SplitIntersectBaseHandler.HandlerUndoState> Members

		/// <summary>
		/// Subclasses that add their own fields override this and call GetBaseState to fill in the
		/// shared part.
		/// </summary>
		public virtual SplitIntersectBaseHandler.HandlerUndoState GetState()
		{
			SplitIntersectBaseHandler.HandlerUndoState state = new SplitIntersectBaseHandler.HandlerUndoState();
			GetBaseState(state);
			return state;
		}

		/// <summary>
		/// Copies the snapshot into new sets, so the snapshot stays unchanged when it is applied
		/// again. No highlight refresh runs here.
		/// </summary>
		public virtual void RestoreState(SplitIntersectBaseHandler.HandlerUndoState state)
		{
			targets = new Set<IEvaluation>(state.Targets);
			tools = new Set<IEvaluation>(state.Tools);
			forcedToolState = state.ForcedToolState;
			toolStateHint = state.ToolStateHint;
		}

		protected void GetBaseState(SplitIntersectBaseHandler.HandlerUndoState state)
		{
			state.Targets = targets;
			state.Tools = tools;
			state.ForcedToolState = forcedToolState;
			state.ToolStateHint = toolStateHint;
		}

		#endregion

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// The early return stops a second enable from subscribing every event twice.
				if (value == IsEnabled)
					return;

				base.IsEnabled = value;
				makeCurves.TransferValue(this, value);
				mergeBodies.TransferValue(this, value);

				IInteractionWindow window = Window;
				if (value)
					window.SelectionChanged += SelectionChanged;
				else
					window.SelectionChanged -= SelectionChanged;
				if (value)
					window.PreselectionChanged += PreselectionChanged;
				else
					window.PreselectionChanged -= PreselectionChanged;
				if (value)
					window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(PreselectionHitListChanged);
				else
					window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(PreselectionHitListChanged);

				if (value)
					window.Session.Updated += SessionUpdated;
				else
					window.Session.Updated -= SessionUpdated;

				if (value)
					window.KeyDown += KeyUpDown;
				else
					window.KeyDown -= KeyUpDown;
				if (value)
					window.KeyUp += KeyUpDown;
				else
					window.KeyUp -= KeyUpDown;

				if (value)
					SetCommandHandlers(true);
				else
					SetCommandHandlers(false);

				if (value)
				{
					// CreatingSelectionFilter reads as true for the duration of the using block,
					// so code reached during the push can tell that the filter is being installed.
					using (new SetFlag(creatingSelectionFilter, true, true))
						window.PushSelectionPostFilter(this, true);
				}
				else
				{
					// The filter is popped only while it is still on top, so a filter pushed later
					// by other code is left in place.
					if (window.CurrentSelectionPostFilter == this)
						window.PopSelectionPostFilter(this, true);

					overlayAppearanceTracker.Clear(window);

				}
			}
		}

		Flag creatingSelectionFilter;

		protected bool CreatingSelectionFilter
		{
			get { return creatingSelectionFilter;  }
		}

		/// <summary>
		/// Only the merge command is registered here. Overrides add their own commands, and the
		/// same add flag removes them again on disable.
		/// </summary>
		protected virtual void SetCommandHandlers(bool add)
		{
			UICommandHelper.SetCommandHandlers("IntersectMergeBodies",
				ExecuteMergeBodies, UpdateMergeBodies, add);
		}

		protected void ExecuteMergeBodies(object sender, EventArgs e)
		{
			// Does nothing unless this handler is active.
			if (!IsActive)
				return;
			this.MergeBodies = !this.MergeBodies;
		}

		protected void UpdateMergeBodies(object sender, System.EventArgs e)
		{
			if (!IsActive)
				return;
			UICommand command = (UICommand)sender;
			// Merging is offered only while MakeCurves is off; the checkmark mirrors the
			// persistent option.
			command.Enabled = !MakeCurves;
			command.Checked = MergeBodies;
		}


		protected void ExecuteToolGuide(ForcedToolState forcedToolState)
		{
			// Works as a toggle. If SelectingTool is already forced, pressing it again sets None;
			// pressing any other guide forces that guide's state.
			ForcedToolState = (ForcedToolState == forcedToolState) ? ForcedToolState.None : forcedToolState;
		}

		protected void UpdateToolGuide(UICommand command, ToolState toolState, ForcedToolState forcedToolState)
		{
			// Checked follows the effective State, while Tag marks only a forced state. A guide
			// can therefore show as checked without being forced.
			command.Checked = (State == toolState);
			command.Tag = command.Tag = (ForcedToolState != forcedToolState) ?
				ToolGuideButton.ButtonEffects.None : ToolGuideButton.ButtonEffects.ControlRectangle;
		}

		/// <summary>Selection of eval has changed
		/// </summary>
		protected virtual void SelectionChanged(object sender, SelectionEventArgs eventArgs)
		{
			
		}

		/// <summary>Preselection has changed
		/// </summary>
		protected virtual void PreselectionChanged(object sender, System.EventArgs eventArgs)
		{
			UpdateHighlighting();
		}

		/// <summary>Model (not UI) state has changed
		/// </summary>
		protected virtual void SessionUpdated(object sender, System.EventArgs eventArgs)
		{
			
		}

		/// <summary>Key was pressed (or released)
		/// </summary>
		protected virtual void KeyUpDown(object sender, KeyEventArgs e)
		{
			// 17 is the Ctrl key code (Keys.ControlKey). Only Ctrl changes highlighting and
			// redraws the scenes, but dimming is refreshed on every key event.
			if (e.KeyValue == 17)
			{
				// ctrl key pressed or released
				UpdateHighlighting();
				Window.UpdateScenes();
			}
			UpdateTransientDimming();
		}

		/// <summary>Update the highlighting based on the selection state etc.
		/// </summary>
		protected virtual void UpdateHighlighting()
		{
			// The base version acts only on a preselected body or mesh. It applies the transparent
			// red overlay only in RemoveRegion when that item is already a target; it never clears
			// an overlay here.
			IEvaluation preselection = CurrentContext.Preselection;
			if (preselection == null)
				return;

			if (!(preselection is INominalBody) && !(preselection is IMesh))
				return;

			if (State == ToolState.RemoveRegion && IsTarget(preselection))
			{
				OverlayAppearance appearance = new OverlayAppearance(FillStyle.Transparent, Color.FromArgb(255, 120, 120));
				Window.SetOverlayAppearance(preselection, appearance, true);
			}
		}

		public abstract ToolState State
		{
			get;
		}

		protected abstract void SelectTargets(ICollection<IEvaluation> evals);

		protected abstract void SelectTools(ICollection<IEvaluation> evals);

		protected abstract void MergeRegions(ICollection<IEvaluation> evals);
		
		/// <summary>
		/// Each evaluation is mapped to its parent body, or else its parent mesh, and only those
		/// that are targets are kept. A found body ends the check for that entry even when it is
		/// not a target.
		/// </summary>
		protected virtual void RemoveRegions(ICollection<IEvaluation> evals)
		{
			if (evals.Count == 0)
				return;
			Set<IEvaluation> bodies = new Set<IEvaluation>();
			foreach (IEvaluation eval in evals)
			{
				INominalBody body = eval.GetParentOrSelf<INominalBody>();
				if (body != null)
				{
					if (IsTarget(body))
						bodies.Add(body);
					continue;
				}
				IMesh mesh = eval.GetParentOrSelf<IMesh>();
				if (mesh != null)
				{
					if (IsTarget(mesh))
						bodies.Add(mesh);					
				}
			}
			if (bodies.Count > 0)
			{
				// While script recording is on and the active API version is 16, the remove is
				// also written to the script buffer.
				if (Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled &&
					Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion == 16)
				{
					Session.Current.ScriptingContext.ScriptRecordManager.Buffer =
						Api.V16.ScriptGeneration.CombineScriptGenerator.GenerateForRemoveRegions(bodies);
				}
				
				RemoveRegionCommand cmd = new RemoveRegionCommand(Window, bodies);
				Session.Current.ExecuteCommand(cmd);
			}
			// Runs even when nothing was removed: once fewer than two live targets remain, the
			// hint moves the tool to SelectingTool.
			if (Targets.Count < 2)
				ToolStateHint = ToolState.SelectingTool;
		}

		/// <summary>
		/// If MergeBodies is on this method merges Visible
		/// bodie on exit of this command (by primitive handler).
		/// </summary>
		public void MergeBodiesOnExit()
		{
			// Only live target bodies visible under the window's overrides are gathered; meshes
			// are not included. Merging needs at least two, so a single visible body is left
			// alone.
			ICollection<INominalBody> bodiesToMerge = new List<INominalBody>();
			foreach (INominalBody body in TargetBodies)
			{
				if (!body.IsDeleted && AppearanceHelper.IsVisible(body, Window.VisualOverrides))
					bodiesToMerge.Add(body);
			}
			if (bodiesToMerge.Count > 1)
			{
				MergeBodiesCommand command = new MergeBodiesCommand(Window.RootContext, bodiesToMerge, null, true);
				Session.Current.ExecuteCommand(command);
			}
		}

		/// <summary>Resets the Collections and display %Tool Geometry
		/// </summary>
		protected virtual void Reset()
		{
			// The merge runs before the sets are cleared because it reads TargetBodies.
			if (MergeBodies)
			{
				MergeBodiesOnExit();
			}
			targets.Clear();
			tools.Clear();
			forcedToolState = ForcedToolState.None;
			toolStateHint = ToolState.None;
			UpdateHighlighting();
			Window.TransientGeometryManager.DeleteTransientGeometry();
		}

		protected void ExecuteCommand(ICommand command)
		{
			// Snapshots the state before and after applying the command. The undo action is added
			// before CompleteCommand, so both happen under the same command.
			SplitIntersectBaseHandler.HandlerUndoState state = GetState();
			Window.Session.ApplyCommand(command);
			UIStateChangeHelper.AddUIStateUndoAction(this, state, GetState());
			Window.Session.CompleteCommand(false);
		}

		protected bool ExecuteCommandInStages(ICommand command, SplitIntersectBaseHandler.HandlerUndoState oldState, CommandResults results)
		{
			// The callback adds the bodies and meshes produced by the command as targets. It then
			// records undo from oldState, which the caller captured before making its changes.
			return Session.Current.ExecuteCommandInStages(command, () =>
			{
				AddTargets(results);
				UIStateChangeHelper.AddUIStateUndoAction(this, oldState, GetState());

				return true;
			});
		}

		protected void AddTarget(IEvaluation eval)
		{
			// Skips the add when IsTargetNew is true, that is, when the body is locked or its
			// master is already a target.
			if (IsTargetNew(eval))
				return;
			targets.Add(eval);
			UpdateHighlighting();
		}
		/// <summary>Returns TRUE if a body has been added.
		/// </summary>
		protected bool AddOrRemoveTargets(ICollection<INominalBody> nomBodies)
		{
			bool bodyAdded = false;
			foreach (IEvaluation eval in nomBodies)
			{
				// Works as a toggle: an existing match is removed, otherwise the body is added. A
				// locked body not in the set makes Remove do nothing, so a locked body is never
				// added here. Returns true if at least one body was added.
				if (IsTargetNew(eval))
					targets.Remove(eval);
				else
				{
					targets.Add(eval);
					bodyAdded = true;
				}
			}
			UpdateHighlighting();
			return bodyAdded;
		}

		/// <summary>
		/// Adds or removes validEvals into targets
		/// </summary>
		protected void AddOrRemoveTargets(ICollection<IEvaluation> validEvals)
		{
			foreach (IEvaluation eval in validEvals)
			{
				if (IsTargetNew(eval))
					targets.Remove(eval);
				else
					targets.Add(eval);
			}
			UpdateHighlighting();
		}

		/// <summary>
		/// High performance Add of a range of nominal bodies
		/// </summary>
		protected void AddTargets(ICollection<INominalBody> nomBodies)
		{
			// Bodies are checked with IsTarget, so a locked body is still added here; the mesh
			// overload uses IsTargetNew instead.
			foreach (INominalBody nomBody in nomBodies)
			{
				if (!IsTarget(nomBody))
					targets.Add(nomBody);
			}
			UpdateHighlighting();
		}
		/// <summary>
		/// High performance Add of a range of meshes
		/// </summary>
		protected void AddTargets(ICollection<IMesh> meshes)
		{
			foreach (IMesh mesh in meshes)
			{
				if (!IsTargetNew(mesh))
					targets.Add(mesh);
			}
			UpdateHighlighting();
		}
		/// <summary>
		/// Adds the bodies and meshes of the given command results
		/// </summary>
		protected void AddTargets(CommandResults results)
		{
			// The count checks avoid a highlight refresh for a kind with no results.
			if (results.NominalBodies.Count > 0)
			{
				AddTargets(results.NominalBodies);
			}

			if (results.Meshes.Count > 0)
			{
				AddTargets(results.Meshes);
			}
		}

		protected void RemoveTarget(IEvaluation eval)
		{
			targets.Remove(eval);
			UpdateHighlighting();
		}

		/// <summary> Returns TRUE if the given eval is locked or its master is already in the targets collection.</summary>
		protected bool IsTargetNew(IEvaluation eval)
		{
			// Null gives false and a locked body gives true. The master comparison runs unless
			// IsDisco is set, except for meshes, which are always compared. For example, in Disco
			// mode an unlocked body whose master is already a target still gives false.
			if (eval == null)
				return false;

			if (eval is INominalBody && NominalHelper.IsLocked((INominalBody)eval))
				return true;

			if ((!ApplicationHelper.Instance.IsDisco) || eval is IMesh)
			{
				IEvaluation master = Occurrence.GetMaster(eval);
				foreach (IEvaluation targetEval in Targets)
				{
					IEvaluation targetMaster = Occurrence.GetMaster(targetEval);
					if (master == targetMaster)
						return true;
				}
			}
			return false;
		}

		/// <summary> Returns TRUE if eval is target.</summary>
		protected bool IsTarget(IEvaluation eval)
		{
			if (eval == null)
				return false;

			// Compares masters, so two occurrences of the same master count as one target.
			IEvaluation master = Occurrence.GetMaster(eval);
			foreach (IEvaluation targetEval in Targets)
			{
				IEvaluation targetMaster = Occurrence.GetMaster(targetEval);
				if (master == targetMaster)
					return true;
			}
			return false;
		}

		#region ISelectionPostFilter Members

		/// <summary>
		/// Post-filter checks run with preselection false, so IsValidCore can tell them apart from
		/// preselection checks.
		/// </summary>
		public virtual bool Allow(IEvaluation evaluation)
		{
			return IsValid(evaluation, false);
		}

		#endregion

		#region ICustomRender Members

		public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			// Draws only when a shifted datum is set. If the preselected datum belongs to an
			// evaluation pattern, every other datum collected from that pattern is also drawn,
			// except the shifted and preselected ones. Every path returns true.
			if (shiftedDatum != null)
			{
				DrawDatum(Window, render, shiftedDatum);
				IDatum preselected = CurrentContext.Preselection as IDatum;
				if (preselected == null)
					return true;
				var pattern = PatternCommandHelper.GetPattern(new List<IEvaluation>() { preselected as IEvaluation });
				if (pattern == null)
					return true;
				IEvaluationPattern evalPattern = pattern as IEvaluationPattern;
				if (evalPattern == null)
					return true;
				ICollection<IDatum> datums;
				if (SliceBodyByDatumCommand.CollectDatums(evalPattern, shiftedDatum, preselected, out datums))
				{
					foreach (IDatum datum in datums)
					{
						if (datum != shiftedDatum && datum != preselected)
							DrawDatum(Window, render, datum);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Draw a datum plane.
		/// </summary>
		public static void DrawDatum(IInteractionWindow window, IGraphics render, IDatum datum)
		{
			// make sure display object for this datum has been created
			if (window.ActiveView.DemandDatumDisplay(datum) == null)
				return;

			// With legacy behavior for 1.32 active, boundaries are not updated automatically.
			bool autoUpdateBoundaries = !LegacyBehavior.IsLegacy(1.32);
			var transform = TransformOcc.GetTransformFromMaster(datum);
			// The plane is taken into master space with the inverse transform so that the part
			// extent is measured there; GetCornerPoints maps the corners back with the transform.
			IPlane plane = Plane.CreateTransformedCopy(datum.Plane, transform.Inverse);
			IPart part = datum.GetParent<IPart>().GetMaster();
			BoxUV extent = DatumPlaneDisplay.GetPartExtent(window.ActiveView.HostWindow, part, plane, autoUpdateBoundaries);
			// An empty extent marks an unbounded datum plane; its extent is then taken from the
			// view instead.
			if (extent.IsEmpty) //unbounded datum plane
				extent = DatumPlaneDisplay.GetUnboundedExtent(window.ActiveView, plane);
			Point3D[] points = GetCornerPoints(window.ActiveView, extent, plane, transform);

			List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
			for (int i = 0; i < points.Length; i++)
				curves.Add(new LineSegment(points[i], points[(i + 1) % 4]));

			foreach (ITrimmedCurve curve in curves)
			{
				Point3D[] polyline = curve.GetPolyline(GraphicsSceneContext.TessellationQuality);
				render.DrawLine(polyline, 2, Color.SteelBlue);
			}
		}

		public static Point3D[] GetCornerPoints(GraphicsScene scene, BoxUV extent, IPlane plane, Matrix transform)
		{
			// Inflation comes from the current pixel size, so the margin around the extent depends
			// on the zoom.
			double inflation = scene.CalculateDatumInflation(scene.PixelSize);

			BoxUV inflatedExtent = extent.Inflate(inflation);

			// The corners go (0,0), (0,1), (1,1), (1,0), so each neighbour in the array is an
			// adjacent corner and the segments trace the border rather than a diagonal.
			return new Point3D[]
			{
				(transform * ((IHasSurface) plane).Evaluate(inflatedExtent[0, 0]).Point),
				(transform * ((IHasSurface) plane).Evaluate(inflatedExtent[0, 1]).Point),
				(transform * ((IHasSurface) plane).Evaluate(inflatedExtent[1, 1]).Point),
				(transform * ((IHasSurface) plane).Evaluate(inflatedExtent[1, 0]).Point)
			};
		}

		#endregion

		#region Tool State

		protected ToolState? GetForcedState()
		{
			// Merging maps to MergeRegion. No forced value yields RemoveRegion, and None or an
			// unlisted value gives null.
			switch (forcedToolState)
			{
				case ForcedToolState.None: return null;
				case ForcedToolState.SelectingTarget: return ToolState.SelectingTarget;
				case ForcedToolState.SelectingTool: return ToolState.SelectingTool;
				case ForcedToolState.SelectingLocalSlice: return ToolState.SelectingLocalSlice;
				case ForcedToolState.Merging: return ToolState.MergeRegion;
			}
			return null;
		}

		#endregion

		/// <summary>
		/// returns a merged collection of the parent bodies corresponding to a list of IEvaluations.
		/// </summary>
		protected static ICollection<IEvaluation> GetValidEvaluations(ICollection<IEvaluation> evals)
		{
			// Faces collapse to their parent body and the set drops duplicates; for example, two
			// faces of one body give a single entry. Unsupported types are dropped.
			Set<IEvaluation> validEvals = new Set<IEvaluation>();
			foreach (IEvaluation subEval in evals)
			{
				IEvaluation eval = GetValidEvaluation(subEval);
				if (eval != null)
					validEvals.Add(eval);
			}

			return validEvals;
		}

		/// <summary>
		/// return the nominal body associated with the given IEvaluation
		/// currently sheet and solid bodies are supported, and meshes
		///
		/// if the incoming evaluation is null or not one of the supported types, we return null.
		/// </summary>
		/// <returns>null or the nominal body assoociated with this evaluation</returns>
		protected static IEvaluation GetValidEvaluation(IEvaluation eval)
		{
			// A body or mesh is returned as it is, a face gives its parent, and anything else
			// gives null.
			if (eval is INominalBody || eval is IMesh)
				return eval;
			else if (eval is INominalFace)
				return ((INominalFace)eval).Parent;
			else
				return null;
		}

		#region Mouse Handling

		public override void StartClick(ILine cursorRay)
		{
			SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
			// A click on empty space resets the handler. If MergeBodies is on, that reset also
			// merges the visible targets.
			if (selectionPoint.IsEmpty)
			{
				Reset();
				return;
			}
			Select(selectionPoint);
			UpdateTransientDimming();
		}

		protected void Select(SelectionPoint selectionPoint)
		{
			Select(Collections.CollectionHelper.Create(selectionPoint.Target));
		}

		public void Select(ICollection<IEvaluation> selection)
		{
			// An empty selection does nothing. States other than the four listed, such as
			// SelectingLocalSlice, ignore the click.
			if (selection.Count == 0)
				return;
			switch (State)
			{
				case ToolState.SelectingTarget:
					SelectTargets(selection);
					return;

				case ToolState.SelectingTool:
					SelectTools(selection);
					return;

				case ToolState.MergeRegion:
					MergeRegions(selection);
					return;

				case ToolState.RemoveRegion:
					RemoveRegions(selection);
					return;
			}
		}

		public override bool AbortMouseOperation()
		{
			// Aborting clears targets, tools and transient geometry before the base abort runs.
			Reset();
			return base.AbortMouseOperation();
		}

		#endregion

		#region IKeyboardHandler Members

		bool IKeyboardHandler.ProcessKeyDown(KeyEventArgs e)
		{
			// Only the cursor is reset; returning false leaves the key for other handlers.
			if (e.KeyCode == Keys.ControlKey)
			{
				// set default cursor
				this.Window.SetHandleCursor();
			}
			return false;
		}

		bool IKeyboardHandler.ProcessKeyPress(KeyPressEventArgs e)
		{
			return false;
		}

		bool IKeyboardHandler.ProcessKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ControlKey)
			{
				// set default cursor
				this.Window.SetHandleCursor();
			}
			return false;
		}
		#endregion

		readonly OverlayAppearanceTracker overlayAppearanceTracker;

		protected OverlayAppearanceTracker OverlayAppearanceTracker
		{
			get { return overlayAppearanceTracker; }
		}

		//
		// Progressive Cutter
		//

		protected bool IsProgressiveCutter(IEvaluation eval)
		{
			// Requires Alt and Shift held together and a selection that the transient geometry
			// manager accepts.
			return IsProgressiveCutterMode && TransientGeometryManager.IsValidSelection(eval);
		}

		protected virtual bool IsProgressiveCutterMode
		{
			get { return ModifierKeyHelper.IsPressed(Keys.Alt) && ModifierKeyHelper.IsPressed(Keys.Shift); }
		}

		/// <summary>
		/// Checks current state and makes the transient geometry opaque
		/// or un-opaque based on what the current need is
		/// </summary>
		protected void UpdateTransientDimming()
		{
			// Transient geometry is shown at full strength only while tools are being picked.
			Window.ActiveView.IsTransientGeometryDimmed = (State != ToolState.SelectingTool);

		}


		/// <summary>Indicate if eval is valid to create a slice.
		/// </summary>
		public bool IsValid(IEvaluation target, bool preselection)
		{
			IEvaluation evalOut;
			IInteractionContext ctx;
			// An evaluation that cannot be converted to the preferred context is rejected. The
			// base core then accepts only faces.
			if (!contextFactory.TryConvertToPreferredContext(Window, target, out evalOut, out ctx))
				return false;
			return IsValidCore(ctx, evalOut, preselection);
		}

		protected virtual bool IsValidCore(IInteractionContext nativeContext, IEvaluation target, bool preselection)
		{
			return target is INominalFace;
		}

		protected bool DoSplitBodyByPlane(ICollection<INominalBody> nomBodies, IPlane plane, HandlerUndoState oldState, IEvaluation evalPlane = null)
		{
			// The command fills splitBodyResults; staged execution then adds those results as
			// targets and records undo from oldState.
			CommandResults splitBodyResults = new CommandResults();
			ICommand cmd = SliceBodyByPlaneCommand.Create(nomBodies, plane, splitBodyResults, evalPlane);
			if (!ExecuteCommandInStages(cmd, oldState, splitBodyResults))
				return false;
			return true;
		}
	}
}
