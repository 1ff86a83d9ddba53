/*
 * Runs an interactive split tool as a small state machine. In state 0 the user selects sketch
 * curves, in state 1 the user points at a location or at cutting geometry, and entering state 2
 * builds and executes a SplitCurveCommand. Window selection and preselection events drive the
 * state changes, and a shared flag guards against re-entrant selection updates. While the user is
 * pointing, each preselection change recomputes preview split points on the selected curves, which
 * Render draws as sprites. IsValid decides what may be selected in each state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	internal class SplitHandler : SketchHandler, ICustomCursor, ISelectionPostFilter
	{
		/// <summary>
		/// Preview split locations for each selected curve. They are rebuilt on every preselection
		/// change and passed by reference to the SketchHelper routines that fill them.
		/// </summary>
		private Dictionary<ISketchCurve, List<ICurveEvaluation>> splitPoints;
		private static ColorCursor targetCursor;
		private static ColorCursor knifeCursor;
		/// <summary>
		/// Re-entrancy guard, set while this handler changes the selection itself, so that
		/// SelectionChanged ignores the events that change raises.
		/// </summary>
		private readonly Flag changingSelection;

		/// <summary>
		/// One click on a curve splits it there.
		/// </summary>
		public SplitHandler(IInteractionWindow window)
			: base(window, 1)
		{
			splitPoints = new Dictionary<ISketchCurve, List<ICurveEvaluation>>();
			changingSelection = false;
		}

		protected override bool IsDragSupported => false;

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				base.IsEnabled = value;
				if (value)
				{
					base.Window.PreselectionChanged += ActiveView_PreselectionChanged;
				}
				else
				{
					base.Window.PreselectionChanged -= ActiveView_PreselectionChanged;
				}
				if (value)
				{
					base.Window.SelectionChanged += SelectionChanged;
					base.Window.SelectionChanging += SelectionChanging;
				}
				else
				{
					base.Window.SelectionChanged -= SelectionChanged;
					base.Window.SelectionChanging -= SelectionChanging;
				}
				if (value)
				{
					// On enabling, a Replace selection change is replayed so that curves already
					// selected move the handler past state 0 at once.
					SelectionChanged(base.Window, new SelectionEventArgs(SelectionAction.Replace));
				}
			}
		}

		protected override void Cleanup()
		{
			// Both the previews and the context selection are cleared before base cleanup.
			splitPoints.Clear();
			((IHasSelection)CurrentContext).ClearSelection();
			base.Cleanup();
		}

		protected override void StateTransition()
		{
			base.StateTransition();
			if (CurrentState == 1)
			{
				if (!changingSelection)
				{
					// Moving the selection point to the preselection raises selection events; the
					// guard keeps SelectionChanged from acting on them.
					using (new SetFlag(changingSelection, true, true))
					{
						((IHasSelection)CurrentContext).SingleSelectionPoint = ((IHasSelection)CurrentContext).PreselectionPoint;
					}
				}
			}
			else
			{
				// Only state 2 does any work from here on: it runs the split.
				if (CurrentState != 2)
				{
					return;
				}
				List<ISketchCurve> list = new List<ISketchCurve>(Walk.Filter<ISketchCurve>(((IHasSelection)CurrentContext).Selection));
				IEvaluation preselection = ((IHasSelection)CurrentContext).Preselection;
				ISketchCurve sketchCurve = ((IHasSelection)CurrentContext).Preselection as ISketchCurve;
				if (list.Count == 0)
				{
					return;
				}
				ICommand command;
				// Clicking a selected curve splits that curve at the snapped cursor point.
				// Clicking other geometry splits the selected curves where it cuts them, so two
				// selected lines with a preselected surface take the list overload.
				if (sketchCurve != null && list.Contains(sketchCurve))
				{
					Point3D endVertex = base.CurrentContext.SnapManager.SnapSketch(EndVertex, null, null, OverrideSnapSettings);
					command = new SplitCurveCommand(((IHasRootContext)base.Window).RootContext, base.CurrentContext, sketchCurve, endVertex);
				}
				else
				{
					command = new SplitCurveCommand(((IHasRootContext)base.Window).RootContext, base.CurrentContext, list, preselection);
				}
				Session.Current.ExecuteCommand(command);
			}
		}

		protected override IEnumerable<ISketchCurve> Create(bool complete)
		{
			// The handler creates no curves of its own; the split is done by the executed command.
			return EmptyCollection<ISketchCurve>.Default;
		}

		protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
		{
			// Without a preselection the point is not a valid pick and is returned unsnapped.
			if (((IHasSelection)CurrentContext).Preselection == null)
			{
				isValidPickpoint = false;
				return cursorPoint;
			}
			return base.ProcessPoint(cursorPoint, out isValidPickpoint);
		}

		protected override IEnumerable<IEvaluation> TargetsForConvertCursorRay
		{
			get
			{
				// The preselection is yielded ahead of the selected items.
				yield return ((IHasSelection)CurrentContext).Preselection;
				foreach (IEvaluation eval in ((IHasSelection)CurrentContext).Selection)
				{
					yield return eval;
				}
			}
		}

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			// When previews exist only they are drawn, and curves deleted since the preview was
			// built are skipped.
			if (splitPoints.Count > 0)
			{
				foreach (KeyValuePair<ISketchCurve, List<ICurveEvaluation>> splitPoint in splitPoints)
				{
					if (!splitPoint.Key.IsDeleted)
					{
						Color color = AppearanceHelper.GetColor(((IHasSelection)CurrentContext).ConvertToWindow(splitPoint.Key), ((IHasVisualOverrideProvider)base.Window).VisualOverrides);
						foreach (ICurveEvaluation item in splitPoint.Value)
						{
							SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallMediumColoredHighlit.png", item.Point, Vector.Zero, color);
						}
					}
				}
				return true;
			}
			// Snap feedback is drawn only while hovering the single selected item, which is the
			// same-curve split case.
			if (((IHasSelection)CurrentContext).Preselection != null && ((IHasSelection)CurrentContext).SingleSelection == ((IHasSelection)CurrentContext).Preselection)
			{
				render.DrawSnapManager();
			}
			return true;
		}

		protected override ShiftDimensionModes ShiftDimensionMode => ShiftDimensionModes.None;

		public Cursor Cursor
		{
			get
			{
				// The knife cursor shows while the user chooses where to cut.
				if (CurrentState == 1)
				{
					return knifeCursor.Cursor;
				}
				return targetCursor.Cursor;
			}
		}

		public bool IsValid(IEvaluation eval, bool preselection)
		{
			if (CurrentState == 0)
			{
				// In state 0, items under an IDCMSketchCurveContainer are rejected unless the
				// window is in section mode.
				if (eval?.GetParent<IDCMSketchCurveContainer>() != null && ((IHostWindow)base.Window).SectionMode != SectionMode.Section)
				{
					return false;
				}
				if (!(eval is ISketchCurve sketchCurve))
				{
					return false;
				}
				// Generated curves are rejected in section mode.
				if (sketchCurve.IsGeneratedCurve && ((IHostWindow)base.Window).SectionMode == SectionMode.Section)
				{
					return false;
				}
			}
			else if (CurrentState == 1)
			{
				// In state 1, any geometric object can act as the cutter.
				return eval is IGeometric;
			}
			// Other states accept everything.
			return true;
		}

		private void SelectionChanging(object sender, SelectionChangingEventArgs selectionChangingEventArgs)
		{
			ICollection<IEvaluation> evaluations = selectionChangingEventArgs.NewSelections.Evaluations;
			// A single invalid item cancels the whole selection change.
			if (evaluations.Any((IEvaluation eval) => !IsValid(eval, false)))
			{
				selectionChangingEventArgs.Cancel = true;
				return;
			}
			if (CurrentState != 1)
			{
				return;
			}
			if (selectionChangingEventArgs.SelectionMethod != UserInputSelectionMethod.ToggleClick)
			{
				return;
			}
			// In state 1, toggle clicks never change the selection. A toggle click on exactly the
			// preselected item instead advances the state, which runs the split in
			// StateTransition.
			selectionChangingEventArgs.Cancel = true;
			if (evaluations.Count != 1)
			{
				return;
			}
			if (((IHasSelection)((IHasRootContext)base.Window).RootContext).Preselection != evaluations.First())
			{
				return;
			}
			selectionChangingEventArgs.Cancel = true;
			IncrementState(MouseOperation.LeftDown);
		}

		private void SelectionChanged(object sender, SelectionEventArgs e)
		{
			// Only state 0 reacts, and it ignores changes made by this handler.
			if (changingSelection || CurrentState != 0)
			{
				return;
			}
			using (new SetFlag(changingSelection, true, true))
			{
				if (((IHasSelection)CurrentContext).Selection.Count > 0)
				{
					// A non-empty selection ends curve picking.
					IncrementState(MouseOperation.LeftDown);
				}
			}
		}

		private void ActiveView_PreselectionChanged(object sender, EventArgs e)
		{
			splitPoints.Clear();
			List<ISketchCurve> list = new List<ISketchCurve>(Walk.Filter<ISketchCurve>(((IHasSelection)CurrentContext).Selection));
			// A preview needs a geometric preselection and at least one selected curve.
			if (!(((IHasSelection)CurrentContext).Preselection is IGeometric geometric) || list.Count == 0)
			{
				return;
			}
			// Hovering an item that is already selected gives no preview.
			if (((IHasSelection)CurrentContext).Selection.Contains((IEvaluation)geometric))
			{
				return;
			}
			// The curve, trimmed-surface and surface routines are tried in that order, and the
			// first success stops the chain. If none succeeds, any partial results are cleared.
			if (!SketchHelper.TrySetSplitPointsFromCurve(list, geometric, ref splitPoints) && !SketchHelper.TrySetSplitPointsFromTrimmedSurface(list, geometric, ref splitPoints) && !SketchHelper.TrySetSplitPointsFromSurface(list, geometric, ref splitPoints))
			{
				splitPoints.Clear();
			}
		}
	}
}
