/*
 * Runs the drag phase that places the far end of a new note leader. On each pointer move it
 * projects the cursor ray onto the annotation plane and snaps the point, either to preselected
 * geometry or, with Shift held, to a horizontal, vertical or 45-degree line from the first pick
 * point. It then reapplies a ModifyAnnotationCommand that rebuilds the leader as a preview.
 * EndDrag completes that command and hands control back to NoteLeaderToolInitialState through the
 * workflow manager, while Escape or loss of the plane aborts it. Enter must run before any mouse
 * callback, because it stores the manager and the cached plane that every later step reads.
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
	internal class NoteLeaderToolDragCreatePointState : AbstractMouseInteractionHandler, IUIHandleState, IToolInternalState, ICustomRender, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, ISelectionPostFilter
	{
		/// <summary>
		/// Set by Enter and read by every later step for the first pick point, start geometry and
		/// selected annotation tag.
		/// </summary>
		private ILeaderWorkflowManager manager;
		private ICursorRay cursorRay;
		/// <summary>
		/// Latest cursor position in the plane, written by UpdateCursorPoint and read by
		/// TryGetExternalConnectGeometry.
		/// </summary>
		private Point3D cursorPt;
		/// <summary>
		/// Set by MouseDown; once true, OnMouseMove stops previewing and MouseMoved drives the
		/// updates.
		/// </summary>
		private bool isInDragMode;
		private bool isClickDrag;
		private bool preselectionWhileDragging;
		/// <summary>
		/// Plane of the selected annotation, cached in Enter; null when the leader starts from a
		/// free point, so the manager's plane is asked each time instead.
		/// </summary>
		private IPlane annotationPlane;
		/// <summary>
		/// True only when no plane was cached, because this state then depends on the manager's
		/// plane, which can disappear.
		/// </summary>
		public bool NeedsProtectionFromDisappearingPlane
		{
			get
			{
				if (annotationPlane != null)
				{
					return false;
				}
				return true;
			}
		}
		public void OnAnnotationPlaneAndParentGone()
		{
			manager.MoveToState(new NoteLeaderToolInitialState(base.Window));
			((ISessionCore)Session.Current).AbortCommand(false, false);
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
				return preselectionWhileDragging;
			}
		}
		public NoteLeaderToolDragCreatePointState(IInteractionWindow window) : base(window)
		{
		}
		public void Enter(ILeaderWorkflowManager manager)
		{
			this.manager = manager;
			preselectionWhileDragging = true;
			((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter((ISelectionPostFilter)this, true);
			if (manager.SelectedAnnotationTag != null)
			{
				annotationPlane = LeaderHelper.GetAnnotationPlaneFromEvaluation((IEvaluation)manager.SelectedAnnotationTag.Annotation);
			}
		}
		public void Exit(ILeaderWorkflowManager manager)
		{
			preselectionWhileDragging = false;
			((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter((ISelectionPostFilter)this, true);
			manager.Reset();
		}
		private void UpdateCursorPoint(ILine ray)
		{
			// A null ray falls back to the active view's current cursor ray.
			if (ray == null)
			{
				ray = ((IHostWindow)base.Window).ActiveView.CursorRay.Ray;
			}
			if (annotationPlane != null)
			{
				annotationPlane.TryGetPointInPlane(ray, out cursorPt);
			}
			else
			{
				manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursorPt);
			}
			// A non-empty preselection hit overrides the plane point, so the leader end snaps to
			// the geometry under the cursor.
			if (((IHasSelection)CurrentContext).PreselectionHit == null)
			{
				return;
			}
			if (!((IHasSelection)CurrentContext).PreselectionHit.IsEmpty)
			{
				cursorPt = ((IHasSelection)CurrentContext).PreselectionHit.ApproximatePoint;
			}
		}
		/// <summary>
		/// Snaps input to the plane's X axis, Y axis or a 45-degree diagonal through lastPoint,
		/// choosing by the in-plane offset. Example: an offset of (5, 1) has slope 0.2 and gives
		/// lastPoint + 5·DirX, while (3, 2) has slope 0.67 and takes the diagonal.
		/// </summary>
		public static Point3D GetOrthoPoint(IPlane plane, Point3D input, Point3D lastPoint)
		{
			Point3D point = ((IHasSurface)plane).ProjectPoint(lastPoint).Point;
			Point3D point2 = ((IHasSurface)plane).ProjectPoint(input).Point;
			Vector vector = point2 - point;
			vector = vector.RemoveComponent(((IHasFrame)plane).DirZ);
			double alongX = Vector.Dot(vector, ((IHasFrame)plane).DirX);
			double alongY = Vector.Dot(vector, ((IHasFrame)plane).DirY);
			if (alongX == 0.0 && alongY == 0.0)
			{
				return point2;
			}
			if (alongX == 0.0)
			{
				return point + ((IHasFrame)plane).DirY * alongY;
			}
			if (alongY == 0.0)
			{
				return point + ((IHasFrame)plane).DirX * alongX;
			}
			// The thresholds √2−1 ≈ 0.414 and √2+1 ≈ 2.414 are tan 22.5° and tan 67.5°, which
			// split the directions into eight 45-degree sectors.
			double sqrt2 = Math.Sqrt(2.0);
			double slope = Math.Abs(alongY / alongX);
			if (slope < sqrt2 - 1.0)
			{
				return point + ((IHasFrame)plane).DirX * alongX;
			}
			if (slope > sqrt2 + 1.0)
			{
				return point + ((IHasFrame)plane).DirY * alongY;
			}
			// Adding the signed unit X and Y directions gives a 45-degree direction in the
			// offset's quadrant, and input is projected onto the line through lastPoint along it.
			Point3D root = lastPoint;
			Vector vector2 = ((IHasFrame)plane).DirX * alongX;
			Direction direction = vector2.Direction;
			vector2 = ((IHasFrame)plane).DirY * alongY;
			vector2 = direction + vector2.Direction;
			return new Line(root, vector2.Direction).ProjectPoint(input).Point;
		}
		private IDerivedPointGeometry TryGetExternalConnectGeometry(ILine cursorRay)
		{
			UpdateCursorPoint(cursorRay);
			if (ModifierKeyHelper.IsPressed(Keys.Shift))
			{
				return DerivedPointGeometryFactory.TryCreatePointGeometry(null, GetOrthoPoint(annotationPlane ?? manager.TryGetAnnotationPlane(), cursorPt, manager.FirstPickPoint));
			}
			return DerivedPointGeometryFactory.TryCreatePointGeometry(((IHasSelection)CurrentContext).Preselection, cursorPt);
		}
		/// <summary>
		/// Returns true whenever an end geometry is created, even if the delegate later returns
		/// without adding a leader.
		/// </summary>
		private bool ApplyCommand(ILine ray)
		{
			IDerivedPointGeometry externalConnect = TryGetExternalConnectGeometry(ray);
			if (externalConnect == null)
			{
				return false;
			}
			ModifyAnnotationCommand command = new ModifyAnnotationCommand(base.Window, Resources.CreateNoteLeader);
			ModifyAnnotationDelegate modifyDelegate = delegate(ModifyAnnotationCommand cmd)
			{
				ILeader leader = null;
				if (manager.SelectedAnnotationTag != null)
				{
					if (!manager.CanModifyObject(manager.SelectedAnnotationTag.Annotation))
					{
						return;
					}
					// An annotation inside a dimension presentation gets its leader on the
					// enclosing framed parent, with a PointOnAnnotation at the tag as its start.
					IDimensionPresentation dimensionPresentation = ((IEvaluation)manager.SelectedAnnotationTag.Annotation).GetParent<IDimensionPresentation>();
					if (dimensionPresentation != null)
					{
						IFramedEvaluation framedParent = ((IEvaluation)dimensionPresentation).GetParent<IFramedEvaluation>();
						PointOnAnnotation attToPoint = new PointOnAnnotation(manager.SelectedAnnotationTag.Annotation, manager.SelectedAnnotationTag.Tag);
						leader = LeaderHelper.AddLeader((IEvaluation)framedParent, (IDerivedPointGeometry)attToPoint, externalConnect, true);
					}
					else
					{
						leader = LeaderHelper.AddLeader(manager.SelectedAnnotationTag.Annotation, manager.SelectedAnnotationTag.Tag, externalConnect);
					}
				}
				else
				{
					// A leader from a free start point needs both a plane and a parent, and the
					// parent must be modifiable.
					if (!manager.AnnotationPlaneAndParentAvailable)
					{
						return;
					}
					if (!manager.CanModifyObject(manager.TryGetAnnotationParent()))
					{
						return;
					}
					leader = LeaderHelper.AddLeader((IEvaluation)manager.TryGetAnnotationParent(), manager.DerivedStartPointGeometry, externalConnect, false);
				}
				if (leader != null)
				{
					// New leaders go on the root context's current layer.
					AppearanceHelper.SetLayer((IHasLayer)leader, ((IHasPresentation)((IHasRootContext)base.Window).RootContext).CurrentLayer);
				}
				command.CreatedLeader = leader;
			};
			command.ModifyDelegate = modifyDelegate;
			((IHostWindow)base.Window).Session.ApplyCommand((ICommand)command);
			return true;
		}
		/// <summary>
		/// The active part is switched to the root part for the apply and complete, and restored
		/// whether or not a command was applied.
		/// </summary>
		private bool CompleteCommand(ILine ray)
		{
			bool result = false;
			manager.SetActivePartRootPart();
			if (ApplyCommand(ray))
			{
				((IHostWindow)base.Window).Session.CompleteCommand(false, false);
				result = true;
			}
			manager.RestoreActivePart();
			return result;
		}
		public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			this.cursorRay = cursorRay;
			UpdateCursorPoint(cursorRay.Ray);
			// Before a press the preview follows the pointer here; after MouseDown the drag path
			// through MouseMoved takes over.
			if (!isInDragMode)
			{
				ApplyCommand(cursorRay.Ray);
			}
		}
		public override bool MouseMoved(ILine cursorRay)
		{
			UpdateCursorPoint(cursorRay);
			ApplyCommand(cursorRay);
			return false;
		}
		public override void EndDrag(ILine cursorRay)
		{
			base.EndDrag(cursorRay);
			CompleteCommand(cursorRay);
			if (manager.IsNested)
			{
				manager.MoveToState(new NoteLeaderToolInitialState(base.Window));
				manager.ExitNested();
			}
			else
			{
				manager.MoveToState(new NoteLeaderToolInitialState(base.Window));
			}
		}
		public override bool AbortMouseOperation()
		{
			return base.AbortMouseOperation();
		}
		public bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			return false;
		}
		public override void MouseDown(ILine cursorRay)
		{
			// Drag mode is entered unless isClickDrag is set.
			if (!isClickDrag)
			{
				isInDragMode = true;
			}
			base.MouseDown(cursorRay);
		}
		public override bool ProcessEscape()
		{
			// Both branches return to the initial state and abort; the result is false when nested
			// and true otherwise.
			if (manager.IsNested)
			{
				manager.MoveToState(new NoteLeaderToolInitialState(base.Window));
				((ISessionCore)Session.Current).AbortCommand(false, false);
				return false;
			}
			manager.MoveToState(new NoteLeaderToolInitialState(base.Window));
			((ISessionCore)Session.Current).AbortCommand(false, false);
			return true;
		}
		public bool IsVisible
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Accepts only targets the factory can turn into point geometry, matching what
		/// TryGetExternalConnectGeometry uses.
		/// </summary>
		public bool IsValid(IEvaluation target, bool preselection)
		{
			return DerivedPointGeometryFactory.IsValid(target);
		}
	}
}
