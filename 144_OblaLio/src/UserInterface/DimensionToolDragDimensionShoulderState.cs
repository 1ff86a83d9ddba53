/*
 * Handles the mouse while a dimension shoulder is being dragged, as one state of the dimension
 * tool's workflow. Each press or move projects the cursor, reapplies the modify command and
 * registers the handle again with the active tool. Releasing the drag completes the command and,
 * on success, returns to the look-for-first-reference state. A double click or a fresh click
 * aborts the command and returns there.
 */
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace OblaLio.UserInterface
{
	public partial class DimensionTool
	{
		public partial class DimensionToolDragDimensionShoulderState : AbstractMouseInteractionHandler, IDimensionStateHandle
		{
			/// <summary>
			/// Workflow manager handed in by Enter; every state change and the reset of the dragged
			/// note go through it.
			/// </summary>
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

			public DimensionToolDragDimensionShoulderState(IInteractionWindow window) :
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

			public void Enter(IDimensionWorkflowManager manager)
			{
				// Registration with the manager happens only when the dragged note has an attached
				// leader curve; otherwise Enter returns without filtering.
				IDimensionPresentation dimPresentation;
				if (!DimensionTextHelper.TryGetAttachedLeaderCurve(manager.DraggedNote,
																   out dimPresentation))
					return;

				this.manager = manager;
				manager.FilterOnEnter(this);
			}

			public void Exit(IDimensionWorkflowManager manager)
			{
				manager.FilterOnExit(this);
				RemoveRendering();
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
				// The handle is removed before it is added, so after each update it is registered
				// with the active tool from the new position.
				RemoveRendering();
				AddRendering();
			}
			void Abort()
			{
				Session.Current.AbortCommand();
				GotoInitialState();
			}
			void GotoInitialState()
			{
				// Clearing the dragged note before switching leaves the next state with no note
				// from this drag.
				manager.DraggedNote = null;
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(Window));
			}

			void CompleteNoteMovement()
			{
				if (CompleteCommand())
					GotoInitialState();
			}
		}
	}
}
