/*
 * Four nested drag states of the dimension tool let the user drag one part of an existing
 * dimension: the note shoulder, the dimension curve text, an extension line, or an extension line
 * jog point. Each state gets the workflow manager in Enter, and on every mouse down or move it
 * projects the cursor ray onto the annotation plane into cursorPosition and currentCursorRay. It
 * then applies a ModifyDimensionCommand whose callback rebuilds the geometry from those two
 * fields, so the cursor must be updated before the command runs. EndDrag completes the command and
 * goes back to a fresh DimensionToolLookForFirstReferenceState. Double-click, a new click and
 * Escape abort the command and go back the same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.SessionCore;


namespace OblaLio.UserInterface
{
	public partial class DimensionTool : DynamicDatumTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, IMiniToolbar, IJournalValidateClassProvider, ICustomSelection, IHasToolProperties
	{
		public partial class DimensionToolDragDimensionShoulderState : AbstractMouseInteractionHandler, IDimensionStateHandle, IDrag, ICustomRender
		{
			/// <summary>
			/// Command callback for a shoulder drag. It shifts the shoulder's base and termination
			/// points by the cursor's offset from the drag anchor and projects them onto the
			/// handle's line. It then picks a Meet, Negative, Positive or null shoulder setting and
			/// writes a modified copy of the evaluated frame back to the note. The loop body runs
			/// once, and each break leaves early with whatever frame was last assigned.
			/// </summary>
			private void DragDimensionShoulder(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				while (true)
				{
					IGeneralNoteShoulderHandleBox shoulderHandle = this.manager.ShoulderHandle;
					INote draggedNote = this.manager.DraggedNote;
                    // Of the three outputs, the first is used as the base point and the third as
                    // the termination point; both are read through Value with no check.
                    PlanarDimensionDisplayHelper.GetShoulderPoints(draggedNote, out var maySecondPoint, out var maybeBasePoint, out var mayPoint);
                    Point3D terminationPoint = mayPoint.Value;
					Point3D basePoint = maySecondPoint.Value;
					Vector directionVector = terminationPoint - basePoint;
					Direction directionOfTermination = directionVector.Direction;
					IDimensionCurveNoteFrame data = (((IAnnotation)draggedNote).EvaluatedFrame as IDimensionCurveNoteFrame);
					// curvePoint is the note's point on the dimension curve; once projected onto
					// the shoulder line it acts as the pivot between the two shoulder sides.
					data.TryGetPointOnCurve((IAnnotation)draggedNote, out var curvePoint);
					((IAnnotation)draggedNote).EvaluatedFrame = (IEvaluatedAnnotationFrame)data.CreateModifiedCopy(null);
					PlanarDimensionDisplayHelper.GetCurrentShoulderData(draggedNote);
					// If the frame does not allow a shoulder drag between these points, the note
					// keeps the frame copy assigned just above.
					if (!data.CanDragShoulder((IAnnotation)draggedNote, basePoint, terminationPoint))
					{
						break;
					}
					IDetailSettings settings = DetailSettingsHelper.GetSettings(draggedNote);
					double leaderTextBoxGap = settings.LeaderTextBoxGap;
					double defaultLeaderShoulderLength = settings.DefaultLeaderShoulderLength;
					// The drag axis runs from the handle's opposite location to its location; a
					// zero-length handle has no direction, so the method stops.
					directionVector = (shoulderHandle.GetLocation(0.0) - shoulderHandle.GetOppositeLocation(0.0));
					Direction direction = directionVector.Direction;
					if (direction.IsZero)
					{
						break;
					}
					// All moved points are projected onto this line through the handle, so the
					// shoulder ends stay on one straight axis whatever way the cursor wanders.
					Line project = new Line(shoulderHandle.GetLocation(0.0), direction);
					curvePoint = ((IHasCurve)project).ProjectPoint(curvePoint).Point;
					// Both ends move by the same cursor offset from the anchor; e.g. anchor
					// (0,0,0), cursor (5,2,0), base (10,0,0) gives (15,2,0) before projection onto
					// the axis.
					directionVector = (cursorPosition - manager.AnchorPointForDragging);
					Point3D movedBasePoint = basePoint + directionVector;
					movedBasePoint = ((IHasCurve)project).ProjectPoint(movedBasePoint).Point;
					Point3D movedTerminationPoint = terminationPoint + directionVector;
					movedTerminationPoint = ((IHasCurve)project).ProjectPoint(movedTerminationPoint).Point;
					// If the directions from the two moved ends toward the curve point are
					// opposite, the curve point lies between the ends.
					directionVector = (curvePoint - movedBasePoint);
					Direction baseToCurve = directionVector.Direction;
					directionVector = (curvePoint - movedTerminationPoint);
					Direction terminationToCurve = directionVector.Direction;
					directionVector = (movedTerminationPoint - movedBasePoint);
					_ = directionVector.Direction;
					directionVector = (movedBasePoint - curvePoint);
					// Each side's length is its distance from the curve point less the text box
					// gap; e.g. distance 20 and gap 2 give 18.
					double baseLength = directionVector.Magnitude - leaderTextBoxGap;
					directionVector = (movedTerminationPoint - curvePoint);
					double terminationLength = directionVector.Magnitude - leaderTextBoxGap;
					double hitRadius = ((IHostWindow)base.Window).ActiveView.CalculateHitRadius(currentCursorRay);
					// When the pivot falls between the ends, or either side is within the hit
					// radius, the shoulder collapses to Meet with length 0.
					if (baseToCurve.IsOppositeTo(terminationToCurve) || baseLength <= hitRadius || terminationLength <= hitRadius)
					{
						data = (IDimensionCurveNoteFrame)data.CreateModifiedCopy(new DimensionShoulderData(DimensionShoulderPosition.Meet, 0.0));
						((IAnnotation)draggedNote).EvaluatedFrame = (IEvaluatedAnnotationFrame)data;
						break;
					}
					DimensionShoulderData? shoulderData;
					// The shorter side sets the length. For example, base 18 and termination 6
					// give Negative with length 6, while base 4 and termination 9 give Positive
					// with length 4.
					if (baseLength > terminationLength)
					{
						shoulderData = new DimensionShoulderData(DimensionShoulderPosition.Negative, terminationLength);
						DimensionShoulderPosition? defaultShoulderPosition = data.DefaultShoulderPosition;
						// Near the default length the setting is dropped to null; e.g. default 5,
						// length 6, hit radius 1.5 gives |5-6| = 1 ≤ 1.5, so null is passed
						// instead of an explicit length.
						if (defaultShoulderPosition.HasValue && data.DefaultShoulderPosition == DimensionShoulderPosition.Negative && Math.Abs(defaultLeaderShoulderLength - terminationLength) <= hitRadius)
						{
							shoulderData = null;
						}
						((IAnnotation)draggedNote).EvaluatedFrame = (IEvaluatedAnnotationFrame)data.CreateModifiedCopy(shoulderData);
					}
					else
					{
						shoulderData = new DimensionShoulderData(DimensionShoulderPosition.Positive, baseLength);
						DimensionShoulderPosition? defaultShoulderPosition = data.DefaultShoulderPosition;
						if (defaultShoulderPosition.HasValue && data.DefaultShoulderPosition == DimensionShoulderPosition.Positive && Math.Abs(defaultLeaderShoulderLength - baseLength) <= hitRadius)
						{
							shoulderData = null;
						}
						data = (IDimensionCurveNoteFrame)data.CreateModifiedCopy(shoulderData);
						((IAnnotation)draggedNote).EvaluatedFrame = (IEvaluatedAnnotationFrame)data;
					}
					break;
				}
			}

			/// <summary>
			/// Hands a new ModifyDimensionCommand to the session, with DragDimensionShoulder as the
			/// callback that does the actual change.
			/// </summary>
			private bool ApplyCommand()
			{
				return ((IHostWindow)base.Window).Session.ApplyCommand(new ModifyDimensionCommand(base.Window, DragDimensionShoulder, Resources.DragDimensionShoulder));
			}

			/// <summary>
			/// Completion is tried only after a successful apply; a false result keeps callers in
			/// the drag state.
			/// </summary>
			private bool CompleteCommand()
			{
				if (ApplyCommand())
				{
					return ((IHostWindow)base.Window).Session.CompleteCommand(false, false);
				}
				return false;
			}

			/// <summary>
			/// A null ray is replaced by the view's current cursor ray. The ray is projected onto
			/// the plane through the note frame's origin with DirZ as normal. If the projection
			/// fails, cursorPosition keeps its last value, but the new ray is still stored.
			/// </summary>
			private void UpdateCursorPoint(ILine ray)
			{
				while (true)
				{
					if (ray == null)
					{
						ray = ((IHostWindow)base.Window).ActiveView.CursorRay.Ray;
					}
					if (((IPlane)new Plane(((IAnnotation)manager.DraggedNote).Frame.Origin, ((IAnnotation)manager.DraggedNote).Frame.DirZ)).TryGetPointInPlane(ray, out var projected))
						cursorPosition = projected;
					currentCursorRay = ray;
					break;
				}
			}

			/// <summary>
			/// Escape aborts the running command and resets the workflow; returning true marks the
			/// key as handled.
			/// </summary>
			public override bool ProcessEscape()
			{
				((ISessionCore)Session.Current).AbortCommand(false, false);
				GotoInitialState();
				return true;
			}

			public bool CanAcceptHandleMessages => false;

			public bool Render(IGraphics render, double pixelSize, bool highLight)
			{
				return false;
			}

			public bool IsValid(IEvaluation target, bool preselection)
			{
				return false;
			}
        }

		/// <summary>
		/// Drag state that moves the text position of a dimension along and away from its dimension
		/// curve, following the cursor.
		/// </summary>
		public class DimensionToolDragDimensionCurveState : AbstractMouseInteractionHandler, IDimensionStateHandle, IDrag, ICustomRender
		{
			/// <summary>
			/// Set in Enter; every callback and cursor update reads the dragged handles and the
			/// first pick point from it.
			/// </summary>
			private IDimensionWorkflowManager manager;

			/// <summary>
			/// Last cursor point on the dimension plane, set by UpdateCursorPoint and used as a
			/// fallback when the callback's own projection fails.
			/// </summary>
			private Point3D cursorPosition;

			private ILine currentCursorRay;

			public bool NeedsProtectionFromDisappearingPlane => false;

			public DimensionToolDragDimensionCurveState(IInteractionWindow window)
				: base(window)
			{
			}

			/// <summary>
			/// Unlike Abort, this switches state before aborting and leaves DraggedNote as it is.
			/// </summary>
			public void OnAnnotationPlaneAndParentGone()
			{
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(base.Window));
				((ISessionCore)Session.Current).AbortCommand(false, false);
			}

			public void RemoveRendering()
			{
				((IHandleSite)((IHostWindow)base.Window).ActiveTool).RemoveHandle(this);
			}

			public void AddRendering()
			{
				((IHandleSite)((IHostWindow)base.Window).ActiveTool).AddHandle(this);
			}

			/// <summary>
			/// The manager must be stored before FilterOnEnter, since later calls go through this
			/// field. This state registers its handle on entry, while the extension line and jog
			/// states do so only on their first Refresh.
			/// </summary>
			public void Enter(IDimensionWorkflowManager manager)
			{
				this.manager = manager;
				manager.FilterOnEnter(this);
				AddRendering();
			}

			public bool Render(IGraphics render, double pixelSize, bool highLight)
			{
				return true;
			}

			/// <summary>
			/// Undoes Enter in reverse order: the handle is removed first, then the filter.
			/// </summary>
			public void Exit(IDimensionWorkflowManager manager)
			{
				RemoveRendering();
				manager.FilterOnExit(this);
			}

			/// <summary>
			/// A double-click during a drag cancels it instead of committing.
			/// </summary>
			public override bool DoubleClick(MouseEventArgs e)
			{
				Abort();
				return true;
			}

			/// <summary>
			/// Starting a new click while dragging also cancels the current drag.
			/// </summary>
			public override void StartClick(ILine cursorRay)
			{
				Abort();
			}

			public override void MouseDown(ILine cursorRay)
			{
				Refresh(cursorRay);
			}

			/// <summary>
			/// Each move re-runs the whole command from the newest cursor; false is always
			/// returned.
			/// </summary>
			public override bool MouseMoved(ILine cursorRay)
			{
				Refresh(cursorRay);
				return false;
			}

			/// <summary>
			/// Releasing the mouse commits the drag.
			/// </summary>
			public override void EndDrag(ILine cursorRay)
			{
				CompleteNoteMovement();
			}

			/// <summary>
			/// The cursor fields are updated first because the command callback reads them when
			/// ApplyCommand runs.
			/// </summary>
			private void Refresh(ILine cursorRay)
			{
				UpdateCursorPoint(cursorRay);
				ApplyCommand();
			}

			private void Abort()
			{
				((ISessionCore)Session.Current).AbortCommand(false, false);
				GotoInitialState();
			}

			/// <summary>
			/// Clears the dragged note and installs a new first-reference state built on the same
			/// window.
			/// </summary>
			private void GotoInitialState()
			{
				manager.DraggedNote = null;
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(base.Window));
			}

			/// <summary>
			/// The state only resets when completion succeeds; on failure it stays active with the
			/// command still open.
			/// </summary>
			private void CompleteNoteMovement()
			{
				if (CompleteCommand())
				{
					GotoInitialState();
				}
			}

			/// <summary>
			/// The new text position is the first pick point projected onto the dimension curve,
			/// plus the in-plane offset from the pick to the cursor. Radius and diameter dimensions
			/// may mirror it through the centre, and it may snap to nearby dimensions before it is
			/// stored.
			/// </summary>
			private void DragDimensionCurve(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				while (true)
				{
					IDimensionPresentation dimensionCurveHandle = manager.DimensionCurveHandle.Parent;
					// With no root context there are no snap settings to read, so nothing is
					// changed.
					IInteractionContext context = base.Window.GetActiveContext<IRootContext>();
					if (context == null)
					{
						break;
					}
					IPlane plane = ((IPlanarEvaluation)dimensionCurveHandle).Plane;
					// The first pick point is pushed onto the plane along the cursor ray's
					// direction; with no plane or a failed projection it is used as is.
					if ((object)plane == null || !plane.TryGetPointInPlane(new Line(manager.FirstProjectedPickPoint, currentCursorRay.Direction), out var pickInPlane))
					{
						pickInPlane = manager.FirstProjectedPickPoint;
					}
					// With no plane or a failed projection, the cursor falls back to the
					// cursorPosition stored by UpdateCursorPoint.
					if ((object)plane == null || !plane.TryGetPointInPlane(currentCursorRay, out var cursorInPlane))
					{
						cursorInPlane = cursorPosition;
					}
					IDiaRadDimensionGeometry diaRadGeometry = ((IEvaluationWithDimensionCurve)dimensionCurveHandle).CalculateGeometry() as IDiaRadDimensionGeometry;
					ITrimmedCurve dimensionCurve = ((IEvaluationWithDimensionCurve)dimensionCurveHandle).DimensionCurve;
					if (dimensionCurve == null)
					{
						break;
					}
					// E.g. the pick projects to (10,0,0) on the curve and the cursor moved by
					// (0,3,0) from the pick, so the text goes to (10,3,0).
					Point3D point = dimensionCurve.ProjectPointToCurve(pickInPlane).Point;
					Vector vector = cursorInPlane - pickInPlane;
					Point3D textPosition = point + vector;
					// For radius and diameter geometry, if the current text sits on the opposite
					// side of the centre from the projected curve point, the new position is
					// mirrored through the centre. E.g. centre at the origin and text (4,0,0):
					// magnitude 4, direction (-1,0,0), result (-4,0,0).
					if (diaRadGeometry != null)
					{
						Direction direction = (((IEvaluationWithDimensionCurve)dimensionCurveHandle).TextPosition - ((IHasMeasurementCenter)diaRadGeometry).CenterPoint).Direction;
						Direction direction2 = (point - ((IHasMeasurementCenter)diaRadGeometry).CenterPoint).Direction;
						// A projected point at the centre has no direction, so it is excluded from
						// the side test.
						if (!direction2.IsZero && direction.IsOppositeTo(direction2))
						{
							double magnitude = (textPosition - ((IHasMeasurementCenter)diaRadGeometry).CenterPoint).Magnitude;
							textPosition += 2.0 * magnitude * (((IHasMeasurementCenter)diaRadGeometry).CenterPoint - textPosition).Direction;
						}
					}
					// Snapping only happens with endpoint snapping on; the hit distance is
					// measured at the stored cursorPosition.
					bool snapEndpoint = context.SnapManager.SnapSettings.SnapEndpoint;
					double hitDistance = context.SnapManager.HitDistance(cursorPosition);
					if (snapEndpoint && DimensionUIHelper.TrySnapToDimensions(dimensionCurveHandle, textPosition, hitDistance, out var snapPoint))
					{
						textPosition = snapPoint;
					}
					((IEvaluationWithDimensionCurve)dimensionCurveHandle).TextPosition = textPosition;
					break;
				}
			}

			private bool ApplyCommand()
			{
				return ((IHostWindow)base.Window).Session.ApplyCommand(new ModifyDimensionCommand(base.Window, DragDimensionCurve, Resources.DragDimensionCurve));
			}

			private bool CompleteCommand()
			{
				if (ApplyCommand())
				{
					return ((IHostWindow)base.Window).Session.CompleteCommand(false, false);
				}
				return false;
			}

			private void UpdateCursorPoint(ILine ray)
			{
				while (true)
				{
					if (ray == null)
					{
						ray = ((IHostWindow)base.Window).ActiveView.CursorRay.Ray;
					}
					// The projection plane is a new Plane built from the dimension presentation's
					// own plane.
					if (((IPlane)new Plane(((IPlanarEvaluation)manager.DimensionCurveHandle.Parent).Plane)).TryGetPointInPlane(ray, out var projected))
						cursorPosition = projected;
					currentCursorRay = ray;
					break;
				}
			}

			public override bool ProcessEscape()
			{
				((ISessionCore)Session.Current).AbortCommand(false, false);
				GotoInitialState();
				return true;
			}

			public bool CanAcceptHandleMessages => false;

			public bool IsValid(IEvaluation target, bool preselection)
			{
				return false;
			}
		}

		/// <summary>
		/// Drag state that moves the start or end extension line of a dimension. It sets the R2 and
		/// R1 offsets from the cursor in two passes, so that a snap found on the trimmed display
		/// also governs the full display.
		/// </summary>
		public class DimensionToolDragDimensionExtensionLineState : AbstractMouseInteractionHandler, IDimensionStateHandle, IDrag, ICustomRender
		{
			private IDimensionWorkflowManager manager;

			private Point3D cursorPosition;

			private ILine currentCursorRay;

			public bool NeedsProtectionFromDisappearingPlane => false;

			public DimensionToolDragDimensionExtensionLineState(IInteractionWindow window)
				: base(window)
			{
			}

			public void OnAnnotationPlaneAndParentGone()
			{
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(base.Window));
				((ISessionCore)Session.Current).AbortCommand(false, false);
			}

			public void RemoveRendering()
			{
				((IHandleSite)((IHostWindow)base.Window).ActiveTool).RemoveHandle(this);
			}

			public void AddRendering()
			{
				((IHandleSite)((IHostWindow)base.Window).ActiveTool).AddHandle(this);
			}

			/// <summary>
			/// No rendering is added here; the first Refresh registers the handle.
			/// </summary>
			public void Enter(IDimensionWorkflowManager manager)
			{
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

			/// <summary>
			/// After each apply the handle is removed and added again, so it is re-registered with
			/// the active tool on every drag step.
			/// </summary>
			private void Refresh(ILine cursorRay)
			{
				UpdateCursorPoint(cursorRay);
				ApplyCommand();
				RemoveRendering();
				AddRendering();
			}

			private void Abort()
			{
				((ISessionCore)Session.Current).AbortCommand(false, false);
				GotoInitialState();
			}

			private void GotoInitialState()
			{
				manager.DraggedNote = null;
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(base.Window));
			}

			private void CompleteNoteMovement()
			{
				if (CompleteCommand())
				{
					GotoInitialState();
				}
			}

			/// <summary>
			/// Reads the text base and termination locations, the extension line anchor and the
			/// extension direction, from oldData when given or from freshly calculated display
			/// data. Any failed lookup leaves the offsets untouched and isSnap false. When
			/// useHitRadius is false, a null hit radius is passed to both helpers.
			/// </summary>
			private void DragDimensionExtensionLine(IDimensionCurveDisplay oldData, bool useHitRadius, out bool isSnap)
			{
				while (true)
				{
					// isSnap is cleared first so every early exit reports no snap.
					isSnap = false;
					double? hitRadius = null;
					if (useHitRadius)
					{
						hitRadius = ((IHostWindow)base.Window).ActiveView.CalculateHitRadius(currentCursorRay);
					}
					bool isStartExtension = manager.DimensionExtensionPointHandle.IsStartExtension;
					IDimensionPresentation parent = manager.DimensionExtensionPointHandle.Parent.Parent;
					if (!DimensionCreationHelper.TryGetDimensionExtensionLineLocation(isStartExtension, false, parent.DimensionGraphics, out var textBasePoint))
					{
						break;
					}
					if (!DimensionCreationHelper.TryGetDimensionExtensionLineLocation(isStartExtension, true, parent.DimensionGraphics, out var textTerminationPoint))
					{
						break;
					}
					if (!DimensionCreationHelper.TryGetDimensionExtensionLineGeometryPoint(isStartExtension, oldData ?? ((IEvaluationWithDimensionCurve)parent).CalculateDisplay(), out var anchor))
					{
						break;
					}
					if (!DimensionCreationHelper.TryGetDimensionExtensionLineExtensionDirection(isStartExtension, oldData != null ? ((IDimensionDisplayData)oldData).Geometry : ((IEvaluationWithDimensionCurve)parent).CalculateGeometry(), out var extensionDirection))
					{
						break;
					}
					double extensionLineGap = DetailSettingsHelper.GetSettings(parent).ExtensionLineGap;
					if (DimensionCreationHelper.DragDimensionExtensionLineR2(parent, oldData ?? ((IEvaluationWithDimensionCurve)parent).CalculateDisplay(), isStartExtension, cursorPosition, textBasePoint, textTerminationPoint, anchor, extensionDirection, hitRadius, out var newOffsetR2))
					{
						// A successful R2 drag that returns no offset counts as a snap, and the
						// stored R2 offset becomes null.
						isSnap = !newOffsetR2.HasValue;
						if (isStartExtension)
						{
							parent.StartExtensionLineOffsetR2 = newOffsetR2;
						}
						else
						{
							parent.EndExtensionLineOffsetR2 = newOffsetR2;
						}
						// The R1 offset is computed from the same points plus the extension line
						// gap setting, but it is only kept while an R2 offset exists; otherwise it
						// is cleared to null as well.
						double? offset = DimensionCreationHelper.DragDimensionExtensionLineR1(textBasePoint, textTerminationPoint, anchor, extensionDirection, cursorPosition, extensionLineGap, hitRadius);
						if (isStartExtension)
						{
							parent.StartExtensionLineOffset = (newOffsetR2.HasValue ? offset : null);
						}
						else
						{
							parent.EndExtensionLineOffset = (newOffsetR2.HasValue ? offset : null);
						}
					}
					break;
				}
			}

			/// <summary>
			/// First pass works on the trimmed display with the hit radius, then the parent is
			/// updated, and a second pass works on the new full display. The second pass uses the
			/// hit radius only if the first pass snapped. E.g. a snapped first pass keeps snapping
			/// tolerance in the second, while a free first pass makes the second pass exact.
			/// </summary>
			private void DragDimensionExtensionLineComplex(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				while (true)
				{
					IDimensionPresentation parent = manager.DimensionExtensionPointHandle.Parent.Parent;
					DragDimensionExtensionLine(((IEvaluationWithDimensionCurve)parent).CalculateTrimmedDisplay(), true, out var isSnap);
					((IEvaluation)parent).Update();
					DragDimensionExtensionLine(((IEvaluationWithDimensionCurve)parent).CalculateDisplay(), isSnap, out var _);
					break;
				}
			}

			private bool ApplyCommand()
			{
				// Each apply runs the two-pass callback through the session as a
				// ModifyDimensionCommand.
				return ((IHostWindow)base.Window).Session.ApplyCommand(new ModifyDimensionCommand(base.Window, DragDimensionExtensionLineComplex, Resources.DragDimensionShoulder));
			}

			private bool CompleteCommand()
			{
				if (ApplyCommand())
				{
					return ((IHostWindow)base.Window).Session.CompleteCommand(false, false);
				}
				return false;
			}

			private void UpdateCursorPoint(ILine ray)
			{
				while (true)
				{
					if (ray == null)
					{
						ray = ((IHostWindow)base.Window).ActiveView.CursorRay.Ray;
					}
					// Projects onto the plane of the dimension that owns the dragged extension
					// point handle.
					if (((IPlane)new Plane(((IPlanarEvaluation)manager.DimensionExtensionPointHandle.Parent.Parent).Plane)).TryGetPointInPlane(ray, out var projected))
						cursorPosition = projected;
					currentCursorRay = ray;
					break;
				}
			}

			public override bool ProcessEscape()
			{
				((ISessionCore)Session.Current).AbortCommand(false, false);
				GotoInitialState();
				return true;
			}

			public bool CanAcceptHandleMessages => false;

			public bool Render(IGraphics render, double pixelSize, bool highLight)
			{
				return false;
			}

			public bool IsValid(IEvaluation target, bool preselection)
			{
				return false;
			}
		}

		/// <summary>
		/// Drag state that moves one jog vertex of an extension line, or, on radial dimensions with
		/// index -1, the foreshortened centre.
		/// </summary>
		public class DimensionToolDragDimensionJogPointState : AbstractMouseInteractionHandler, IDimensionStateHandle, IDrag, ICustomRender
		{
			private IDimensionWorkflowManager manager;

			private Point3D cursorPosition;

			private ILine currentCursorRay;

			public bool NeedsProtectionFromDisappearingPlane => false;

			public DimensionToolDragDimensionJogPointState(IInteractionWindow window)
				: base(window)
			{
			}

			public void OnAnnotationPlaneAndParentGone()
			{
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(base.Window));
				((ISessionCore)Session.Current).AbortCommand(false, false);
			}

			public void RemoveRendering()
			{
				((IHandleSite)((IHostWindow)base.Window).ActiveTool).RemoveHandle(this);
			}

			public void AddRendering()
			{
				((IHandleSite)((IHostWindow)base.Window).ActiveTool).AddHandle(this);
			}

			public void Enter(IDimensionWorkflowManager manager)
			{
				this.manager = manager;
				// No rendering is added here; the first Refresh registers the handle.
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
				CompleteJogMovement();
			}

			public override bool AbortMouseOperation()
			{
				return base.AbortMouseOperation();
			}

			/// <summary>
			/// Same order as the extension line state: cursor, command, then handle
			/// re-registration.
			/// </summary>
			private void Refresh(ILine cursorRay)
			{
				UpdateCursorPoint(cursorRay);
				ApplyCommand();
				RemoveRendering();
				AddRendering();
			}

			private void Abort()
			{
				((ISessionCore)Session.Current).AbortCommand(false, false);
				GotoInitialState();
			}

			private void GotoInitialState()
			{
				manager.DraggedNote = null;
				manager.MoveToState(new DimensionToolLookForFirstReferenceState(base.Window));
			}

			private void CompleteJogMovement()
			{
				if (CompleteCommand())
				{
					GotoInitialState();
				}
			}

			/// <summary>
			/// The handle's IsStart and Index pick which jog vector changes. An invalid handle, or
			/// one whose location cannot be read, leaves the dimension unchanged.
			/// </summary>
			private void DragDimensionJogPoint(ModifyDimensionCommand cmd, ref CreateDimensionCommand tmpcmd)
			{
				while (true)
				{
					IDimensionExtensionLineJogHandle dimensionJogPoint = manager.DimensionJogPoint;
					IDimensionPresentation parent = dimensionJogPoint.Parent.Parent;
					bool isStart = dimensionJogPoint.IsStart;
					int index = dimensionJogPoint.Index;
					if (!((IValidEvaluation)dimensionJogPoint).IsValid)
					{
						break;
					}
					if (!dimensionJogPoint.TryGetLocation(out var point))
					{
						break;
					}
					double hitRadius = ((IHostWindow)base.Window).ActiveView.CalculateHitRadius(currentCursorRay);
					// Linear branch: the cursor is turned into a jog vector. Its X snaps to the
					// first existing jog on that side within the hit radius. E.g. existing X 4.0,
					// new X 4.3, radius 0.5 gives X 4.0.
					if (((IEvaluationWithDimensionCurve)parent).CalculateUntrimmedDisplay() is ILinearDimensionDisplay linearDimensionDisplay && ((IDimensionDisplayData)linearDimensionDisplay).IsValid)
					{
						if (!AnnotationGeometryHelper.TryGetExtensionJogVector(isStart, linearDimensionDisplay, cursorPosition, out var jogVector))
						{
							break;
						}
						foreach (Vector jog in isStart ? parent.StartExtensionLineJogArray : parent.EndExtensionLineJogArray)
						{
							double distance = Math.Abs(jog.X - jogVector.X);
							double? tolerance = hitRadius;
							// tolerance always holds a value here, so the test reduces to distance
							// ≤ hitRadius.
							if (distance <= tolerance.GetValueOrDefault() && tolerance.HasValue)
							{
								jogVector = new Vector(jog.X, jogVector.Y, jogVector.Z);
								break;
							}
						}
						// The first jog (index 0) always has X forced to 0, while Y and Z follow
						// the cursor.
						if (index == 0)
						{
							jogVector = new Vector(0.0, jogVector.Y, jogVector.Z);
						}
						parent.ChangeJogVector(isStart, index, jogVector);
					}
					else if (((IEvaluationWithDimensionCurve)parent).CalculateUntrimmedDisplay() is IRadialDimensionDisplay radialDimensionDisplay && ((IDimensionDisplayData)radialDimensionDisplay).IsValid && isStart)
					{
						if (index == -1)
						{
							// Index -1 moves the foreshortened centre by the full offset from the
							// first pick point to the cursor, and only when a centre can be read.
							if (parent.TryGetForeshortenedCenter(out var value, out var _))
							{
								Vector vector = cursorPosition - manager.FirstProjectedPickPoint;
								value += vector;
								parent.SetForeshortenedCenter(value);
							}
						}
						else
						{
							// Otherwise the cursor is turned into a radial vector from the
							// display's base point and its two directions; any failure stops
							// without change.
							if (!DimensionPresentation.TryGetBaseFromRadialDisplay(radialDimensionDisplay, out var basePoint, out var _, out var firstDirection, out var secondDirection))
							{
								break;
							}
							if (!DimensionPresentation.TryGetRadialVectorForLocation(cursorPosition, firstDirection, secondDirection, basePoint, out var result))
							{
								break;
							}
							// Unlike the linear branch, landing within the hit radius of any
							// existing start jog makes the method return without changing
							// anything.
							foreach (Vector jog in parent.StartExtensionLineJogArray)
							{
								double magnitude = (jog - result).Magnitude;
								double? tolerance = hitRadius;
								if (magnitude <= tolerance.GetValueOrDefault() && tolerance.HasValue)
								{
									return;
								}
							}
							// As in the linear case, index 0 gets X set to 0 before the start jog
							// vector is replaced.
							if (index == 0)
							{
								result = new Vector(0.0, result.Y, result.Z);
							}
							parent.ChangeJogVector(isStart: true, index, result);
						}
					}
					break;
				}
			}

			private bool ApplyCommand()
			{
				// Each apply runs DragDimensionJogPoint through the session as a
				// ModifyDimensionCommand.
				return ((IHostWindow)base.Window).Session.ApplyCommand(new ModifyDimensionCommand(base.Window, DragDimensionJogPoint, Resources.DragDimensionExtensionJogPoint));
			}

			private bool CompleteCommand()
			{
				if (ApplyCommand())
				{
					return ((IHostWindow)base.Window).Session.CompleteCommand(false, false);
				}
				return false;
			}

			private void UpdateCursorPoint(ILine ray)
			{
				while (true)
				{
					if (ray == null)
					{
						ray = ((IHostWindow)base.Window).ActiveView.CursorRay.Ray;
					}
					// Projects onto the plane of the dimension that owns the jog handle.
					if (((IPlane)new Plane(((IPlanarEvaluation)manager.DimensionJogPoint.Parent.Parent).Plane)).TryGetPointInPlane(ray, out var projected))
						cursorPosition = projected;
					currentCursorRay = ray;
					break;
				}
			}

			public override bool ProcessEscape()
			{
				((ISessionCore)Session.Current).AbortCommand(false, false);
				GotoInitialState();
				return true;
			}

			public bool CanAcceptHandleMessages => false;

			public bool Render(IGraphics render, double pixelSize, bool highLight)
			{
				return false;
			}

			public bool IsValid(IEvaluation target, bool preselection)
			{
				return false;
			}
		}
	}
}
