/*
 * Handles dragging a dimension's zigzag break handle, which moves where the break line sits along
 * the dimension curve. Each press or move projects the cursor onto the plane of the handle's
 * grandparent. It then applies a ModifyDimensionCommand whose callback turns the drag offset into
 * a new break location. Releasing completes the command and returns to the
 * look-for-first-reference state; escape, double click or a new click abort it.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace OblaLio.UserInterface
{
	public partial class DimensionTool
	{
		public class DimensionToolDragZigZagHandleState : AbstractMouseInteractionHandler, IDimensionStateHandle
		{
			IDimensionWorkflowManager manager;
			Point3D cursorPosition;
			ILine currentCursorRay;
			public bool NeedsProtectionFromDisappearingPlane
			{
				get
				{
					return false;
				}
			}

			public DimensionToolDragZigZagHandleState(IInteractionWindow window) :
				base(window)
			{
			}

			public void OnAnnotationPlaneAndParentGone()
			{
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(Window));
				Session.Current.AbortCommand();
			}

			public void RemoveRendering()
			{
				Window.ActiveTool.RemoveHandle(this);
			}
			public void AddRendering()
			{
				Window.ActiveTool.AddHandle(this);
			}

			/// <summary>
			/// Enter only keeps the manager and Exit does nothing, so this state neither filters
			/// nor registers a handle.
			/// </summary>
			public void Enter(IDimensionWorkflowManager manager)
			{
				this.manager = manager;
			}

			public bool Render(IGraphics render, double pixelSize, bool highLight)
			{
				return false;
			}

			public void Exit(IDimensionWorkflowManager manager)
			{
			}

			public override bool DoubleClick(MouseEventArgs e)
			{
				Abort();
				return true;
			}

			public override void StartClick(ILine cursorRay)
			{
				Abort();
			}

			public override void MouseDown(ILine cursorRay)
			{
				Refresh(cursorRay);
			}

			public override bool MouseMoved(ILine cursorRay)
			{
				Refresh(cursorRay);
				return false;
			}

			public override void EndDrag(ILine cursorRay)
			{
				CompleteNoteMovement();
			}

			public override bool AbortMouseOperation()
			{
				return base.AbortMouseOperation();
			}

			void Refresh(ILine cursorRay)
			{
				UpdateCursorPoint(cursorRay);
				ApplyCommand();
			}
			void Abort()
			{
				Session.Current.AbortCommand();
				GotoInitialState();
			}
			void GotoInitialState()
			{
				manager.DraggedNote = null;
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(Window));
			}

			void CompleteNoteMovement()
			{
				if (CompleteCommand())
					GotoInitialState();
			}

			/// <summary>
			/// The break location is a proportion of the curve. Its parameter is shifted by the
			/// parameter change the offset causes at the anchor, converted back to a proportion and
			/// clamped to [0, 1], so dragging past an end pins the break there: 1.2 becomes 1.0.
			/// </summary>
			static void Drag(IDimensionBreakZigZagHandle draggedNote, IDimensionPresentation dimPresent,
				Point3D anchorPoint, Vector translationOffset)
			{
				if (draggedNote == null || dimPresent == null)
					return;

				var textPos = dimPresent.TextPosition + translationOffset;
			
				var dimCurve = dimPresent.DimensionCurve;
				if (dimCurve == null)
					return;

				var interval = dimCurve.Interval;
				// An empty or zero-length interval leaves the break location unchanged.
				if (interval.IsEmpty || interval.IsZero)
					return;

				double bkLocn = dimPresent.Definition.BreakLineLocation;
				double draggedHereParam = dimCurve.EvalProportion(bkLocn).Param;
				var translation = dimCurve.ProjectPointToCurve(anchorPoint + translationOffset).Param -
					dimCurve.ProjectPointToCurve(anchorPoint).Param;
				draggedHereParam += translation;
				var newBreakLoc = interval.GetProportion(draggedHereParam);

				if (newBreakLoc < 0.0)
					newBreakLoc = 0.0;
				else if (newBreakLoc > 1.0)
					newBreakLoc = 1.0;
				dimPresent.Definition.BreakLineLocation = newBreakLoc;

			}

			/// <summary>
			/// Command callback; it changes nothing when no zigzag handle is dragged, the handle
			/// has no dimension presentation, or there is no root context.
			/// </summary>
			void DragLinearText(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				var breakZigHandle = manager.DraggedZigZagHandle;
				if (breakZigHandle == null)
					return;
				var dimPresent = breakZigHandle.GetParent<IDimensionPresentation>();
				if (dimPresent == null)
					return;

				var context = Window.GetActiveContext<IRootContext>();
				if (context == null) return;

				var translationOffset = cursorPosition - manager.FirstProjectedPickPoint;
				Drag(manager.DraggedZigZagHandle, dimPresent, manager.FirstProjectedPickPoint, translationOffset);
			}

			bool ApplyCommand()
			{
				// A new command is built on every call, with this callback and the drag-text
				// resource label.
				return Window.Session.ApplyCommand(new ModifyDimensionCommand(Window, DragLinearText, OblaLio.Properties.Resources.DragDimensionText));
			}

			bool CompleteCommand()
			{
				return ApplyCommand() && Window.Session.CompleteCommand();
			}

			void UpdateCursorPoint(ILine ray)
			{
				if (ray == null)
					ray = Window.ActiveView.CursorRay.Ray;
				// The projection plane comes from the handle's parent's parent; a ray that misses
				// it leaves cursorPosition unchanged.
				var plane = new Plane(manager.DraggedZigZagHandle.Parent.Parent.Plane);
				if (plane.TryGetPointInPlane(ray, out var projected))
					cursorPosition = projected;
				currentCursorRay = ray;
			}
			/// <summary>
			/// Escape aborts the command, returns to the initial state and reports true.
			/// </summary>
			public override bool ProcessEscape()
			{
				Session.Current.AbortCommand();
				GotoInitialState();
				return true;
			}

			public bool CanAcceptHandleMessages
			{
				get
				{
					return false;
				}
			}
			public bool IsValid(IEvaluation target, bool preselection)
			{
				return false;
			}
		}
	}
}
