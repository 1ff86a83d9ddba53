/*
 * Turns left-button drags in an interaction window into selections. On mouse down it records an
 * anchor point, the Ctrl and Shift state and, when a modifier is held, the current selection. Once
 * the drag leaves the drag threshold, mouse moves create and then grow a rectangle, lasso, polygon
 * or paint pick box. On release the pick box's result is merged into the window selection. A 200
 * ms timer, restarted by every move, computes a preview when the cursor pauses; mouse up reuses
 * that preview if the cursor has not moved since, and a journal action records the preview so
 * playback can repeat it. Multi-touch gestures take a separate path, and a hold-activated radial
 * menu sets a sticky mode that lasts until the next release.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
	public class PickboxPlugin : BasePlugin, ICustomCursor
	{
		/// <summary>
		/// Read by Upselect: None leaves the selection as it is, BodiesToComponents replaces the
		/// bodies a component fully owns with that component, and the Exclusive form keeps only the
		/// component points from that result.
		/// </summary>
		public enum UpselectMode
		{
			None,
			BodiesToComponents,
			BodiesToComponentsExclusive,
			// The tools' upselect of a body to its part or the body itself: the next value.
			ToPartOrBody
		}

		/// <summary>
		/// Mode of the drag in progress. Each mouse down resets it to Uninitialized, and
		/// TryCreatePickBox sets it. It chooses the pick box kind in GetPickBox, the update step in
		/// OnMouseMove and the position LastCursorPosition reports.
		/// </summary>
		private PickboxSelectionMode selectionMethod = PickboxSelectionMode.Rectangle;

		/// <summary>
		/// Set on mouse down when multi-touch is enabled and the event carries touch points; while
		/// true, moves and releases go to the MT handlers and no cursor is installed.
		/// </summary>
		private bool isMultiTouch;

		/// <summary>
		/// Maps polygon vertex order to touch-point indices; OnMouseMoveMT recomputes it on every
		/// move.
		/// </summary>
		private int[] orderedPointIndices;

		/// <summary>
		/// True from a multi-touch press that passed CanShowPickbox until its release or cancel;
		/// the MT move and up handlers do nothing while it is false.
		/// </summary>
		private bool startedMultiTouchPickbox;

		/// <summary>
		/// Points gathered between the press and pick-box creation, spaced by
		/// TestLassoDragPointThreshold, then fed to the new pick box so its outline starts where
		/// the drag began.
		/// </summary>
		private List<Point3D> initialLassoPoints = new List<Point3D>();

		/// <summary>
		/// Cursor fields are shared by all instances and filled on first use by the static
		/// properties below.
		/// </summary>
		private static Cursor rectangleCursor;

		private static Cursor lassoCursor;

		private static Cursor polygonCursor;

		private static Cursor paintCursor;

		/// <summary>
		/// Cursor waiting to be applied; SetCursor sets it when a pick box is created, and Render
		/// moves it onto the active view once and clears it.
		/// </summary>
		private Cursor pickboxCursor;

		/// <summary>
		/// Invoked with the new mode when a sticky method is set, and with Uninitialized when it is
		/// reset.
		/// </summary>
		public static StickySelectionMethodChanged StickySelectionMethodChanged;

		private readonly IWindowTool tool;

		/// <summary>
		/// Consulted by CanShowPickbox with a flag telling whether a sticky method is active; when
		/// null, pick boxes are allowed.
		/// </summary>
		private readonly ShowPickboxDelegate showDelegate;

		private PickBoxFilter pickBoxFilter;

		private IPickBox pickBox;

		/// <summary>
		/// When set, replaces the face-selection setting for every pick box this plugin creates.
		/// </summary>
		protected PickboxFaceSelectionMethod? overrideFaceSelectionMethod;

		/// <summary>
		/// Drag start in model space; TryCreatePickBox requires it, and OnMouseMove ignores moves
		/// while it is null.
		/// </summary>
		private Point3D? anchorPoint;

		/// <summary>
		/// The anchor snapped to the sketch grid, which differs from anchorPoint only while a
		/// section is shown; rectangle pick boxes start from it.
		/// </summary>
		private Point3D? snappedAnchorPoint;

		/// <summary>
		/// Set by CancelInteraction so the remaining moves of the same drag are ignored; the next
		/// mouse down clears it.
		/// </summary>
		private bool cancelled;

		private readonly bool applyPostFilter;

		/// <summary>
		/// Selection captured at mouse down when Ctrl or Shift is held, otherwise empty, so a plain
		/// drag replaces the selection.
		/// </summary>
		private ICollection<SelectionPoint> originalSelection;

		/// <summary>
		/// Restarted on each move, so it only elapses after 200 ms without movement; its Elapsed
		/// handler runs off the UI thread.
		/// </summary>
		private System.Timers.Timer delayTimer;

		private const int delay = 200;

		/// <summary>
		/// Cursor position of the last preview; a release at the same position reuses
		/// lastPreviewSelection instead of selecting again.
		/// </summary>
		private Point3D? lastPreviewPoint;

		private ICollection<SelectionPoint> lastPreviewSelection;

		/// <summary>
		/// True when the last preview's selection stopped early because the mouse moved; such a
		/// preview is never reused.
		/// </summary>
		private bool lastPreviewAborted;

		/// <summary>
		/// Journal action created on enable; UpdatePreview records the aborted flag through it, and
		/// playback replays it through previewPickboxAction_Execute.
		/// </summary>
		private JournalExecutableAction previewPickboxAction;

		/// <summary>
		/// Screen-space position of the last accepted lasso point, the reference for the spacing
		/// test.
		/// </summary>
		private Point3D? lastLassoDragPoint;

		/// <summary>
		/// Spacing between accepted lasso points, in projected screen units;
		/// TestLassoDragPointThreshold applies the same value of 10 directly.
		/// </summary>
		private const double lassoSpacingThreshold = 10.0;

		/// <summary>
		/// Latest cursor point in lasso mode, kept even when the spacing test rejects it, so
		/// preview reuse compares against the real cursor.
		/// </summary>
		private Point3D lastLassoPosition;

		private PickboxRadialMenuPage radialMenuPage;

		/// <summary>
		/// One-shot timer started on a left press; after the hold delay it calls RadialMenuHandler
		/// unless a move away from radialMenuDownPoint or a release interrupts it first.
		/// </summary>
		private OneShotTimer radialMenuTimer;

		/// <summary>
		/// Point.Empty means no press has been recorded, and the move check then never interrupts
		/// the timer.
		/// </summary>
		private Point radialMenuDownPoint = Point.Empty;

		private PickBox.MatchMethod stickyMatchMethod = OblaLio.UserInterface.PickBox.MatchMethod.Full;

		/// <summary>
		/// Ctrl and Shift state captured at mouse down; they drive MergeSelection and MergeType for
		/// the whole drag.
		/// </summary>
		protected bool ctrlSelection;

		protected bool shiftSelection;

		/// <summary>
		/// Mode chosen from the radial menu. Any non-zero value overrides the settings in
		/// TryGetSelectionMethod until ResetStickySelectionMethod runs on the next release.
		/// </summary>
		private PickboxSelectionMode stickySelectionMethod;

		/// <summary>
		/// Value returned by SetCustomCursor when this plugin installed itself as the views' cursor
		/// source; it is handed back to every view on reset.
		/// </summary>
		private ICustomCursor normalCustomCursor;

		/// <summary>
		/// Selected objects the current preview would drop; their selection drawing is switched off
		/// until ClearSkippedObjects restores it.
		/// </summary>
		private readonly List<IEvaluation> skippedObjects = new List<IEvaluation>();

		/// <summary>
		/// When set, decides CanShowPickbox and takes precedence over showDelegate.
		/// </summary>
		private bool? overrideCanShowPickbox;

		private void CancelInteractionMT()
		{
			isMultiTouch = false;
			startedMultiTouchPickbox = false;
		}

		/// <summary>
		/// The touch points are reordered by angle around their centre so that the polygon vertices
		/// follow one rotation, whatever order the fingers arrive in. Each move either replaces the
		/// vertices of the existing polygon pick box or tries to create one.
		/// </summary>
		private void OnMouseMoveMT(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			Point[] touchPoints = eventArgs.Points;
			if (touchPoints.Length < 1 || cancelled || !startedMultiTouchPickbox)
			{
				return;
			}
			IInteractionWindow window = Window;
			if (window.ViewManipulation != ViewManipulation.None)
			{
				return;
			}
			GraphicsScene activeView = window.ActiveView;
			orderedPointIndices = OrderPoints(touchPoints);
			Point[] orderedPoints = new Point[touchPoints.Length];
			for (int i = 0; i < touchPoints.Length; i++)
			{
				orderedPoints[i] = touchPoints[orderedPointIndices[i]];
			}
			if (pickBox != null)
			{
				((PolygonPickBox)pickBox).Vertices = ConvertPoints(activeView, orderedPoints);
				activeView.UpdateScene();
				if (LegacyBehavior.IsCurrent(1.146))
				{
					eventArgs.Cancel = true;
				}
			}
			else if (CanShowPickbox())
			{
				// With a section shown no touch pick box is made, so every later move comes back
				// to this branch and ends with pickBox still null.
				if (window.ShowSection)
				{
					pickBox = null;
				}
				else
				{
					IPlane screenPlane = activeView.ScreenPlane;
					PickboxFaceSelectionMethod faceSelectionMethod = overrideFaceSelectionMethod ?? PickboxSettingsManager.Instance.FaceSelectionMethod;
					pickBox = PickBoxFactory.CreatePolygonPickBox(window, window.RootContext, ConvertPoints(activeView, orderedPoints), screenPlane, activeView, true, faceSelectionMethod, MergeType);
				}
				activeView.UpdateScene();
				eventArgs.Cancel = true;
			}
			// Not restarted during journal playback, because previews are then driven by the
			// recorded action rather than by the timer.
			if (delayTimer != null && !JournalManager.Instance.IsJournalRunning)
			{
				delayTimer.Stop();
				delayTimer.Start();
			}
		}

		private void OnMouseUpMT(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (!startedMultiTouchPickbox)
			{
				return;
			}
			if (delayTimer != null)
			{
				delayTimer.Stop();
			}
			// Cleared before the checks below, so a non-left release or a missing pick box still
			// ends the gesture.
			startedMultiTouchPickbox = false;
			if (pickBox == null || eventArgs.Button != MouseButtons.Left)
			{
				return;
			}
			PolygonPickBox polygonPickBox = pickBox as PolygonPickBox;
			if (polygonPickBox == null)
			{
				return;
			}
			HandleMouseUp(polygonPickBox);
			pickBox = null;
			orderedPointIndices = null;
			Window.ActiveView.UpdateScene();
			eventArgs.Cancel = true;
		}

		/// <summary>
		/// Returns touch-point indices sorted by angle around the bounding-box centre, starting at
		/// point 0. Example: corners (0,0),(10,10),(10,0),(0,10) have centre (5,5). Point 1 is
		/// collinear with point 0, so point 2's cross product sets the normal; the angles are 0,
		/// 180°, 90° and 270°, and the result is [0,2,1,3], the corners in turning order. The
		/// caller guarantees at least one point.
		/// </summary>
		private static int[] OrderPoints(Point[] points)
		{
			int count = points.Length;
			Point3D[] positions = new Point3D[count];
			for (int i = 0; i < count; i++)
			{
				positions[i] = new Point3D(points[i].X, points[i].Y, 0.0);
			}
			Box bounds = Box.Empty;
			for (int i = 0; i < count; i++)
			{
				bounds += positions[i];
			}
			Point3D center = bounds.Center;
			List<Pair<int, double>> angles = new List<Pair<int, double>>();
			Vector reference = new Vector(center, positions[0]);
			angles.Add(new Pair<int, double>(0, 0.0));
			// The first point not collinear with the reference defines which turning direction
			// counts as positive; with every point collinear the normal stays zero.
			Vector normal = Vector.Zero;
			for (int i = 1; i < count; i++)
			{
				Vector candidate = Vector.Cross(reference.Direction, new Vector(center, positions[i]).Direction);
				if (!candidate.Direction.IsZero)
				{
					normal = candidate;
					break;
				}
			}
			for (int i = 1; i < count; i++)
			{
				Vector toPoint = new Vector(center, positions[i]);
				double angle = AngleHelper.GetAngle(reference.Direction, toPoint.Direction);
				Vector cross = Vector.Cross(reference.Direction, toPoint.Direction);
				// A point on the negative side of the normal gets 2π minus its angle, so the
				// angles cover a full turn. A collinear point keeps an angle of 0 or π.
				if (!cross.Direction.IsZero && !normal.Direction.IsSameAs(cross.Direction))
				{
					angle = 2.0 * Math.PI - angle;
				}
				angles.Add(new Pair<int, double>(i, angle));
			}
			angles.Sort((Pair<int, double> first, Pair<int, double> second) => first.Second.CompareTo(second.Second));
			int[] orderedIndices = new int[count];
			for (int i = 0; i < count; i++)
			{
				orderedIndices[i] = angles[i].First;
			}
			return orderedIndices;
		}

		/// <summary>
		/// Reuses the last preview when the polygon's end vertex is where that preview was taken
		/// and the preview was complete. Otherwise it runs a full selection, with no abort on mouse
		/// movement, under a wait cursor.
		/// </summary>
		protected virtual void HandleMouseUp(PolygonPickBox pickBox)
		{
			if (lastPreviewPoint.HasValue && lastPreviewPoint.Value == pickBox.EndVertex && !lastPreviewAborted && lastPreviewSelection != null)
			{
				Select(pickBox, originalSelection, lastPreviewSelection);
				return;
			}
			using (new SetWaitCursor())
			{
				Select(pickBox, originalSelection, pickBox.Select(GetModifiedFilter(Filter, tool), ApplyPostFilter, false, out var _));
			}
		}

		/// <summary>
		/// Treats each screen pixel as depth 0 and unprojects it through the view into model space.
		/// </summary>
		private static Point3D[] ConvertPoints(GraphicsScene view, Point[] screenPoints)
		{
			Point3D[] points = new Point3D[screenPoints.Length];
			for (int i = 0; i < screenPoints.Length; i++)
			{
				points[i] = new Point3D(screenPoints[i].X, screenPoints[i].Y, 0.0);
				view.Unproject(ref points[i]);
			}
			return points;
		}

		protected PickboxSelectionMode SelectionMethod => selectionMethod;

		public PickboxSelectionMode StickySelectionMethod => stickySelectionMethod;

		public virtual bool ApplyPostFilter => applyPostFilter;

		public PickboxFaceSelectionMethod? OverrideFaceSelectionMethod
		{
			get
			{
				return overrideFaceSelectionMethod;
			}
			set
			{
				overrideFaceSelectionMethod = value;
			}
		}

		public bool? OverrideCanShowPickbox
		{
			get
			{
				return overrideCanShowPickbox;
			}
			set
			{
				overrideCanShowPickbox = value;
			}
		}

		/// <summary>
		/// Loaded from an embedded resource on first access and cached in the static field for
		/// every instance.
		/// </summary>
		public static Cursor RectangleCursor
		{
			get
			{
				if (rectangleCursor == null)
				{
					rectangleCursor = ResourceHelper.LoadCursor(typeof(PickboxPlugin), "OblaLio.Tools.Resources.SelectBoxConservative.cur");
				}
				return rectangleCursor;
			}
		}

		public static Cursor LassoCursor
		{
			get
			{
				if (lassoCursor == null)
				{
					lassoCursor = ResourceHelper.LoadCursor(typeof(PickboxPlugin), "OblaLio.Tools.Resources.SelectLasso.cur");
				}
				return lassoCursor;
			}
		}

		public static Cursor PolygonCursor
		{
			get
			{
				if (polygonCursor == null)
				{
					polygonCursor = ResourceHelper.LoadCursor(typeof(PickboxPlugin), "OblaLio.Tools.Resources.SelectPolygon.cur");
				}
				return polygonCursor;
			}
		}

		public static Cursor PaintCursor
		{
			get
			{
				if (paintCursor == null)
				{
					paintCursor = ResourceHelper.LoadCursor(typeof(PickboxPlugin), "OblaLio.Tools.Resources.SelectPaint.cur");
				}
				return paintCursor;
			}
		}

		/// <summary>
		/// Binds or unbinds the four radial-menu commands; IsEnabled calls it with the new state so
		/// handlers exist only while the plugin is enabled.
		/// </summary>
		private void SetHandlers(bool add)
		{
			UICommandHelper.SetCommandHandlers("RadialMenuBoxSelectFull", radialMenuBoxSelectFullCommand_Execute, radialMenuBoxSelectFullCommand_Update, add);
			UICommandHelper.SetCommandHandlers("RadialMenuBoxSelectPartial", radialMenuBoxSelectPartialCommand_Execute, radialMenuBoxSelectPartialCommand_Update, add);
			UICommandHelper.SetCommandHandlers("RadialMenuLassoSelect", radialMenuLassoSelect_Execute, radialMenuLassoSelect_Update, add);
			UICommandHelper.SetCommandHandlers("RadialMenuPaintSelect", radialMenuPaintSelectCommand_Execute, radialMenuPaintSelectCommand_Update, add);
		}

		public bool CtrlSelection
		{
			get
			{
				return ctrlSelection;
			}
			set
			{
				ctrlSelection = value;
			}
		}

		protected bool ShiftSelection => shiftSelection;

		public PickboxPlugin(IWindowTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate = null, bool applyPostFilter = true)
		{
			this.tool = tool;
			this.pickBoxFilter = pickBoxFilter;
			this.showDelegate = showDelegate;
			this.applyPostFilter = applyPostFilter;
		}

		/// <summary>
		/// Runs on a timer thread, so the work is posted to the main thread and pickBox is checked
		/// again there, since a release or cancel may have cleared it in between. A pause at the
		/// already previewed position does nothing. Preview failures are only traced, so the drag
		/// continues.
		/// </summary>
		private void timer_Elapsed(object sender, EventArgs e)
		{
			delayTimer.Stop();
			if (pickBox == null || !pickBox.SupportsPreview || (lastPreviewPoint.HasValue && lastPreviewPoint.Value == LastCursorPosition))
			{
				return;
			}
			InvokeHelper.ExecuteOnMainThread(delegate
			{
				using (new SetWaitCursor())
				{
					if (pickBox != null)
					{
						((IHasSelection)((IHasRootContext)Window).RootContext).ClearHighlight();
						// Stored before the update so that the same position is not previewed
						// twice, even if the update throws.
						lastPreviewPoint = LastCursorPosition;
						try
						{
							UpdatePreview(pickBox);
						}
						catch (Exception ex)
						{
							Trace.WriteLine("An exception occurred while updating the pickbox preview: " + ex.Message);
						}
					}
				}
			});
		}

		/// <summary>
		/// When true, releases keep the anchor and the pick box and go to HandleClick instead of
		/// applying the pick box.
		/// </summary>
		protected virtual bool WantMultipleClicks => false;

		/// <summary>
		/// In the 1.287 behaviour with Ctrl alone, smart selection is first switched off. If the
		/// result shares no object with the original selection, so the drag cannot be a removal,
		/// the override is cleared and the selection runs again; paint pick boxes skip the second
		/// run.
		/// </summary>
		private ICollection<SelectionPoint> RunPickboxSelection(ICollection<SelectionPoint> originalSelection, IPickBox pickbox, bool abortIfMouseMoved, out bool aborted)
		{
			if (LegacyBehavior.IsCurrent(1.287))
			{
				if (ctrlSelection && !shiftSelection)
				{
					pickBox.OverrideIsSmart = false;
					ICollection<SelectionPoint> collection = pickbox.Select(GetModifiedFilter(Filter, tool), ApplyPostFilter, abortIfMouseMoved, out aborted);
					if (!(pickBox is PaintPickBox) && !CollectionHelper.ContainsAny(SelectionPoint.Evaluations(originalSelection), SelectionPoint.Evaluations(collection)))
					{
						pickBox.OverrideIsSmart = null;
						collection = pickbox.Select(GetModifiedFilter(Filter, tool), ApplyPostFilter, abortIfMouseMoved, out aborted);
					}
					return collection;
				}
				return pickbox.Select(GetModifiedFilter(Filter, tool), ApplyPostFilter, abortIfMouseMoved, out aborted);
			}
			return pickbox.Select(GetModifiedFilter(Filter, tool), ApplyPostFilter, abortIfMouseMoved, out aborted);
		}

		/// <summary>
		/// Selects with abort-on-move, records the aborted flag as text in the journal, then shows
		/// the merged result through Preview.
		/// </summary>
		protected virtual void UpdatePreview(IPickBox pickBox)
		{
			lastPreviewSelection = RunPickboxSelection(originalSelection, pickBox, true, out lastPreviewAborted);
			previewPickboxAction.OnExecute(lastPreviewAborted.ToString());
			Preview(pickBox, originalSelection, lastPreviewSelection);
		}

		/// <summary>
		/// Position compared with lastPreviewPoint. Paint falls to the default and yields the
		/// origin, so every paint position compares equal to a stored paint preview point.
		/// </summary>
		private Point3D LastCursorPosition
		{
			get
			{
				if (isMultiTouch)
				{
					return pickBox.EndVertex;
				}
				return selectionMethod switch
				{
					PickboxSelectionMode.Rectangle => pickBox.EndVertex, 
					PickboxSelectionMode.Lasso => lastLassoPosition, 
					PickboxSelectionMode.Polygon => pickBox.EndVertex, 
					_ => Point3D.Origin, 
				};
			}
		}

		public virtual PickBoxFilter Filter
		{
			get
			{
				return pickBoxFilter;
			}
			set
			{
				pickBoxFilter = value;
			}
		}

		public IPickBox PickBox => pickBox;

		protected IInteractionWindow Window => tool.Window;

		protected IWindowTool Tool => tool;

		/// <summary>
		/// Assigning the current value returns at once, so timers and the journal action are never
		/// created twice. Enabling builds a fresh delay timer, the hold timer if it is missing, and
		/// a journal action registered with the journal manager. Disabling disposes the timers,
		/// unregisters the action and unbinds the commands.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				if (value == IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;
				if (value)
				{
					if (delayTimer != null)
					{
						DisposeTimer();
					}
					delayTimer = new System.Timers.Timer();
					delayTimer.Interval = 200.0;
					delayTimer.Elapsed += timer_Elapsed;
				}
				else if (delayTimer != null)
				{
					DisposeTimer();
				}
				if (value)
				{
					if (radialMenuTimer == null)
					{
						radialMenuTimer = new OneShotTimer(UserSettings.Default.RadialMenuSettings.LeftMouseHoldDelay, RadialMenuHandler);
					}
				}
				else if (radialMenuTimer != null)
				{
					radialMenuTimer.Dispose();
					radialMenuTimer = null;
				}
				if (value)
				{
					// Under the 1.237 behaviour the action name includes the window Id.
					if (LegacyBehavior.IsCurrent(1.237))
					{
						previewPickboxAction = new JournalExecutableAction("PreviewPickbox-" + Window.Id);
					}
					else
					{
						previewPickboxAction = new JournalExecutableAction("PreviewPickbox");
					}
					previewPickboxAction.Execute += previewPickboxAction_Execute;
					JournalManager.Instance.JournalActionManager.Add(previewPickboxAction);
				}
				else
				{
					JournalManager.Instance.JournalActionManager.Remove(previewPickboxAction);
					previewPickboxAction = null;
				}
				SetHandlers(value);
			}
		}

		/// <summary>
		/// Fires when the hold timer runs out; the menu appears only if the left button is still
		/// down and no touch is active, and it is shown on the main thread at the current cursor.
		/// </summary>
		private void RadialMenuHandler(object data)
		{
			if (Control.MouseButtons != MouseButtons.Left || Window.ActiveView.IsTouchActive)
			{
				return;
			}
			InvokeHelper.ExecuteOnMainThread(delegate
			{
				RadialMenuManager.Instance.ShowRadialMenu(Cursor.Position, RadialMenuAction.LeftMouseHold);
			});
		}

		/// <summary>
		/// Unsubscribes before disposing, so a late elapse does not call timer_Elapsed.
		/// </summary>
		private void DisposeTimer()
		{
			delayTimer.Stop();
			delayTimer.Elapsed -= timer_Elapsed;
			delayTimer.Dispose();
		}

		/// <summary>
		/// Journal playback handler; parameter 0 is the recorded aborted flag. The selection is
		/// recomputed only when the recording was not aborted, which matches what the live preview
		/// did.
		/// </summary>
		public void previewPickboxAction_Execute(object sender, JournalActionEventArgs e)
		{
			if (JournalManager.Instance.IsJournalRunning && pickBox != null)
			{
				bool recordedAborted = bool.Parse(e.Parameters[0]);
				lastPreviewAborted = recordedAborted;
				if (!recordedAborted)
				{
					lastPreviewSelection = RunPickboxSelection(originalSelection, pickBox, true, out var aborted);
					Preview(pickBox, originalSelection, lastPreviewSelection);
				}
			}
		}

		/// <summary>
		/// Hook called whenever the pick box is discarded (mouse down, cancel, release); the base
		/// version clears the view's mesh paint selection.
		/// </summary>
		protected virtual void PickBoxCleared()
		{
			Window.ActiveView.ClearMeshPaintSelection();
		}

		/// <summary>
		/// Returns true only when a pick box was active. It then drops the drag state and preview
		/// visuals and sets cancelled so the rest of the drag is ignored.
		/// </summary>
		public override bool CancelInteraction()
		{
			if (isMultiTouch)
			{
				CancelInteractionMT();
			}
			if (pickBox != null)
			{
				pickBox.CancelInteraction();
				pickBox = null;
				anchorPoint = null;
				snappedAnchorPoint = null;
				PickBoxCleared();
				ClearSkippedObjects();
				((IHasSelection)((IHasRootContext)Window).RootContext).ClearHighlight();
				cancelled = true;
				Window.ActiveView.UpdateScene();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Created once for the view that is active at the first request, then reused.
		/// </summary>
		public override IRadialMenuPage GetRadialMenuPage()
		{
			if (radialMenuPage == null)
			{
				radialMenuPage = new PickboxRadialMenuPage(Window.ActiveView);
			}
			return radialMenuPage;
		}

		/// <summary>
		/// Returns null in multi-touch and for modes without a cursor, such as Uninitialized.
		/// </summary>
		private Cursor GetCursor(PickboxSelectionMode selectionMethod)
		{
			if (isMultiTouch)
			{
				return null;
			}
			Cursor result = null;
			switch (selectionMethod)
			{
			case PickboxSelectionMode.Rectangle:
				result = RectangleCursor;
				break;
			case PickboxSelectionMode.Lasso:
				result = LassoCursor;
				break;
			case PickboxSelectionMode.Polygon:
				result = PolygonCursor;
				break;
			case PickboxSelectionMode.Paint:
				result = PaintCursor;
				break;
			}
			return result;
		}

		private void SetCursor(PickboxSelectionMode selectionMethod)
		{
			if (!isMultiTouch)
			{
				pickboxCursor = GetCursor(selectionMethod);
			}
		}

		protected ICollection<SelectionPoint> MergeSelection(ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
		{
			return MergeSelection(Window.FilterSettings, pickBoxFilter, originalSelection, pickboxSelection, ctrlSelection, shiftSelection, out var _);
		}

		protected ICollection<SelectionPoint> MergeSelection(ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection, bool ctrlSelection, bool shiftSelection, out bool isReplace)
		{
			return MergeSelection(Window.FilterSettings, pickBoxFilter, originalSelection, pickboxSelection, ctrlSelection, shiftSelection, out isReplace);
		}

		/// <summary>
		/// Ctrl takes precedence over Shift: Ctrl adds or removes (toggles in the older behaviour),
		/// Shift adds, and neither replaces. The result is compressed except in two cases: the
		/// 1.331 behaviour with a filter that is neither smart nor body, and IsDisco when the
		/// pick-box filter lacks any EverythingSelectable bit.
		/// </summary>
		public static ICollection<SelectionPoint> MergeSelection(FilterSettings activeFilter, PickBoxFilter pickBoxFilter, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection, bool ctrlSelection, bool shiftSelection, out bool isReplace)
		{
			ICollection<SelectionPoint> collection;
			if (ctrlSelection)
			{
				collection = (LegacyBehavior.IsCurrent(1.287) ? HandleAddRemoveSelection(originalSelection, pickboxSelection, out isReplace) : LegacyHandleToggleSelection(originalSelection, pickboxSelection, out isReplace));
			}
			else if (shiftSelection)
			{
				collection = HandleAddSelection(originalSelection, pickboxSelection, out isReplace);
			}
			else
			{
				collection = HandleReplaceSelection(originalSelection, pickboxSelection, out isReplace);
			}
			if (LegacyBehavior.IsCurrent(1.331) && !activeFilter.IsSmart && !activeFilter.Body)
			{
				return collection;
			}
			if (ApplicationHelper.Instance.IsDisco)
			{
				if (((System.Enum)pickBoxFilter).HasFlag((System.Enum)PickBoxFilter.EverythingSelectable))
				{
					return SelectionHelper.CompressSelection(collection);
				}
				return collection;
			}
			return SelectionHelper.CompressSelection(collection);
		}

		/// <summary>
		/// Both sides are expanded first. Mesh points merge with Remove when both sides have any.
		/// Otherwise, if any picked object is already selected, the picked objects are removed; if
		/// none is, they are added. So a Ctrl-drag over only new objects adds them, and touching
		/// one selected object turns the whole drag into a removal.
		/// </summary>
		private static ICollection<SelectionPoint> HandleAddRemoveSelection(ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection, out bool isReplace)
		{
			originalSelection = SelectionHelper.ExpandSelection(originalSelection);
			pickboxSelection = SelectionHelper.ExpandSelection(pickboxSelection);
			if (MergeMeshPoints(originalSelection, pickboxSelection, MeshPoint.MergeType.Remove, out var updatedOriginalSelection))
			{
				isReplace = false;
				return updatedOriginalSelection;
			}
			if (CollectionHelper.ContainsAny(SelectionPoint.Evaluations(originalSelection), SelectionPoint.Evaluations(pickboxSelection)))
			{
				isReplace = false;
				return SelectionHelper.DecrementSelection(originalSelection, pickboxSelection);
			}
			isReplace = false;
			return SelectionHelper.AddToSelection(originalSelection, pickboxSelection);
		}

		private static ICollection<SelectionPoint> LegacyHandleToggleSelection(ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection, out bool isReplace)
		{
			originalSelection = SelectionHelper.ExpandSelection(originalSelection);
			pickboxSelection = SelectionHelper.ExpandSelection(pickboxSelection);
			if (MergeMeshPoints(originalSelection, pickboxSelection, MeshPoint.MergeType.Remove, out var updatedOriginalSelection))
			{
				isReplace = false;
				return updatedOriginalSelection;
			}
			return SelectionHelper.IncrementSelection(originalSelection, true, pickboxSelection, out isReplace);
		}

		/// <summary>
		/// Unlike the Ctrl paths, neither side is expanded before merging.
		/// </summary>
		private static ICollection<SelectionPoint> HandleAddSelection(ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection, out bool isReplace)
		{
			isReplace = false;
			if (MergeMeshPoints(originalSelection, pickboxSelection, MeshPoint.MergeType.Add, out var updatedOriginalSelection))
			{
				return updatedOriginalSelection;
			}
			return SelectionHelper.AddToSelection(originalSelection, pickboxSelection);
		}

		private static ICollection<SelectionPoint> HandleReplaceSelection(ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection, out bool isReplace)
		{
			isReplace = true;
			return pickboxSelection;
		}

		/// <summary>
		/// Only face and mesh-vertex mesh points take part; if either side has none, it returns
		/// false and the caller falls back. Example: the original holds two mesh points of mesh M
		/// and a body, and the pick holds one point of M. The two are consolidated and merged with
		/// it; on success they are dropped, the body is kept and the merge result is appended. A
		/// failed merge leaves the originals in place and drops the new point.
		/// </summary>
		private static bool MergeMeshPoints(ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> newSelection, MeshPoint.MergeType mergeType, out ICollection<SelectionPoint> updatedOriginalSelection)
		{
			updatedOriginalSelection = EmptyCollection<SelectionPoint>.Default;
			IEnumerable<IMeshPoint> originalMeshPoints = SelectionPoint.Evaluations(originalSelection).Filter<IMeshPoint>().Filter((IMeshPoint originalMeshPoint) => (originalMeshPoint.Code == MeshPointCode.Face) | (originalMeshPoint.Code == MeshPointCode.MeshVertex));
			IEnumerable<IMeshPoint> newMeshPoints = SelectionPoint.Evaluations(newSelection).Filter<IMeshPoint>().Filter((IMeshPoint newMeshPoint) => (newMeshPoint.Code == MeshPointCode.Face) | (newMeshPoint.Code == MeshPointCode.MeshVertex));
			if (!originalMeshPoints.Any() || !newMeshPoints.Any())
			{
				return false;
			}
			// Sets, so an original consumed by several new points is removed once and equal merge
			// results are appended once.
			Set<IMeshPoint> consumed = new Set<IMeshPoint>();
			Set<IMeshPoint> mergedPoints = new Set<IMeshPoint>();
			foreach (IMeshPoint item in newMeshPoints)
			{
				IEnumerable<IMeshPoint> sameParent = FindMeshPointsWithSameParent(item, originalMeshPoints);
				if (!sameParent.Any())
				{
					mergedPoints.Add(item);
				}
				else if (MeshPoint.Merge(MeshPoint.Consolidate(sameParent), item, mergeType, out var result))
				{
					mergedPoints.Add(result);
					consumed.AddRange(sameParent);
				}
			}
			updatedOriginalSelection = new List<SelectionPoint>();
			foreach (SelectionPoint original in originalSelection)
			{
				if (!((IEnumerable<IEvaluation>)consumed).Contains(original.Target))
				{
					updatedOriginalSelection.Add(original);
				}
			}
			foreach (IMeshPoint merged in mergedPoints)
			{
				updatedOriginalSelection.Add(new SelectionPoint(merged));
			}
			return true;
		}

		/// <summary>
		/// Matches candidates whose Parent equals the given point's Parent.
		/// </summary>
		private static IEnumerable<IMeshPoint> FindMeshPointsWithSameParent(IMeshPoint meshPoint, IEnumerable<IMeshPoint> candidateMeshPoints)
		{
			return candidateMeshPoints.Filter((IMeshPoint candidateMeshPoint) => candidateMeshPoint.Parent == meshPoint.Parent);
		}

		protected virtual ICollection<SelectionPoint> Upselect(ICollection<SelectionPoint> selection)
		{
			return NeedUpselectMode switch
			{
				UpselectMode.None => selection, 
				UpselectMode.BodiesToComponents => UpselectBodiesToComponents(pickBox.PartialSelect, selection), 
				UpselectMode.BodiesToComponentsExclusive => UpselectBodiesToComponents(pickBox.PartialSelect, selection).Where((SelectionPoint sp) => sp.Target is IComponent).ToList(), 
				_ => selection, 
			};
		}

		/// <summary>
		/// Hook applied after Upselect and before merging, in both preview and final selection; the
		/// base version returns its input.
		/// </summary>
		protected virtual ICollection<SelectionPoint> AdjustResults(ICollection<SelectionPoint> pickboxSelection)
		{
			return pickboxSelection;
		}

		/// <summary>
		/// Computes the selection the drag would produce and shows only the difference from the
		/// current selection.
		/// </summary>
		protected virtual void Preview(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
		{
			pickboxSelection = Upselect(pickboxSelection);
			pickboxSelection = AdjustResults(pickboxSelection);
			ICollection<SelectionPoint> mergedSelection = MergeSelection(originalSelection, pickboxSelection);
			UpdatePreviewSelection(((IHasSelection)((IHasRootContext)Window).RootContext).Selection, SelectionPoint.Evaluations(mergedSelection));
		}

		/// <summary>
		/// Under the 1.197 behaviour the result goes through upselect, adjust and merge. Otherwise
		/// the raw pick-box result is used, appended to the original only if Control is down at
		/// this moment. In both cases it is assigned only when no SelectionChanging handler cancels
		/// it.
		/// </summary>
		protected virtual void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
		{
			bool replace = true;
			ICollection<SelectionPoint> collection;
			if (LegacyBehavior.IsCurrent(1.197))
			{
				pickboxSelection = Upselect(pickboxSelection);
				pickboxSelection = AdjustResults(pickboxSelection);
				collection = MergeSelection(Window.FilterSettings, Filter, originalSelection, pickboxSelection, ctrlSelection, shiftSelection, out replace);
			}
			else
			{
				List<SelectionPoint> list = new List<SelectionPoint>();
				if (ModifierKeyHelper.IsPressed(Keys.Control))
				{
					replace = false;
					list.AddRange(originalSelection);
				}
				list.AddRange(pickboxSelection);
				collection = list;
			}
			if (!RaiseSelectionChanging(Window, originalSelection, collection, replace))
			{
				((IHasSelection)((IHasRootContext)Window).RootContext).SelectionPoints = collection;
			}
		}

		protected virtual UpselectMode NeedUpselectMode => UpselectMode.None;

		/// <summary>
		/// Example: selected {a,b}, preview {b,c}; c is highlighted, and a's selection drawing is
		/// suppressed so the view looks as the new selection would.
		/// </summary>
		private void UpdatePreviewSelection(ICollection<IEvaluation> originalSelection, ICollection<IEvaluation> mergedSelection)
		{
			Set<IEvaluation> original = new Set<IEvaluation>(originalSelection);
			Set<IEvaluation> merged = new Set<IEvaluation>(mergedSelection);
			Set<IEvaluation> added = merged - original;
			Set<IEvaluation> dropped = original - merged;
			((IHasSelection)((IHasRootContext)Window).RootContext).Highlight = added;
			ReplaceSkippedObjects(dropped);
		}

		/// <summary>
		/// The previous skips are cleared first, so objects that are back in the preview are drawn
		/// again. Only objects still in the live selection are skipped.
		/// </summary>
		private void ReplaceSkippedObjects(ICollection<IEvaluation> evals)
		{
			ClearSkippedObjects();
			ICollection<IEvaluation> selection = ((IHasSelection)((IHasRootContext)Window).RootContext).Selection;
			foreach (IEvaluation eval in evals)
			{
				if (selection.Contains(eval))
				{
					Window.SetSkipDrawSelection(eval, true);
					skippedObjects.Add(eval);
				}
			}
		}

		private void ClearSkippedObjects()
		{
			foreach (IEvaluation skippedObject in skippedObjects)
			{
				Window.SetSkipDrawSelection(skippedObject, false);
			}
			skippedObjects.Clear();
		}

		/// <summary>
		/// Returns the event's Cancel flag when OnSelectingChanged returns true and false
		/// otherwise, so a false result means the caller applies the new selection.
		/// </summary>
		public static bool RaiseSelectionChanging(IInteractionWindow window, ICollection<SelectionPoint> oldSelection, ICollection<SelectionPoint> newSelection, bool isReplace)
		{
			SelectionPointSet newSelection2 = new SelectionPointSet(newSelection);
			SelectionPointSet oldSelection2 = new SelectionPointSet(oldSelection);
			SelectionChangingEventArgs selectionChangingEventArgs = new SelectionChangingEventArgs(SelectionAction.Changed, UserInputSelectionMethod.PickBox, newSelection2, oldSelection2, isReplace);
			if (window.OnSelectingChanged(selectionChangingEventArgs))
			{
				return selectionChangingEventArgs.Cancel;
			}
			return false;
		}

		/// <summary>
		/// Groups the selected occurrence bodies by component. In a full pick a face does not
		/// count, only a body target; a partial pick resolves each target to its body. Example:
		/// component C whose part has bodies b1 and b2. A full pick of b1 alone keeps b1, while a
		/// pick of b1 and b2 yields one point for C. In a partial pick any single body yields C.
		/// Non-body points pass through, and empty points are dropped.
		/// </summary>
		private ICollection<SelectionPoint> UpselectBodiesToComponents(bool partialSelect, ICollection<SelectionPoint> selectionPoints)
		{
			Set<INominalBody> set = new Set<INominalBody>();
			List<SelectionPoint> list = new List<SelectionPoint>();
			foreach (SelectionPoint selectionPoint in selectionPoints)
			{
				if (selectionPoint.IsEmpty)
				{
					continue;
				}
				INominalBody nominalBody = ((!partialSelect) ? (selectionPoint.Target as INominalBody) : selectionPoint.Target.GetParentOrSelf<INominalBody>());
				if (nominalBody != null && nominalBody is ITransformOcc)
				{
					set.Add(nominalBody);
				}
				else
				{
					list.Add(selectionPoint);
				}
			}
			Set<INominalBody> singleBodies = new Set<INominalBody>();
			while (set.Count > 0)
			{
				INominalBody first = set.First();
				if (Occurrence.GetImmediateInstance(first) is IComponent component)
				{
					IPart sourceOccurrence = component.SourceOccurrence;
					if (partialSelect || CollectionHelper.ContainsAll(set, sourceOccurrence.Bodies))
					{
						list.Add(new SelectionPoint(component));
						set.RemoveRange(sourceOccurrence.Bodies);
						continue;
					}
				}
				singleBodies.Add(first);
				set.Remove(first);
			}
			foreach (INominalBody item in singleBodies)
			{
				list.Add(new SelectionPoint(item));
			}
			return list;
		}

		/// <summary>
		/// Hook returning the filter unchanged.
		/// </summary>
		protected virtual PickBoxFilter ProcessFilter(PickBoxFilter filter)
		{
			return filter;
		}

		private bool IsRadialMenuVisible()
		{
			if (radialMenuPage == null)
			{
				return false;
			}
			return radialMenuPage.Visible;
		}

		/// <summary>
		/// Priority order: a sticky method, then the hovered radial-menu sector, then the settings
		/// mode if the tool supports it, else rectangle. Returns false only while the radial menu
		/// shows no usable sector, which delays pick-box creation. Only the sticky path supplies a
		/// match method other than Inferred.
		/// </summary>
		protected virtual bool TryGetSelectionMethod(Point3D cursorPoint, out PickboxSelectionMode newSelectionMethod, out PickBox.MatchMethod newMatchMethod)
		{
			newMatchMethod = OblaLio.UserInterface.PickBox.MatchMethod.Inferred;
			if (stickySelectionMethod != 0)
			{
				newSelectionMethod = stickySelectionMethod;
				newMatchMethod = stickyMatchMethod;
				return true;
			}
			if (IsRadialMenuVisible())
			{
				switch (radialMenuPage.LastHoveredSector)
				{
				case PickboxRadialMenuPage.Sector.None:
					newSelectionMethod = PickboxSelectionMode.Uninitialized;
					return false;
				case PickboxRadialMenuPage.Sector.BoxSelectFull:
				case PickboxRadialMenuPage.Sector.BoxSelectPartial:
					newSelectionMethod = PickboxSelectionMode.Rectangle;
					return true;
				case PickboxRadialMenuPage.Sector.PaintSelect:
					newSelectionMethod = PickboxSelectionMode.Paint;
					return true;
				case PickboxRadialMenuPage.Sector.LassoSelect:
					newSelectionMethod = PickboxSelectionMode.Lasso;
					return true;
				}
				newSelectionMethod = PickboxSelectionMode.Uninitialized;
				return false;
			}
			PickboxSelectionMode pickboxSelectionMode = PickboxSelectionMode.Rectangle;
			switch (PickboxSettingsManager.Instance.Mode)
			{
			case PickboxSelectionMode.Lasso:
				if (IsTypeSupported(AllowedPickboxSelectionModeFlags.Lasso))
				{
					pickboxSelectionMode = PickboxSelectionMode.Lasso;
				}
				break;
			case PickboxSelectionMode.Paint:
				if (IsTypeSupported(AllowedPickboxSelectionModeFlags.Paint))
				{
					pickboxSelectionMode = PickboxSelectionMode.Paint;
				}
				break;
			}
			newSelectionMethod = pickboxSelectionMode;
			return true;
		}

		/// <summary>
		/// Only a real change notifies listeners and installs this plugin as the cursor source of
		/// every view; the match method is updated each time.
		/// </summary>
		private void SetStickySelectionMethod(PickboxSelectionMode selectionMethod, PickBox.MatchMethod matchMethod)
		{
			if (stickySelectionMethod != selectionMethod)
			{
				stickySelectionMethod = selectionMethod;
				StickySelectionMethodChanged?.Invoke(this, selectionMethod);
				IList<GraphicsScene> views = Window.Views;
				foreach (GraphicsScene graphicsScene in views)
				{
					normalCustomCursor = graphicsScene.SetCustomCursor(this);
				}
			}
			stickyMatchMethod = matchMethod;
		}

		/// <summary>
		/// Restores the saved cursor on every view and sets it on the active view at once; the
		/// match method returns to Inferred.
		/// </summary>
		private void ResetStickySelectionMethod()
		{
			if (stickySelectionMethod != 0)
			{
				stickySelectionMethod = PickboxSelectionMode.Uninitialized;
				StickySelectionMethodChanged?.Invoke(this, PickboxSelectionMode.Uninitialized);
				if (normalCustomCursor != null)
				{
					IList<GraphicsScene> views = Window.Views;
					foreach (GraphicsScene graphicsScene in views)
					{
						graphicsScene.SetCustomCursor(normalCustomCursor);
					}
					Window.ActiveView.Cursor = normalCustomCursor.Cursor;
				}
			}
			stickyMatchMethod = OblaLio.UserInterface.PickBox.MatchMethod.Inferred;
		}

		/// <summary>
		/// The Execute handlers set the sticky mode used by the next drag; the Update handlers
		/// below enable an item only when the tool supports its mode.
		/// </summary>
		private void radialMenuBoxSelectFullCommand_Execute(object sender, UICommandEventArgs e)
		{
			SetStickySelectionMethod(PickboxSelectionMode.Rectangle, OblaLio.UserInterface.PickBox.MatchMethod.Full);
		}

		private void radialMenuBoxSelectPartialCommand_Execute(object sender, UICommandEventArgs e)
		{
			SetStickySelectionMethod(PickboxSelectionMode.Rectangle, OblaLio.UserInterface.PickBox.MatchMethod.Partial);
		}

		private void radialMenuLassoSelect_Execute(object sender, UICommandEventArgs e)
		{
			SetStickySelectionMethod(PickboxSelectionMode.Lasso, OblaLio.UserInterface.PickBox.MatchMethod.Inferred);
		}

		private void radialMenuPaintSelectCommand_Execute(object sender, UICommandEventArgs e)
		{
			SetStickySelectionMethod(PickboxSelectionMode.Paint, OblaLio.UserInterface.PickBox.MatchMethod.Inferred);
		}

		private void radialMenuBoxSelectFullCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = IsTypeSupported(AllowedPickboxSelectionModeFlags.RectangleFull);
		}

		private void radialMenuBoxSelectPartialCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = IsTypeSupported(AllowedPickboxSelectionModeFlags.RectanglePartial);
		}

		private void radialMenuLassoSelect_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = IsTypeSupported(AllowedPickboxSelectionModeFlags.Lasso);
		}

		private void radialMenuPaintSelectCommand_Update(object sender, EventArgs e)
		{
			((UICommand)sender).Enabled = IsTypeSupported(AllowedPickboxSelectionModeFlags.Paint);
		}

		/// <summary>
		/// Tools without the customisation interface support every mode; otherwise every bit of
		/// type must be present. Example: Lasso against RectangleFull|Lasso returns true.
		/// </summary>
		private bool IsTypeSupported(AllowedPickboxSelectionModeFlags type)
		{
			if (!(tool is ICustomizePickboxRadialMenu customizePickboxRadialMenu))
			{
				return true;
			}
			return (type & customizePickboxRadialMenu.SupportedSelectionModes) == type;
		}

		private void HideRadialMenu()
		{
			RadialMenuManager.Instance.HideRadialMenu();
		}

		/// <summary>
		/// A left press hides the radial menu and, outside touch and journal playback, starts the
		/// hold timer. All drag state is then reset for any button. Only a left press that is not
		/// an alternate selection and whose ray gives a point sets the anchor or the touch flag,
		/// captures the modifiers and snapshots the original selection.
		/// </summary>
		public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (eventArgs.Button == MouseButtons.Left)
			{
				HideRadialMenu();
				if (UserSettings.Default.RadialMenuSettings.Enabled && UserSettings.Default.RadialMenuSettings.ShowOnLeftMouseHold && Window.ActiveView.TouchState == TouchState.None && radialMenuTimer != null && !JournalManager.Instance.IsJournalRunning)
				{
					radialMenuTimer.Delay = UserSettings.Default.RadialMenuSettings.LeftMouseHoldDelay;
					radialMenuTimer.Start();
					radialMenuDownPoint = eventArgs.Location;
				}
			}
			if (Window == null || Window.ViewManipulation != ViewManipulation.None)
			{
				return;
			}
			isMultiTouch = false;
			if (GraphicsSceneContext.IsMultiTouchEnabled && eventArgs.Points.Length != 0)
			{
				isMultiTouch = true;
			}
			pickBox = null;
			anchorPoint = null;
			snappedAnchorPoint = null;
			initialLassoPoints.Clear();
			startedMultiTouchPickbox = false;
			orderedPointIndices = null;
			selectionMethod = PickboxSelectionMode.Uninitialized;
			PickBoxCleared();
			cancelled = false;
			lastPreviewPoint = null;
			lastPreviewSelection = null;
			lastPreviewAborted = false;
			lastLassoDragPoint = null;
			if (eventArgs.Button != MouseButtons.Left || Window.NextSelectionAlt || !TryConvertCursorRay(cursorRay, out var point))
			{
				return;
			}
			if (CanShowPickbox())
			{
				if (isMultiTouch)
				{
					startedMultiTouchPickbox = true;
				}
				else
				{
					anchorPoint = point;
					snappedAnchorPoint = SnapPointToGrid(point);
				}
				if (LegacyBehavior.IsCurrent(1.287))
				{
					ctrlSelection = ModifierKeyHelper.IsPressed(Keys.Control) || eventArgs.ControlSelection;
					shiftSelection = ModifierKeyHelper.IsPressed(Keys.Shift) || eventArgs.ShiftSelection;
				}
				else
				{
					ctrlSelection = Window.ControlSelection;
					// Shift counts only without Ctrl, so MergeType cannot become Toggle on this
					// path.
					shiftSelection = !ctrlSelection && ModifierKeyHelper.IsPressed(Keys.Shift);
				}
				if (ctrlSelection || shiftSelection)
				{
					originalSelection = ((IHasSelection)((IHasRootContext)Window).RootContext).SelectionPoints;
				}
				else
				{
					originalSelection = EmptyCollection<SelectionPoint>.Default;
				}
				// A touch press runs a move at once so the polygon appears on touch down.
				if (isMultiTouch)
				{
					OnMouseMove(eventArgs, cursorRay);
				}
			}
		}

		protected virtual bool IsValidMouseMove(MouseHandlerEventArgs eventArgs)
		{
			return eventArgs.Button == MouseButtons.Left;
		}

		/// <summary>
		/// The hold timer is interrupted once the cursor leaves the press point. With a pick box,
		/// each move updates it by mode. Before one exists, the first move past the drag threshold
		/// tries to create it; until then, spaced points are collected as initial lasso points.
		/// Finally the preview timer is restarted.
		/// </summary>
		public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (eventArgs.Button == MouseButtons.Left && radialMenuTimer != null && radialMenuDownPoint != Point.Empty && eventArgs.Location != radialMenuDownPoint)
			{
				radialMenuTimer.Interrupt();
			}
			if (isMultiTouch)
			{
				OnMouseMoveMT(eventArgs, cursorRay);
				return;
			}
			IInteractionWindow window = Window;
			if (window == null || window.ViewManipulation != ViewManipulation.None || cancelled || (((GraphicsWindow)Window).SelectedHandle is ISpecialResultsHandle) || !anchorPoint.HasValue || !IsValidMouseMove(eventArgs) || !TryConvertCursorRay(cursorRay, out var point))
			{
				return;
			}
			GraphicsScene activeView = window.ActiveView;
			if (pickBox != null)
			{
				switch (selectionMethod)
				{
				case PickboxSelectionMode.Paint:
					pickBox.Update(point);
					break;
				case PickboxSelectionMode.Rectangle:
					// Rectangles snap their corner to the sketch grid with a section shown, lasso
					// adds only spaced points, and polygon moves its last vertex along the ray.
					pickBox.Update(SnapPointToGrid(point));
					break;
				case PickboxSelectionMode.Lasso:
					lastLassoPosition = point;
					if (TestLassoDragPointThreshold(activeView, point))
					{
						pickBox.Update(point);
					}
					break;
				case PickboxSelectionMode.Polygon:
					((PolygonPickBox)pickBox).UpdateLastVertex(cursorRay, point);
					break;
				}
				activeView.UpdateScene();
				if (LegacyBehavior.IsCurrent(1.146))
				{
					eventArgs.Cancel = true;
				}
			}
			else
			{
				// A null threshold result counts as still inside and goes to the else branch.
				if (activeView.IsLastPointInsideThreshold(activeView.LastPoint, ApplicationSettings.Default.DragThreshold, UserSettings.Default.DragThresholdMiliseconds) == false)
				{
					if (TryCreatePickBox(cursorRay, point))
					{
						switch (selectionMethod)
						{
						case PickboxSelectionMode.Rectangle:
						case PickboxSelectionMode.Lasso:
						case PickboxSelectionMode.Polygon:
							((IHasSelection)((IHasRootContext)window).RootContext).Preselection = null;
							break;
						}
						activeView.UpdateScene();
						eventArgs.Cancel = true;
					}
					else if (TestLassoDragPointThreshold(activeView, point))
					{
						initialLassoPoints.Add(point);
					}
				}
				else if (TestLassoDragPointThreshold(activeView, point))
				{
					initialLassoPoints.Add(point);
				}
			}
			if (delayTimer != null && !JournalManager.Instance.IsJournalRunning)
			{
				delayTimer.Stop();
				delayTimer.Start();
			}
		}

		/// <summary>
		/// Projects to screen space and accepts the first point or any point at least 10 units away
		/// on either axis; the accepted point becomes the new reference. Example: last (100,100):
		/// (105,108) is rejected, (105,111) is accepted.
		/// </summary>
		private bool TestLassoDragPointThreshold(GraphicsScene view, Point3D cursorPoint)
		{
			Point3D point = cursorPoint;
			view.Project(ref point);
			if (!lastLassoDragPoint.HasValue || !PointsWithinThreshold(lastLassoDragPoint.Value, point, 10.0))
			{
				lastLassoDragPoint = point;
				return true;
			}
			return false;
		}

		/// <summary>
		/// The out parameter writes straight into selectionMethod, so a failed attempt leaves it at
		/// Uninitialized. A created pick box receives the points collected before the drag
		/// threshold was crossed.
		/// </summary>
		protected bool TryCreatePickBox(ICursorRay cursorRay, Point3D cursorPoint)
		{
			IInteractionWindow window = Window;
			GraphicsScene activeView = window.ActiveView;
			if (TryGetSelectionMethod(cursorPoint, out selectionMethod, out var newMatchMethod) && CanShowPickbox() && anchorPoint.HasValue && snappedAnchorPoint.HasValue)
			{
				SetCursor(selectionMethod);
				if (window.ShowSection)
				{
					pickBox = GetPickBox(cursorRay, anchorPoint.Value, snappedAnchorPoint.Value, cursorPoint, window.SectionPlane, activeView, newMatchMethod);
				}
				else
				{
					IPlane screenPlane = activeView.ScreenPlane;
					pickBox = GetPickBox(cursorRay, anchorPoint.Value, snappedAnchorPoint.Value, cursorPoint, screenPlane, activeView, newMatchMethod);
				}
				pickBox.Update(initialLassoPoints);
				return true;
			}
			return false;
		}

		/// <summary>
		/// A per-axis square test with strict bounds, not a distance test.
		/// </summary>
		private static bool PointsWithinThreshold(Point3D p1, Point3D p2, double threshold)
		{
			if (Math.Abs(p1.X - p2.X) < threshold)
			{
				return Math.Abs(p1.Y - p2.Y) < threshold;
			}
			return false;
		}

		/// <summary>
		/// Hook called on a release inside the drag threshold without a pick box, where true
		/// consumes the release; also called on each release when WantMultipleClicks is set.
		/// </summary>
		protected virtual bool HandleClick(ICursorRay cursorRay)
		{
			return false;
		}

		/// <summary>
		/// The sticky mode is reset on every non-touch release, before the click test. The anchor
		/// is cleared before the non-left return, so later moves cannot start a pick box.
		/// </summary>
		public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (Window == null || Window.ViewManipulation != ViewManipulation.None)
			{
				return;
			}
			if (isMultiTouch)
			{
				OnMouseUpMT(eventArgs, cursorRay);
				return;
			}
			ResetStickySelectionMethod();
			if (pickBox == null && Window.ActiveView.IsLastPointInsideThreshold(Window.ActiveView.LastPoint, ApplicationSettings.Default.DragThreshold, UserSettings.Default.DragThresholdMiliseconds) == true && HandleClick(cursorRay))
			{
				return;
			}
			if (eventArgs.Button == MouseButtons.Left && radialMenuTimer != null)
			{
				radialMenuTimer.Interrupt();
			}
			if (!WantMultipleClicks)
			{
				anchorPoint = null;
				snappedAnchorPoint = null;
			}
			if (pickBox == null || eventArgs.Button != MouseButtons.Left)
			{
				return;
			}
			if (pickBox != null)
			{
				if (delayTimer != null)
				{
					delayTimer.Stop();
				}
				if (WantMultipleClicks)
				{
					HandleClick(cursorRay);
				}
				else
				{
					ApplyPickbox(pickBox);
				}
			}
			if (!WantMultipleClicks)
			{
				pickBox = null;
				PickBoxCleared();
			}
			Window.ActiveView.UpdateScene();
			eventArgs.Cancel = true;
		}

		protected virtual void ApplyPickbox(IPickBox pickBox)
		{
			DoApplyPickbox(pickBox);
		}

		/// <summary>
		/// Preview visuals are cleared first. A complete preview taken at the current cursor
		/// position is reused; otherwise the selection runs without abort-on-move under a wait
		/// cursor.
		/// </summary>
		protected void DoApplyPickbox(IPickBox pickBox)
		{
			if (pickBox == null)
			{
				return;
			}
			ClearSkippedObjects();
			((IHasSelection)((IHasRootContext)Window).RootContext).ClearHighlight();
			if (LegacyBehavior.IsCurrent(1.287) && ctrlSelection && !shiftSelection)
			{
				pickBox.OverrideIsSmart = false;
			}
			if (lastPreviewPoint.HasValue && lastPreviewPoint.Value == LastCursorPosition && !lastPreviewAborted && lastPreviewSelection != null)
			{
				Select(pickBox, originalSelection, lastPreviewSelection);
				return;
			}
			using (new SetWaitCursor())
			{
				ICollection<SelectionPoint> pickboxSelection = RunPickboxSelection(originalSelection, pickBox, false, out var _);
				Select(pickBox, originalSelection, pickboxSelection);
			}
		}

		/// <summary>
		/// Tools with a sheet-metal personality get BodyForwardToOcc added to Filter.
		/// </summary>
		private PickBoxFilter GetModifiedFilter(PickBoxFilter filter, IWindowTool tool)
		{
			if (!(tool is IHasSmtToolPersonality hasSmtToolPersonality) || hasSmtToolPersonality.Personality == null || !hasSmtToolPersonality.Personality.IsSheetMetal)
			{
				return Filter;
			}
			return Filter | PickBoxFilter.BodyForwardToOcc;
		}

		/// <summary>
		/// Both modifiers give Toggle, Ctrl gives Remove, Shift gives Add, and none gives Replace;
		/// the value is passed to each created pick box.
		/// </summary>
		protected PickboxSelectionMergeType MergeType
		{
			get
			{
				if (ctrlSelection && shiftSelection)
				{
					return PickboxSelectionMergeType.Toggle;
				}
				if (ctrlSelection)
				{
					return PickboxSelectionMergeType.Remove;
				}
				if (shiftSelection)
				{
					return PickboxSelectionMergeType.Add;
				}
				return PickboxSelectionMergeType.Replace;
			}
		}

		/// <summary>
		/// Rectangles span the snapped anchor and the snapped end. Lasso and polygon start with the
		/// single unsnapped anchor. Paint receives start and end as its first strokes and takes no
		/// plane. An unknown mode returns null.
		/// </summary>
		protected virtual IPickBox GetPickBox(ICursorRay cursorRay, Point3D startVertex, Point3D snappedStartVertex, Point3D endVertex, IPlane plane, GraphicsScene view, PickBox.MatchMethod matchMethod)
		{
			IInteractionWindow window = Window;
			PickboxFaceSelectionMethod faceSelectionMethod = overrideFaceSelectionMethod ?? PickboxSettingsManager.Instance.FaceSelectionMethod;
			PickboxSelectionMergeType mergeType = MergeType;
			switch (selectionMethod)
			{
			case PickboxSelectionMode.Rectangle:
				return PickBoxFactory.CreateRectanglePickBox(window, window.RootContext, snappedStartVertex, SnapPointToGrid(endVertex), plane, view, matchMethod, faceSelectionMethod, mergeType);
			case PickboxSelectionMode.Lasso:
				return PickBoxFactory.CreatePolygonPickBox(window, window.RootContext, CollectionHelper.Create(startVertex), plane, view, false, faceSelectionMethod, mergeType);
			case PickboxSelectionMode.Polygon:
				return PickBoxFactory.CreatePolygonPickBox(window, window.RootContext, CollectionHelper.Create(startVertex), plane, view, false, faceSelectionMethod, mergeType);
			case PickboxSelectionMode.Paint:
			{
				IPickBox pickBox = PickBoxFactory.CreatePaintPickBox(window, window.RootContext, faceSelectionMethod, mergeType);
				pickBox.Update(startVertex);
				pickBox.Update(endVertex);
				return pickBox;
			}
			default:
				return null;
			}
		}

		/// <summary>
		/// Applies the pending cursor here, once per new pick box; always returns true.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if (pickBox != null)
			{
				if (pickboxCursor != null)
				{
					Window.ActiveView.Cursor = pickboxCursor;
					pickboxCursor = null;
				}
				pickBox.Render(render, pixelSize, highLight);
			}
			return true;
		}

		/// <summary>
		/// Cursor the views show while this plugin is their custom cursor source, following the
		/// sticky mode.
		/// </summary>
		Cursor ICustomCursor.Cursor => GetCursor(stickySelectionMethod);

		/// <summary>
		/// The override wins, then the delegate; with neither, pick boxes are allowed.
		/// </summary>
		protected bool CanShowPickbox()
		{
			if (overrideCanShowPickbox.HasValue)
			{
				return overrideCanShowPickbox.Value;
			}
			if (showDelegate != null)
			{
				return showDelegate(stickySelectionMethod != PickboxSelectionMode.Uninitialized);
			}
			return true;
		}

		/// <summary>
		/// With a section shown, the point is where the ray meets the section plane and the call
		/// fails if they do not meet; otherwise it is the ray origin.
		/// </summary>
		protected bool TryConvertCursorRay(ICursorRay cursorRay, out Point3D point)
		{
			IInteractionWindow window = Window;
			if (window.ShowSection)
			{
				return window.SectionPlane.TryGetPointInPlane(cursorRay.Ray, out point);
			}
			point = cursorRay.Ray.Origin;
			return true;
		}

		/// <summary>
		/// Snaps only while a section is shown; otherwise the point is returned unchanged.
		/// </summary>
		protected Point3D SnapPointToGrid(Point3D point)
		{
			IInteractionWindow window = Window;
			if (!window.ShowSection)
			{
				return point;
			}
			return window.RootContext.SnapManager.SnapSketch(point);
		}

		/// <summary>
		/// Registers a plugin whose show delegate permits a pick box in every case.
		/// </summary>
		public static PickboxPlugin RegisterStandardPickboxPlugin(WindowTool tool, PickBoxFilter filter)
		{
			ShowPickboxDelegate showDelegate = (bool isSticky) => true;
			PickboxPlugin pickboxPlugin = new PickboxPlugin(tool, filter, showDelegate);
			tool.RegisterPlugin(pickboxPlugin);
			return pickboxPlugin;
		}

		public static PickboxPlugin RegisterStandardPickboxPlugin(WindowTool tool, PickBoxFilter filter, ShowPickboxDelegate showDelegate)
		{
			PickboxPlugin pickboxPlugin = new PickboxPlugin(tool, filter, showDelegate);
			tool.RegisterPlugin(pickboxPlugin);
			return pickboxPlugin;
		}
	}
}
