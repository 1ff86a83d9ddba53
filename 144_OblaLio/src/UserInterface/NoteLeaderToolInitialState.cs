/*
 * Acts as the idle state of the note leader tool, waiting for a press or click and choosing the
 * next state through the workflow manager from what is preselected. A press records its ray, and
 * the next MouseMoved turns that into a drag: onto a segment of a pressed leader, or otherwise a
 * new leader from the pick point. It replays MouseDown and MouseMoved on the new state so that
 * state starts mid-gesture. Presses and clicks on jog, terminal or parent terminal points go to
 * their move states, while clicks on a note tag, empty space or other geometry start the
 * pick-based states. A NoteLeaderHandle shows attachment tags on the preselected note, or on the
 * explicit annotation when nested.
 */
using System;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
namespace OblaLio.UserInterface
{
	internal class NoteLeaderToolInitialState : AbstractMouseInteractionHandler, IUIHandleState, IToolInternalState, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
	{
		private ILeaderWorkflowManager manager;
		/// <summary>
		/// Tags for one note; reused while the preselection stays on that note and disabled on
		/// Exit.
		/// </summary>
		private NoteLeaderHandle handle;
		/// <summary>
		/// Ray of the last MouseDown; once set, MouseMoved treats movement as the start of a drag.
		/// </summary>
		private ILine savedCursorRay;
		public bool NeedsProtectionFromDisappearingPlane
		{
			get
			{
				return true;
			}
		}
		public void OnAnnotationPlaneAndParentGone()
		{
		}
		public bool CanAcceptHandleMessages
		{
			get
			{
				return true;
			}
		}
		public bool? PreselectionWhileDragging
		{
			get
			{
				return default(bool?);
			}
		}
		public NoteLeaderToolInitialState(IInteractionWindow window) : base(window)
		{
		}
		public void Enter(ILeaderWorkflowManager manager)
		{
			this.manager = manager;
			((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter((ISelectionPostFilter)this, true);
			// When nested, the handle for the explicit annotation is enabled at once and no event
			// is subscribed; otherwise the handle follows the preselection. Exit mirrors this
			// choice.
			if (manager.IsNested)
			{
				handle = new NoteLeaderHandle(manager.HandleSite, ((IHasRootContext)base.Window).RootContext, manager.ExplicitAnnotationContext, new AnnotationData(manager.ExplicitAnnotationContext, false), manager);
				handle.IsEnabled = true;
			}
			else
			{
				base.Window.PreselectionChanged += new EventHandler(Window_PreselectionChanged);
			}
		}
		private void Window_PreselectionChanged(object sender, EventArgs e)
		{
			// Disabled first so a handle stays enabled only while its note is preselected.
			if (handle != null)
			{
				handle.IsEnabled = false;
			}
			if (((IHasSelection)CurrentContext).Preselection != null)
			{
				INoteHandleBox noteHandleBox = ((IHasSelection)CurrentContext).Preselection as INoteHandleBox;
				// Notes under a welding symbol get no handle, matching IsValid.
				if (noteHandleBox != null && ((IEvaluation)noteHandleBox).GetParent<IWeldingSymbol>() == null)
				{
					// The same note re-enables the existing handle rather than building a new one.
					if (handle != null && (object)handle.Annotation == (object)noteHandleBox.Parent)
					{
						handle.IsEnabled = true;
						return;
					}
					handle = new NoteLeaderHandle(((IHostWindow)base.Window).ActiveTool, ((IHasRootContext)base.Window).RootContext, noteHandleBox.Parent, new AnnotationData(noteHandleBox.Parent, false), manager);
					handle.IsEnabled = true;
				}
			}
		}
		public override bool MouseMoved(ILine cursorRay)
		{
			base.MouseMoved(cursorRay);
			// A tag preselected on the handle becomes the selected annotation tag, which the
			// create state then uses as the leader's start.
			if (handle != null && handle.PreSelectedTag != null)
			{
				manager.SelectedAnnotationTag = handle.PreSelectedTag;
			}
			if (manager.DraggedLeader != null && savedCursorRay != null)
			{
				double screenHitRadius = ((IHostWindow)base.Window).ActiveView.CalculateHitRadius(savedCursorRay);
				// The leader's effective line weight serves as the hit radius; a zero weight is
				// passed as no value.
				LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, (IHasLayer)manager.DraggedLeader, ((IHasVisualOverrideProvider)base.Window).VisualOverrides, default(double?), false, out double effectiveLineWeight, out double? _, out double _);
				double? hitRadius = effectiveLineWeight;
				if (Accuracy.LengthIsZero(effectiveLineWeight))
				{
					hitRadius = default(double?);
				}
				// On a hit the segment index is stored and the move state receives the press ray
				// first, then the current ray, so it sees the whole gesture.
				if (NoteLeaderTool.TryGetPolylineSegmentInformation(savedCursorRay, ((IHostWindow)base.Window).ActiveView.ScreenDirZ, screenHitRadius, hitRadius, LeaderHelper.GetLeaderAnnotationPlane(manager.DraggedLeader), manager.DraggedLeader.GetPolyline(), out int segmentStartPointIndex, out Point3D _))
				{
					manager.DraggedSegmentEndPointIndex = segmentStartPointIndex;
					manager.MoveToState(new NoteLeaderToolMoveSegmentPointState(base.Window));
					((IInteractionHandler)manager.CurrentState).MouseDown(savedCursorRay);
					((IInteractionHandler)manager.CurrentState).MouseMoved(cursorRay);
					return true;
				}
			}
			else if (savedCursorRay != null)
			{
				Point3D pickPoint;
				IPlane plane = null;
				plane = manager.SelectedAnnotationTag != null ? LeaderHelper.GetAnnotationPlaneFromEvaluation((IEvaluation)manager.SelectedAnnotationTag.Annotation) : manager.TryGetAnnotationPlane();
				if (plane == null)
				{
					return true;
				}
				// The start point comes from the press ray, so the leader begins where the button
				// went down, not where the pointer is now.
				plane.TryGetPointInPlane(savedCursorRay, out pickPoint);
				manager.FirstPickPoint = pickPoint;
				manager.DerivedStartPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(null, pickPoint);
				manager.MoveToState(new NoteLeaderToolDragCreatePointState(base.Window));
				((IInteractionHandler)manager.CurrentState).MouseDown(savedCursorRay);
				((IInteractionHandler)manager.CurrentState).MouseMoved(cursorRay);
			}
			return true;
		}
		public override void MouseDown(ILine cursorRay)
		{
			base.MouseDown(cursorRay);
			// Cleared on each press so MouseMoved only reacts to a leader pressed this time.
			manager.DraggedLeader = null;
			savedCursorRay = cursorRay;
			// Types are tested in a fixed order (jog point, leader, parent terminal point,
			// terminal point), and the first match decides.
			if (((IHasSelection)CurrentContext).Preselection != null)
			{
				IAbstractJogLeaderPoint jogPoint = ((IHasSelection)CurrentContext).Preselection as IAbstractJogLeaderPoint;
				if (jogPoint != null)
				{
					manager.JogLeaderPoint = jogPoint;
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)jogPoint;
					manager.MoveToState(new NoteLeaderToolMoveJogPointState(base.Window));
					((IInteractionHandler)manager.CurrentState).MouseDown(cursorRay);
					return;
				}
				ILeader leader = ((IHasSelection)CurrentContext).Preselection as ILeader;
				if (leader != null)
				{
					manager.DraggedLeader = leader;
					IPlane plane = LeaderHelper.GetLeaderAnnotationPlane(leader);
					if (plane == null)
					{
						return;
					}
					if (!plane.TryGetPointInPlane(cursorRay, out Point3D point))
					{
						return;
					}
					manager.FirstPickPoint = point;
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)leader;
					savedCursorRay = cursorRay;
					return;
				}
				IParentTerminalLeaderPoint parentTerminalPoint = ((IHasSelection)CurrentContext).Preselection as IParentTerminalLeaderPoint;
				if (parentTerminalPoint != null)
				{
					if (((IEvaluation)parentTerminalPoint).GetParent<IWeldingSymbol>() != null)
					{
						return;
					}
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)parentTerminalPoint;
					manager.ParentTerminalLeaderPoint = parentTerminalPoint;
					manager.MoveToState(new NoteLeaderToolDragLeaderParentPointState(base.Window));
					((IInteractionHandler)manager.CurrentState).MouseDown(cursorRay);
					return;
				}
				ITerminalLeaderPoint terminalPoint = ((IHasSelection)CurrentContext).Preselection as ITerminalLeaderPoint;
				if (terminalPoint != null)
				{
					ILeader parent = ((IAnnotationLeaderPoint)terminalPoint).Parent;
					// A leader's start terminator is dragged like a parent terminal point; other
					// terminal points use the move-point state.
					if (parent != null && terminalPoint == parent.StartTerminator)
					{
						((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)terminalPoint;
						manager.ParentTerminalLeaderPoint = terminalPoint;
						manager.MoveToState(new NoteLeaderToolDragLeaderParentPointState(base.Window));
						((IInteractionHandler)manager.CurrentState).MouseDown(cursorRay);
						return;
					}
					manager.TerminalLeaderPoint = terminalPoint;
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)terminalPoint;
					manager.MoveToState(new NoteLeaderToolMoveLeaderPointState(base.Window));
					((IInteractionHandler)manager.CurrentState).MouseDown(cursorRay);
				}
				else if (((IHasSelection)CurrentContext).Preselection is ILeader)
				{
					((IHostWindow)base.Window).HandleSelection(CurrentContext);
				}
			}
		}
		public override void StartClick(ILine cursorRay)
		{
			// Without a context there is no preselection to act on, so the click is ignored.
			if (CurrentContext == null)
			{
				return;
			}
			IEvaluation preselection = ((IHasSelection)CurrentContext).Preselection;
			if (preselection != null)
			{
				IAbstractJogLeaderPoint jogPoint = preselection as IAbstractJogLeaderPoint;
				if (jogPoint != null)
				{
					manager.JogLeaderPoint = jogPoint;
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)jogPoint;
					manager.MoveToState(new NoteLeaderToolMoveJogPointState(base.Window));
					return;
				}
				IParentTerminalLeaderPoint parentTerminalPoint = preselection as IParentTerminalLeaderPoint;
				if (parentTerminalPoint != null)
				{
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)parentTerminalPoint;
					manager.ParentTerminalLeaderPoint = parentTerminalPoint;
					manager.MoveToState(new NoteLeaderToolDragLeaderParentPointState(base.Window));
					return;
				}
			}
			// A chosen note tag starts a leader at its attachment point and then looks for
			// geometry for the far end.
			if (handle != null && handle.SelectedTag != null)
			{
				manager.SelectedAnnotationTag = handle.SelectedTag;
				manager.FirstPickPoint = handle.SelectedTag.AttachmentPoint;
				manager.MoveToState(new NoteLeaderToolLookForGeometryState(base.Window));
			}
			else if (preselection == null || preselection is IDatum)
			{
				manager.TryGetAnnotationPlane().TryGetPointInPlane(cursorRay, out Point3D point);
				manager.DerivedStartPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(null, point);
				manager.FirstPickPoint = point;
				manager.MoveToState(new NoteLeaderToolLookForGeometryState(base.Window));
			}
			else
			{
				if (preselection is ITerminalLeaderPoint)
				{
					ITerminalLeaderPoint terminalPoint = preselection as ITerminalLeaderPoint;
					ILeader parent = ((IAnnotationLeaderPoint)terminalPoint).Parent;
					if (parent != null && terminalPoint == parent.StartTerminator)
					{
						((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)terminalPoint;
						manager.ParentTerminalLeaderPoint = terminalPoint;
						manager.MoveToState(new NoteLeaderToolDragLeaderParentPointState(base.Window));
						return;
					}
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)terminalPoint;
					manager.TerminalLeaderPoint = terminalPoint;
					((IHasSelection)CurrentContext).SingleSelection = (IEvaluation)terminalPoint;
					manager.MoveToState(new NoteLeaderToolMoveLeaderPointState(base.Window));
					return;
				}
				// Any other preselection is taken as the leader's end geometry, using the hit
				// point when hit data exists.
				Point3D? hitPoint = null;
				if (((IHasSelection)CurrentContext).PreselectionHit != null)
				{
					hitPoint = ((IHasSelection)CurrentContext).PreselectionHit.ApproximatePoint;
				}
				manager.DerivedEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(preselection, hitPoint);
				if (manager.DerivedEndPointGeometry != null)
				{
					IPlane plane = manager.TryGetAnnotationPlane();
					if (plane == null)
					{
						return;
					}
					if (!plane.TryGetPointInPlane(cursorRay, out Point3D point2))
					{
						return;
					}
					// The origin of the derived end geometry is preferred as the first pick point;
					// the cursor's plane point is used when no geometry is derived.
					Point3D? firstPoint = default(Point3D?);
					if (preselection != null)
					{
						IPointCurve derivedGeometry = manager.DerivedEndPointGeometry.GetDerivedGeometry(preselection.Context, false);
						if (derivedGeometry != null)
						{
							firstPoint = ((IHasOrigin)derivedGeometry).Origin;
						}
					}
					if (!firstPoint.HasValue)
					{
						firstPoint = point2;
					}
					manager.FirstPickPoint = firstPoint.Value;
					manager.MoveToState(new NoteLeaderToolLookForAnnotationState(base.Window));
				}
			}
		}
		public void Exit(ILeaderWorkflowManager tool)
		{
			((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter((ISelectionPostFilter)this, true);
			// Unsubscribes only when not nested, matching the subscription made in Enter.
			if (!tool.IsNested)
			{
				base.Window.PreselectionChanged -= new EventHandler(Window_PreselectionChanged);
			}
			if (handle != null)
			{
				handle.IsEnabled = false;
			}
		}
		public bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			return false;
		}
		public override bool ProcessEscape()
		{
			// When nested, Escape leaves the nested workflow and returns true; otherwise it
			// returns false.
			if (manager.IsNested)
			{
				manager.ExitNested();
				return true;
			}
			return false;
		}
		/// <summary>
		/// Rules apply in order and the first match decides. For example, a parent terminal point
		/// under a welding symbol is rejected before the ITerminalLeaderPoint rule could accept it,
		/// and a NoteHandleBox is accepted before the INote rule is reached.
		/// </summary>
		public bool IsValid(IEvaluation target, bool preselection)
		{
			if (target is IAbstractJogLeaderPoint)
			{
				return true;
			}
			if (target is NoteHandleBox)
			{
				if (target.GetParent<IWeldingSymbol>() != null)
				{
					return false;
				}
				return true;
			}
			if (target is IParentTerminalLeaderPoint && target.GetParent<IWeldingSymbol>() != null)
			{
				return false;
			}
			if (target is ITerminalLeaderPoint)
			{
				return true;
			}
			if (target is ILeader)
			{
				return true;
			}
			if (target is INote)
			{
				return false;
			}
			return DerivedPointGeometryFactory.IsValid(target);
		}
	}
}
