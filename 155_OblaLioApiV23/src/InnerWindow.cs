/*
 * Wraps one application interaction window behind an API object that keeps only the window's id
 * and its document, and looks the live window up again by id whenever it is used. Most members put
 * their work in a delegate and pass it to RemoteObject.Result or RemoteObject.Execute with an
 * access level (Read, Write or PermittedWrite) and a thread choice (Main or Any), so the real
 * window is only touched inside that call. Once the window has closed, the id lookup returns null:
 * Subject then throws, while IsDeleted reports true. Equality and hashing use the id alone. Four
 * change events go through lazily created static forwarder tables, whose nested forwarder classes
 * subscribe to the native window event, convert its arguments to API types and pass them on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UICommands;
using OblaLio.Api.V23.Geometry;
using OblaLio.UserInterface;
using OblaLio.Display;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    // This is the actual Window class
    internal class InnerWindow : RemoteObject, IEquatable<InnerWindow>, IHasUnits, IDeletable
    {
        // Support both change event subscription styles: incremental and shim.
        public void Add_SelectionChanged(EventHandlerShim<EventArgs> handler)
        {
            // Subject is resolved here, so subscribing on a wrapper whose window has closed throws
            // instead of registering a handler.
            SelectionChangedTable.AddShim(Subject, handler);
        }

        /// <summary>
        /// The handler is removed under the window resolved now by id; this also throws if the
        /// window has already closed.
        /// </summary>
        public void Remove_SelectionChanged(EventHandlerShim<EventArgs> handler)
        {
            SelectionChangedTable.RemoveShim(Subject, handler);
        }

        /// <summary>
        /// Built on first use and kept in a static field, so one table serves every InnerWindow;
        /// each call hands it the live window as the first argument. The same pattern backs the
        /// three tables below.
        /// </summary>
        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, SelectionChangedForwarder> SelectionChangedTable => selectionChangedTable ?? (selectionChangedTable = new EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, SelectionChangedForwarder>());

		public void Add_PreselectionChanged(EventHandlerShim<EventArgs> handler)
        {
            PreselectionChangedTable.AddShim(Subject, handler);
        }

        public void Remove_PreselectionChanged(EventHandlerShim<EventArgs> handler)
        {
            PreselectionChangedTable.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, PreselectionChangedForwarder> PreselectionChangedTable => preselectionChangedTable ?? (preselectionChangedTable = new EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, PreselectionChangedForwarder>());

		public void Add_ActiveToolChanged(EventHandlerShim<ActiveToolChangedEventArgs> handler)
        {
            ActiveToolChanged.AddShim(Subject, handler);
        }

        public void Remove_ActiveToolChanged(EventHandlerShim<ActiveToolChangedEventArgs> handler)
        {
            ActiveToolChanged.RemoveShim(Subject, handler);
        }

        /// <summary>
        /// Unlike the selection tables, this one forwards tool changes through
        /// ActiveToolChangeIncrementalForwarder, which converts the native tool arguments before
        /// forwarding.
        /// </summary>
        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<ActiveToolChangedEventArgs>, ActiveToolChangeIncrementalForwarder> ActiveToolChanged => activeToolChanged ?? (activeToolChanged = new EventForwarderTable<IInteractionWindow, EventHandlerArgs<ActiveToolChangedEventArgs>, ActiveToolChangeIncrementalForwarder>());

		public void Add_InteractionModeChanged(EventHandlerShim<ValueChangedEventArgs<InteractionMode>> handler)
        {
            InteractionModeChanged.AddShim(Subject, handler);
        }

        public void Remove_InteractionModeChanged(EventHandlerShim<ValueChangedEventArgs<InteractionMode>> handler)
        {
            InteractionModeChanged.RemoveShim(Subject, handler);
        }

        private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<ValueChangedEventArgs<InteractionMode>>, InteractionModeChangeIncrementalForwarder> InteractionModeChanged => interactionModeChanged ?? (interactionModeChanged = new EventForwarderTable<IInteractionWindow, EventHandlerArgs<ValueChangedEventArgs<InteractionMode>>, InteractionModeChangeIncrementalForwarder>());

		/// <summary>
		/// Only the id and the document are stored, never the window object itself, so every later
		/// access goes through RawSubject and can see that the window is gone.
		/// </summary>
		private InnerWindow(IInteractionWindow subject)
        {
            subjectId = subject.Id;
            doc = subject.Document;
        }

        /// <summary>
        /// Looks the window up by id on every read. Unwrap and IsDeleted both take a null result to
        /// mean the window has closed.
        /// </summary>
        private IInteractionWindow RawSubject => GraphicsWindow.FromId(subjectId);
        /// <summary>
        /// Passes "this" as the argument name, so a closed window shows up as an
        /// ObjectIsNotDeletedViolation naming "this".
        /// </summary>
        public IInteractionWindow Subject => Unwrap("this", this);

		public static InnerWindow Wrap(IInteractionWindow subject) {
			// A null subject gives a null wrapper. Every other call builds a new wrapper, so two
			// wrappers for one window are equal by == and Equals but are not the same reference.
			if ((subject == null)) {
				return default;
			}
			InnerWindow returnValue;
			returnValue = new InnerWindow(subject);
			return returnValue;
		}
		
		public static ICollection<InnerWindow> Wrap(ICollection<IInteractionWindow> subjects) {
			// Each element goes through the single-item Wrap, so null elements become null entries
			// in the returned array.
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}
		
		public static IList<InnerWindow> Wrap(IList<IInteractionWindow> subjects) {
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}
		
		// Unwrap operations are written manually.
		public static IInteractionWindow Unwrap(string argName, InnerWindow wrapper) {
			// A null wrapper unwraps to null without error. A wrapper whose window has closed
			// throws, and argName names the offending parameter in the error.
			if ((wrapper == null)) {
				return default;
			}
			IInteractionWindow returnValue;
			returnValue = wrapper.RawSubject;
			if ((returnValue == null)) {
				throw Argument.ObjectIsNotDeletedViolation(argName);
			}
			return returnValue;
		}
		
		public static ICollection<IInteractionWindow> Unwrap(string argName, ICollection<InnerWindow> wrappers) {
			// Every element is reported under the same argName, and one closed window makes the
			// whole conversion throw.
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}

		public static IList<IInteractionWindow> Unwrap(string argName, IList<InnerWindow> wrappers) {
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		public static bool operator ==(InnerWindow a, InnerWindow b) {
			// The casts to object compare references and keep this operator from calling itself.
			// Two nulls, or the same instance, compare equal before Equals is reached.
			if (((object)a == (object)b)) {
				return true;
			}
			if ((((object)a == null) 
						|| ((object)b == null))) {
				return false;
			}
			return a.Equals(b);
		}
		
		public static bool operator !=(InnerWindow a, InnerWindow b) {
			return !(a == b);
		}
		
		public bool Equals(InnerWindow other) {
			// Only the ids are compared, so wrappers from separate Wrap calls on the same window
			// are equal, and this still works after the window closes.
			return ((other != null) 
						&& (subjectId == other.subjectId));
		}
		
		public override bool Equals(object other) {
			return Equals(other as InnerWindow);
		}
		
		/// <summary>
		/// Uses only the id, like Equals, so this still answers for a wrapper whose window has
		/// closed.
		/// </summary>
		public override int GetHashCode() {
			return subjectId.GetHashCode();
		}
		public WindowSplit Split {
			get {
				// Maps the window's four scene indices onto the API split types. Scene index i is
				// view i, and the panes array below lists them in that index order. For a two-pane
				// layout, the pair returned is the one that holds the active view. Example:
				// RightTwo with scene index 2 active takes the else branch, giving Left = view 3,
				// Right = view 2 and ActivePane = Right.
				GetValue<WindowSplit> get =
					delegate {
						GraphicsWindow window = (GraphicsWindow)Subject;
						int sceneIndex = window.SelectedView.SceneIndex;
						double leftProportion = window.HSplit;
						double topProportion = window.VSplit;
						switch (window.ViewArrangement) {
							default:
								return default;
							case ViewArrangement.Single:
								return default;
							case ViewArrangement.Four:
								// Position i is the pane of window.Views[i] and of scene index i,
								// so index 2 is BottomRight and index 3 is BottomLeft.
								FourWaySplit.Pane[] panes = new FourWaySplit.Pane[] {
											FourWaySplit.Pane.TopLeft,
											FourWaySplit.Pane.TopRight,
											FourWaySplit.Pane.BottomRight,
											FourWaySplit.Pane.BottomLeft};
								FourWaySplit split = new FourWaySplit(leftProportion, topProportion) {
											ActivePane = panes[sceneIndex]};
								for (int i = 0; (i < panes.Length); i = (i + 1)) {
									split.Projections[panes[i]] = Matrix.Wrap(window.Views[i].Projection);
								}
								return split;
							case ViewArrangement.RightTwo:
								// In RightTwo, views 0 and 1 form the top left/right pair and
								// views 3 and 2 the bottom pair; the pair holding the active view
								// is chosen.
								if (((sceneIndex == 0) 
											|| (sceneIndex == 1))) {
									return new LeftRightSplit(leftProportion) {
												ActivePane = (LeftRightSplit.Pane)((sceneIndex == 0) ? 0 : 1), Projections = {
													[LeftRightSplit.Pane.Left] = Matrix.Wrap(window.Views[0].Projection), 
													[LeftRightSplit.Pane.Right] = Matrix.Wrap(window.Views[1].Projection)}};
								}
								return new LeftRightSplit(leftProportion) {
										ActivePane = (LeftRightSplit.Pane)((sceneIndex == 3) ? 0 : 1), Projections = {
											[LeftRightSplit.Pane.Left] = Matrix.Wrap(window.Views[3].Projection), 
											[LeftRightSplit.Pane.Right] = Matrix.Wrap(window.Views[2].Projection)}};
							case ViewArrangement.BottomTwo:
								// In BottomTwo, views 0 and 3 form the left top/bottom column and
								// views 1 and 2 the right column. Example: active index 1 gives
								// Top = view 1, Bottom = view 2 and ActivePane = Top.
								if (((sceneIndex == 0) 
											|| (sceneIndex == 3))) {
									return new TopBottomSplit(topProportion) {
												ActivePane = (TopBottomSplit.Pane)((sceneIndex == 0) ? 0 : 1), Projections = {
													[TopBottomSplit.Pane.Top] = Matrix.Wrap(window.Views[0].Projection), 
													[TopBottomSplit.Pane.Bottom] = Matrix.Wrap(window.Views[3].Projection)}};
								}
								return new TopBottomSplit(topProportion) {
										ActivePane = (TopBottomSplit.Pane)((sceneIndex == 1) ? 0 : 1), Projections = {
											[TopBottomSplit.Pane.Top] = Matrix.Wrap(window.Views[1].Projection), 
											[TopBottomSplit.Pane.Bottom] = Matrix.Wrap(window.Views[2].Projection)}};
						}
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
			set {
				// The value is tested as FourWaySplit, then LeftRightSplit, then TopBottomSplit.
				// Anything else, including null, falls through to a Single arrangement with
				// 0.5/0.5. A two-pane split keeps the window's current value for the proportion it
				// does not carry (VSplit for left/right, HSplit for top/bottom).
				Task set =
					delegate {
						GraphicsWindow window = (GraphicsWindow)Subject;
						FourWaySplit x = (value as FourWaySplit);
						if ((x != null)) {
							FourWaySplit.Pane[] panes = new FourWaySplit.Pane[] {
										FourWaySplit.Pane.TopLeft,
										FourWaySplit.Pane.TopRight,
										FourWaySplit.Pane.BottomRight,
										FourWaySplit.Pane.BottomLeft};
							window.Split(ViewArrangement.Four, ((float)(x.LeftProportion)), ((float)(x.TopProportion)));
							for (int i = 0; (i < panes.Length); i = (i + 1)) {
								window.Views[i].Projection = Matrix.Unwrap("Projections", x.Projections[panes[i]]);
							}
							// Array.IndexOf turns the active pane back into a view index. For
							// example, ActivePane BottomLeft selects window.Views[3].
							window.SetSelectedView(window.Views[Array.IndexOf(panes, x.ActivePane)], true);
							window.ZoomExtents(false, false, false);
							return;
						}
						// The active index is read before window.Split runs, so the pair of views
						// that gets the projections is chosen by the view active before the
						// rearrangement, mirroring the getter's pairing.
						int index = window.SelectedView.SceneIndex;
						LeftRightSplit y = (value as LeftRightSplit);
						if ((y != null)) {
							window.Split(ViewArrangement.RightTwo, ((float)(y.LeftProportion)), window.VSplit);
							if (((index == 0) 
										|| (index == 1))) {
								window.Views[0].Projection = Matrix.Unwrap("Projections", y.Projections[LeftRightSplit.Pane.Left]);
								window.Views[1].Projection = Matrix.Unwrap("Projections", y.Projections[LeftRightSplit.Pane.Right]);
								window.SetSelectedView(window.Views[((y.ActivePane == 0) ? 0 : 1)], true);
							}
							else {
								window.Views[3].Projection = Matrix.Unwrap("Projections", y.Projections[LeftRightSplit.Pane.Left]);
								window.Views[2].Projection = Matrix.Unwrap("Projections", y.Projections[LeftRightSplit.Pane.Right]);
								window.SetSelectedView(window.Views[((y.ActivePane == 0) ? 3 : 2)], true);
							}
							window.ZoomExtents(false, false, false);
							return;
						}
						TopBottomSplit z = (value as TopBottomSplit);
						if ((z != null)) {
							window.Split(ViewArrangement.BottomTwo, window.HSplit, ((float)(z.TopProportion)));
							if (((index == 0) 
										|| (index == 3))) {
								window.Views[0].Projection = Matrix.Unwrap("Projections", z.Projections[TopBottomSplit.Pane.Top]);
								window.Views[3].Projection = Matrix.Unwrap("Projections", z.Projections[TopBottomSplit.Pane.Bottom]);
								window.SetSelectedView(window.Views[((z.ActivePane == 0) ? 0 : 3)], true);
							}
							else {
								window.Views[1].Projection = Matrix.Unwrap("Projections", z.Projections[TopBottomSplit.Pane.Top]);
								window.Views[2].Projection = Matrix.Unwrap("Projections", z.Projections[TopBottomSplit.Pane.Bottom]);
								window.SetSelectedView(window.Views[((z.ActivePane == 0) ? 1 : 2)], true);
							}
							window.ZoomExtents(false, false, false);
							return;
						}
						// Reached for null or for any split type not tested above.
						window.Split(ViewArrangement.Single, 0.5F, 0.5F);
					};
				RemoteObject.Execute(Access.Write, UseThread.Main, set);
			}
		}
		public bool IsVisible {
			get {
				GetValue<bool> get =
					delegate {
						return ((GraphicsWindow)Subject).Visible;
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				// Checked on the calling thread before the write is queued. Reading Command is
				// itself a Main-thread Result call.
				if ((this.Command != null)) {
					throw new InvalidOperationException("IsVisible cannot be set because the Command property is not null.");
				}
				Task set =
					delegate {
						IInteractionWindow window = Subject;
						((GraphicsWindow)window).Visible = value;
						// Hiding the window records its document in NewDocuments. Showing it again
						// removes nothing from that collection.
						if ((value == false)) {
							NewDocuments.Add(window.Document);
						}
					};
				RemoteObject.Execute(Access.Write, UseThread.Main, set);
			}
		}
		public bool AllowDragDrop {
			get {
				GetValue<bool> get =
					delegate {
						return ((GraphicsWindow)Subject).AllowDragDrop;
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				Task set =
					delegate {
						((GraphicsWindow)Subject).AllowDragDrop = value;
					};
				// Unlike IsVisible, both the read and the write of this flag are allowed on any
				// thread.
				RemoteObject.Execute(Access.Write, UseThread.Any, set);
			}
		}
		public bool IsViewProjectionLocked {
			get {
				GetValue<bool> get =
					delegate {
						return Subject.IsViewProjectionLocked;
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				Task set =
					delegate {
						Subject.IsViewProjectionLocked = value;
					};
				RemoteObject.Execute(Access.Write, UseThread.Any, set);
			}
		}
		public Document Document {
			get {
				GetValue<Document> get =
					delegate {
						// Uses the document captured at construction rather than Subject, so this
						// read does not resolve the window.
						return Document.Wrap(doc);
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
		}
		public SelectionFilterType SelectionFilter {
			get {
				GetValue<SelectionFilterType> get =
					delegate {
						FilterSettings settings = Subject.FilterSettings;
						// A Smart setting returns Smart on its own. Otherwise the result starts
						// from Smart and adds one flag for each category the settings enable, for
						// fourteen categories in all.
						if (settings.IsSmart) {
							return SelectionFilterType.Smart;
						}
						SelectionFilterType selectionFilter = SelectionFilterType.Smart;
						if (settings.Body) {
							selectionFilter |= SelectionFilterType.Bodies;
						}
						if (settings.Face) {
							selectionFilter |= SelectionFilterType.Faces;
						}
						if (settings.Edge) {
							selectionFilter |= SelectionFilterType.Edges;
						}
						if (settings.SketchCurve) {
							selectionFilter |= SelectionFilterType.SketchCurves;
						}
						if (settings.Plane) {
							selectionFilter |= SelectionFilterType.Planes;
						}
						if (settings.Axis) {
							selectionFilter |= SelectionFilterType.Axes;
						}
						if (settings.Point) {
							selectionFilter |= SelectionFilterType.Points;
						}
						if (settings.Vertex) {
							selectionFilter |= SelectionFilterType.Vertices;
						}
						if (settings.Image) {
							selectionFilter |= SelectionFilterType.Images;
						}
						if (settings.Mesh) {
							selectionFilter |= SelectionFilterType.FacetedBodies;
						}
						if (settings.LightweightComponents) {
							selectionFilter |= SelectionFilterType.LightweightComponents;
						}
						if (settings.Note) {
							selectionFilter |= SelectionFilterType.Notes;
						}
						if (settings.Dimension) {
							selectionFilter |= SelectionFilterType.Dimensions;
						}
						if (settings.OtherAnnotation) {
							selectionFilter |= SelectionFilterType.OtherAnnotations;
						}
						return selectionFilter;
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				Task set =
					delegate {
						IInteractionWindow window = Subject;
						// IsSmart and AllAllowed are cleared first, so every value starts from a
						// known state. Only a value exactly equal to Smart turns Smart mode back
						// on. Any other value sets each category from its bit; for example,
						// Faces|Edges enables Face and Edge and disables the other twelve.
						window.FilterSettings.IsSmart = false;
						window.FilterSettings.AllAllowed = false;
						if ((value == SelectionFilterType.Smart)) {
							window.FilterSettings.IsSmart = true;
							return;
						}
						window.FilterSettings.Body = ((value & SelectionFilterType.Bodies) != 0);
						window.FilterSettings.Face = ((value & SelectionFilterType.Faces) != 0);
						window.FilterSettings.Edge = ((value & SelectionFilterType.Edges) != 0);
						window.FilterSettings.SketchCurve = ((value & SelectionFilterType.SketchCurves) != 0);
						window.FilterSettings.Plane = ((value & SelectionFilterType.Planes) != 0);
						window.FilterSettings.Axis = ((value & SelectionFilterType.Axes) != 0);
						window.FilterSettings.Point = ((value & SelectionFilterType.Points) != 0);
						window.FilterSettings.Image = ((value & SelectionFilterType.Images) != 0);
						window.FilterSettings.Mesh = ((value & SelectionFilterType.FacetedBodies) != 0);
						window.FilterSettings.LightweightComponents = ((value & SelectionFilterType.LightweightComponents) != 0);
						window.FilterSettings.Vertex = ((value & SelectionFilterType.Vertices) != 0);
						window.FilterSettings.Note = ((value & SelectionFilterType.Notes) != 0);
						window.FilterSettings.Dimension = ((value & SelectionFilterType.Dimensions) != 0);
						window.FilterSettings.OtherAnnotation = ((value & SelectionFilterType.OtherAnnotations) != 0);
					};
				RemoteObject.Execute(Access.Write, UseThread.Main, set);
			}
		}
		public Window Copy() {
			GetValue<Window> func =
				delegate {
					// Runs with Write access on the main thread and returns the new window wrapped
					// as a public Window, not as an InnerWindow.
					return Window.Wrap(ApplicationManager.Application.CopyWindow(Subject));
				};
			return RemoteObject.Result(Access.Write, UseThread.Main, func);
		}
		// Zoom extents when the geometry is next updated
		public void ZoomExtents() {
			Task action =
				delegate {
					// The action only posts a second delegate to the main form with BeginInvoke,
					// so the zoom runs later from the message loop, after this call has returned.
					// Subject is resolved only at that point, and a window closed in between makes
					// the posted delegate throw there.
					ApplicationHelper.Instance.MainForm.BeginInvoke(
							(Task)
							delegate {
								OblaLio.Commands.ZoomExtents.Execute(Subject, true, false, false);
							});
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public void ZoomSelection() {
			Task action =
				delegate {
					// Same command as ZoomExtents, but with the second flag set and run at once
					// rather than posted.
					OblaLio.Commands.ZoomExtents.Execute(Subject, true, true, false);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public Matrix HomeProjection {
			get {
				GetValue<Matrix> get =
					delegate {
						return Matrix.Wrap(Subject.HomeProjection);
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				Task set =
					delegate {
						Subject.HomeProjection = Matrix.Unwrap("value", value);
					};
				// Writes the home projection with PermittedWrite on any thread, while the selected
				// view's projection below is read and written on the main thread.
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Any, set);
			}
		}
		public Matrix Projection {
			get {
				GetValue<Matrix> get =
					delegate {
						return Matrix.Wrap(Subject.SelectedView.Projection);
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		public void SetProjection(Matrix projection, bool zoomExtents, bool animate) {
			Task action =
				delegate {
					Subject.SelectedView.SetViewProjection(Matrix.Unwrap("projection", projection), zoomExtents, animate);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		// Sets the projection to view the specified plane.
		public void SetProjection(Frame viewPlane, double viewSize) {
			Task action =
				delegate {
					// Validation runs inside the delegate, so a non-positive viewSize or a bad
					// frame is reported from inside Execute.
					Argument.LengthIsPositive("viewSize", viewSize);
					OblaLio.Geometry.Matrix transform = OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("viewPlane", viewPlane));
					// Combines the inverse of the transform to the frame with a uniform scale of
					// 1/viewSize; for example, viewSize 0.2 gives a scale factor of 5. The zoom
					// and animation flags are both false.
					OblaLio.Geometry.Matrix projection = (OblaLio.Geometry.Matrix.CreateScale((1 / viewSize)) * transform.Inverse);
					Subject.SelectedView.SetViewProjection(projection, false, false);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public DocObject Scene {
			get {
				GetValue<DocObject> get =
					delegate {
						return DocObject.Wrap(Subject.Object);
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
		}
		public Box SceneBox {
			get {
				GetValue<Box> get =
					delegate {
						return Box.Wrap(Subject.SelectedView.SceneBox);
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		public Camera Camera {
			get {
				GetValue<Camera> get =
					delegate {
						// Builds a new Camera around the live window on every read.
						return new Camera(Subject);
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		// Returns whether the camera moved
		public bool TransformCamera(Matrix transform, bool addUndo) {
			GetValue<bool> get =
				delegate {
					IInteractionWindow window = Subject;
					GraphicsScene view = window.SelectedView;
					// Returns false without changes when the selected view is not in fly-through.
					// The transform is only unwrapped after this check, so a bad transform is not
					// reported in that case.
					if ((view.FlyThrough == false)) {
						return false;
					}
					OblaLio.Geometry.Matrix geometricTransform = Matrix.Unwrap("transform", transform);
					window.TransformCamera(view, geometricTransform, addUndo);
					return true;
				};
			return RemoteObject.Result(Access.Write, UseThread.Main, get);
		}
		public Frame GetCameraFrame() {
			GetValue<Frame> get =
				delegate {
					GraphicsScene view = Subject.SelectedView;
					// Position, target and up are taken back through the inverse of the view's
					// world projection. The frame is built from the camera position, the cross
					// product of up with the viewing direction, and up. For example, up +Z looking
					// along +Y gives a cross product of -X.
					OblaLio.Geometry.Matrix inverseTransform = view.WorldProjection.Inverse;
					OblaLio.Geometry.Point3D cameraPosition = (inverseTransform * view.CameraPosition);
					OblaLio.Geometry.Point3D cameraTarget = (inverseTransform * view.CameraTarget);
					OblaLio.Geometry.Direction cameraUp = (inverseTransform * view.CameraUp.Direction);
					OblaLio.Geometry.Direction cameraDirection = OblaLio.Geometry.Direction.Cross(cameraUp, (cameraTarget - cameraPosition).Direction);
					return Frame.Wrap(new OblaLio.Geometry.Frame(cameraPosition, cameraDirection, cameraUp));
				};
			return RemoteObject.Result(Access.Read, UseThread.Any, get);
		}
		public Layer ActiveLayer {
			get {
				GetValue<Layer> get =
					delegate {
						return Layer.Wrap(PresentationHelper.GetLayer(Subject.RootContext));
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				// Null is rejected on the calling thread. The document check below runs only
				// inside the queued task.
				Argument.ObjectIsNotNull("value", value);
				Task set =
					delegate {
						IInteractionWindow window = Subject;
						OblaLio.ILayer layer = Layer.Unwrap("value", value);
						// A layer from another document has a different context than the window's
						// scene object and is refused.
						if ((window.Object.Context != layer.Context)) {
							throw new ArgumentException("The layer belongs to the wrong document.");
						}
						PresentationHelper.SetLayer(window.RootContext, layer);
					};
				RemoteObject.Execute(Access.Write, UseThread.Main, set);
				return;
			}
		}
		// Deletes layer with given name.
		public void DeleteLayers(string name) {
			// Both checks run before the task is queued, so an empty name or one with surrounding
			// whitespace fails at once.
			Argument.StringIsNotEmpty("name", name);
			Argument.StringIsNotTrimmable("name", name);
			Task action =
				delegate {
					IInteractionWindow window = Subject;
					string defaultLayerName = Presentation.GetPresentation(window.Object).DefaultLayer.Name;
					// An exact match with the default layer's name is refused here, before the
					// delete command runs.
					if ((name == defaultLayerName)) {
						throw new ArgumentException("The default layer cannot be deleted.");
					}
					OblaLio.Commands.DeleteLayerCommand.Execute(window, name);
				};
			RemoteObject.Execute(Access.Write, UseThread.Main, action);
			return;
		}
		public MemoryStream CreateBitmap(Size size, bool showGrid, bool showDrawingMatte, Matrix? projection, bool transparentBackground) {
			GetValue<MemoryStream> get =
				delegate {
					IInteractionWindow window = Subject;
					OblaLio.Geometry.Matrix transform = (projection.HasValue ? Matrix.Unwrap("projection", projection.Value) : default);
					GraphicsScene graphicsScene = window.SelectedView;
					System.Drawing.Size oldSize = graphicsScene.Size;
					// The snapshot is rendered at the view's own aspect ratio, scaled just enough
					// to cover the requested size, then cropped around the center. Example: view
					// 800x600, request 400x400 gives scale max(0.5, 0.667) = 0.667, a render of
					// 533x400, and a crop at (66, 0).
					double scale = Math.Max((size.Width / ((double)(oldSize.Width))), (size.Height / ((double)(oldSize.Height))));
					int width = ((int)((scale * oldSize.Width)));
					int height = ((int)((scale * oldSize.Height)));
					// The int casts truncate, so a product just under the requested size (say
					// 399.99 for 400) would fall one pixel short; Math.Max lifts it back.
					width = Math.Max(width, size.Width);
					height = Math.Max(height, size.Height);
					System.Drawing.Size actualSize = new System.Drawing.Size(width, height);
					// Visited objects are cleared only when the grid is hidden.
					if (showGrid == false) {
						window.ClearAllVisitedObjects();
					}
					// Without the drawing matte, the background is switched to near-white (252,
					// 252, 252) for the snapshot and restored right after it. With the matte,
					// oldColor is Color.Empty and is never used.
					System.Drawing.Color oldColor = (showDrawingMatte ? Color.Empty : graphicsScene.SetBackgroundColorInternal(Color.FromArgb(252, 252, 252)));
					using (Bitmap bitmap = graphicsScene.CreateSnapshot(false, false, false, true, actualSize, transform, -1, true, showGrid, transparentBackground)) {
						if (showDrawingMatte == false) {
							graphicsScene.SetBackgroundColorInternal(oldColor);
						}
						// Equal sizes mean no crop is needed. This happens when the requested size
						// has the same aspect ratio as the view and no rounding occurred.
						if ((size == actualSize)) {
							return ImageHelper.ToStream(bitmap);
						}
						// Half the extra width and height is trimmed from each side; odd
						// differences lose the extra pixel on the right or bottom.
						System.Drawing.Point topLeft = new System.Drawing.Point(((actualSize.Width - size.Width) / 2), ((actualSize.Height - size.Height) / 2));
						using (Bitmap fittedBitmap = bitmap.Clone(new Rectangle(topLeft, size), bitmap.PixelFormat)) {
							return ImageHelper.ToStream(fittedBitmap);
						}
					}
				};
			return RemoteObject.Result(Access.Read, UseThread.Main, get);
		}
		public void Export(WindowExportFormat format, string path) {
			Argument.PathIsValid("path", path);
			Task action =
				delegate {
					// Path.ChangeExtension replaces or adds the extension for the format, and the
					// license check, the image save and the document export all use this changed
					// path.
					path = Path.ChangeExtension(path, WindowsExportFormatHelper.GetFileExtension(format));
					License.CheckLicenseToExport(path, OblaLio.TranslatorUtilities.ExportDataType.Default);
					IInteractionWindow window = Subject;
					System.Drawing.Imaging.ImageFormat imageFormat;
					// Raster formats save a snapshot of the selected view at its current size.
					// Every other format exports the window's whole document.
					if (TryGetImageFormat(format, out imageFormat)) {
						GraphicsScene graphicsScene = window.SelectedView;
						using (Bitmap bitmap = graphicsScene.CreateSnapshot(false, false, true, true, graphicsScene.Size, null, -1, true, true, false)) {
							bitmap.Save(path, imageFormat);
						}
						return;
					}
					ApplicationManager.Application.Export(window.Document, path);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		private static bool TryGetImageFormat(WindowExportFormat format, out System.Drawing.Imaging.ImageFormat imageFormat) {
			switch (format) {
				case WindowExportFormat.Bmp:
					imageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
					return true;
				case WindowExportFormat.Jpeg:
					imageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
					return true;
				case WindowExportFormat.Png:
					imageFormat = System.Drawing.Imaging.ImageFormat.Png;
					return true;
				case WindowExportFormat.Tiff:
					imageFormat = System.Drawing.Imaging.ImageFormat.Tiff;
					return true;
				case WindowExportFormat.Gif:
					imageFormat = System.Drawing.Imaging.ImageFormat.Gif;
					return true;
				default:
					// Any format besides the five raster ones goes through TryGetHelper.Failed,
					// and Export then exports the document.
					return TryGetHelper.Failed(out imageFormat);
			}
		}
		public void ExportPart(PartWindowExportFormat format, string path) {
			Argument.PathIsValid("path", path);
			Task action =
				delegate {
					IInteractionWindow window = Subject;
					// The part check happens before the path is changed or the license is checked,
					// so a window that does not show a part fails first.
					if ((window.Object is IPart) == false) {
						throw new InvalidOperationException("The window does not show a part.");
					}
					path = Path.ChangeExtension(path, WindowsExportFormatHelper.GetFileExtension(format));
					License.CheckLicenseToExport(path, OblaLio.TranslatorUtilities.ExportDataType.Default);
					// Scene geometry is updated before the document is exported.
					window.UpdateScenes(UpdateSceneType.Geometry, true, false);
					ApplicationManager.Application.Export(window.Document, path);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public void ExportDrawingSheet(DrawingSheetWindowExportFormat format, DrawingSheetBatch batch, string path) {
			Argument.PathIsValid("path", path);
			Task action =
				delegate {
					IInteractionWindow window = Subject;
					if ((window.Object is IDrawingSheet) == false) {
						throw new InvalidOperationException("The window does not show a drawing sheet.");
					}
					path = Path.ChangeExtension(path, WindowsExportFormatHelper.GetFileExtension(format));
					// The license check uses the PDF data type, whereas the other exports use
					// Default.
					License.CheckLicenseToExport(path, OblaLio.TranslatorUtilities.ExportDataType.PDF);
					window.UpdateScenes(UpdateSceneType.Geometry, true, false);
					IEnumerable<OblaLio.Drawing.DrawingWindow> windows;
					switch (batch) {
						case DrawingSheetBatch.SingleWindow:
							windows = System.Linq.Enumerable.Repeat((OblaLio.Drawing.DrawingWindow)window, 1);
							break;
						case DrawingSheetBatch.AllWindows:
							// AllWindows takes every open DrawingWindow from
							// GraphicsWindow.AllWindows, not only the windows of this document.
							windows = GraphicsWindow.AllWindows.OfType<OblaLio.Drawing.DrawingWindow>();
							break;
						default:
							throw Error.UnexpectedCase("Unexpected drawing sheet batch.");
					}
					switch (format) {
						case DrawingSheetWindowExportFormat.Pdf:
							// Each window contributes its active view paired with its sheet's
							// width and height, in the order the windows were enumerated.
							List<Pair<GraphicsScene, Pair<double, double>>> viewData = windows.Select((win) => new Pair<GraphicsScene, Pair<double, double>>(win.ActiveView, new Pair<Double, Double>(win.Sheet.Width, win.Sheet.Height))).ToList();
							GraphicsSceneContext.SaveAsPdf(path, viewData);
							break;
						default:
							throw Error.UnexpectedCase("Unexpected export format.");
					}
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public ICollection<Group> SelectedGroups {
			get {
				GetValue<IList<Group>> get =
					delegate {
						LazyList<IStoredSelection> groups = default(LazyList<IStoredSelection>);
						// Reads the application-wide selected groups from the session, not
						// anything held by this window, and keeps only those that are
						// IStoredSelection.
						foreach (IEvaluation selectedGroup in OblaLio.UserInterface.Session.ApplicationContext.SelectedGroups) {
							IStoredSelection group = (selectedGroup as IStoredSelection);
							if ((group != null)) {
								groups.Add(group);
							}
						}
						return Group.Wrap(groups.List);
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				// The setter writes the same application-wide selection directly, without going
				// through RemoteObject.
				var iGroups = Group.Unwrap("test", value);
				OblaLio.UserInterface.Session.ApplicationContext.SelectedGroups = iGroups.Cast<IEvaluation>().ToList();
			}
		}
		public ICollection<Group> Groups {
			get {
				// This just returns the groups that are saved with the model.
				GetValue<ICollection<Group>> get =
					delegate {
						IStoredSelectionTable namedSelectionTable;
						// A scene with no stored-selection table, or with more than one, gives an
						// empty collection.
						if (Subject.Object.GetChildren<IStoredSelectionTable>().TryGetSingleMember(out namedSelectionTable) == false) {
							return EmptyCollection<Group>.Default;
						}
						LazyList<IStoredSelection> groups = default(LazyList<IStoredSelection>);
						// Named selections come first, with fillet selections left out, followed
						// by the named script parameters.
						groups.AddRange(namedSelectionTable.GetChildren<INamedSelection>().Filter((selection => (selection is INamedFilletSelection) == false)));
						groups.AddRange(namedSelectionTable.GetChildren<INamedScriptParameter>());
						return Group.Wrap(groups.List);
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
		}
		public void SetTool(Tool tool) {
			Task action =
				delegate {
					// This overload reads tool.InnerTool directly. The overload below passes null
					// through when tool or its inner tool is null.
					ApplicationManager.Application.SetTool(Subject, tool.InnerTool.InteractionTool);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public void SetTool(Tool tool, ToolOperation operation) {
			Task action =
				delegate {
					ApplicationManager.Application.SetTool(Subject, tool?.InnerTool?.InteractionTool, ToolOperationHelper.GetInternalMode(operation));
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public Tool ActiveTool {
			get {
				GetValue<Tool> get =
					delegate {
						// Only add-in tools whose original handler is an InteractionHandler map
						// back to an API Tool; any other active tool reads as null.
						IAddInTool addInTool = (Subject.ActiveTool as IAddInTool);
						if ((addInTool == null)) {
							return null;
						}
						InteractionHandler interactionHandler = (addInTool.OriginalHandler as InteractionHandler);
						if ((interactionHandler == null)) {
							return null;
						}
						return interactionHandler.Tool;
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		public InteractionContext SceneContext =>
new InteractionContext(this, Subject.Object);

		public InteractionContext ActiveContext =>
new InteractionContext(this);

		public InteractionContext GetContext(IDocObject sceneSpaceRoot) {
			Argument.ObjectIsNotNull("sceneSpaceRoot", sceneSpaceRoot);
			// The root is compared by reference against the Scene wrapper, and the master must be
			// a root object with no parent.
			if (((object)sceneSpaceRoot.Root != (object)Scene)) {
				throw new ArgumentException("The object does not belong to the scene.", "sceneSpaceRoot");
			}
			if ((sceneSpaceRoot.Master.Parent != null)) {
				throw new ArgumentException("The master is not a root object.", "sceneSpaceRoot");
			}
			return new InteractionContext(this, sceneSpaceRoot);
		}

		public InteractionMode InteractionMode {
			get {
				GetValue<InteractionMode> get =
					delegate {
						// Maps the window's section mode to the API interaction mode. The setter
						// changes it by running ShowSectionCommand.
						return InteractionModeHelper.GetExteralMode(Subject.SectionMode);
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
			set {
				Task set =
					delegate {
						OblaLio.Commands.ShowSectionCommand.Execute(Subject, InteractionModeHelper.GetInternalMode(value), null);
					};
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, set);
			}
		}
		public Size Size {
			get {
				GetValue<Size> get =
					delegate {
						return Subject.SelectedView.Size;
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		public System.Drawing.Point CursorPosition {
			get {
				GetValue<System.Drawing.Point> get =
					delegate {
						// Converts the screen mouse position into the selected view's client
						// coordinates. The result can be negative or lie beyond Size when the
						// cursor is outside the view.
						return Subject.SelectedView.PointToClient(System.Windows.Forms.Control.MousePosition);
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		public Command Command {
			get {
				GetValue<Command> get =
					delegate {
						UICommand uiCommand = UICommandManager.Instance.GetUICommand((GraphicsWindow)Subject);
						// The manager's EmptyCommand sentinel is reported as null, so a window
						// with no command reads as null.
						return OblaLio.Api.V23.Command.Wrap((uiCommand == UICommandCollection.EmptyCommand) ? null : uiCommand);
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
			set {
				Task set =
					delegate {
						UICommand uiCommand = OblaLio.Api.V23.Command.Unwrap("value", value);
						GraphicsWindow window = (GraphicsWindow)Subject;
						UICommandManager.Instance.SetUICommand(window, uiCommand);
						// Clearing the command also clears the window's image and text.
						if ((uiCommand == null)) {
							window.Image = null;
							window.Text = null;
						}
					};
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, set);
			}
		}
		public Display.Graphic Rendering {
			get {
				GetValue<Display.Graphic> get =
					delegate {
						SceneGraph graph = Subject.Rendering;
						// Only graphs stored with the Basic version count, which matches
						// what the setter stores. Anything else reads as null.
						if (((graph == null) 
									|| (graph.Version != SceneGraphVersion.Basic))) {
							return null;
						}
						return Display.Graphic.Wrap(graph.Root);
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				Task set =
					delegate {
						// A non-null graphic is stored as a Basic scene graph, matching what the
						// getter accepts. Null removes the rendering.
						Subject.Rendering = ((value != null) ? 
							new SceneGraph(Display.Graphic.Unwrap("value", value), SceneGraphVersion.Basic) : 
							null);
					};
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Any, set);
			}
		}
		internal void SetClipVolume(Window.ClipViewShape shape, Frame frame, double radius) {
			// Box and Sphere map to their internal shapes, and any other value maps to None.
			var internalShape = 
				(shape == Window.ClipViewShape.Box) ? ClipViewShape.Box :
				(shape == Window.ClipViewShape.Sphere) ? ClipViewShape.Sphere :
				ClipViewShape.None;
			Task action = delegate {
				// The radius must be positive for every shape, and it is checked inside the task
				// together with the frame.
				Argument.LengthIsPositive("radius", radius);
				Argument.ObjectIsNotNull("frame", frame);
				OblaLio.Geometry.IFrame geometricFrame = Frame.Unwrap("frame", frame);
				Subject.CreateClipView(internalShape, geometricFrame, radius);
			};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		internal void ClearClipVolume() {
			Task action = delegate {
				Subject.ClearClipView();
			};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public bool IsSketchConversionEnabled {
			get {
				GetValue<bool> get =
					delegate {
						return Subject.IsSketchConversionEnabled;
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				Task set =
					delegate {
						Subject.IsSketchConversionEnabled = value;
					};
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Any, set);
			}
		}
		public bool ExtendConstructionLines {
			get {
				GetValue<bool> get =
					delegate {
						return Subject.ExtendConstructionLines;
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
			set {
				Task set =
					delegate {
						Subject.ExtendConstructionLines = value;
					};
				RemoteObject.Execute(Access.PermittedWrite, UseThread.Any, set);
			}
		}
		public Units Units {
			get {
				GetValue<Units> get =
					delegate {
						// The scene's own units win when the scene has units. Otherwise, or when
						// they are null, the document's units are used. Scene and Document are
						// themselves RemoteObject reads, made from inside this one.
						return (Scene as IHasUnits ?? Document).Units ?? Document.Units;
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
		}
		public new void Delete() {
			Task action =
				delegate {
					// After the window closes, IsDeleted reports true and Subject-based members
					// throw.
					ApplicationManager.Application.CloseWindow(Subject);
				};
			RemoteObject.Execute(Access.Write, UseThread.Main, action);
		}
		public new bool IsDeleted {
			get {
				GetValue<bool> get =
					delegate {
						// Uses RawSubject rather than Subject, so this answers false/true without
						// throwing for a closed window.
						return (RawSubject == null);
					};
				return RemoteObject.Result(Access.Read, UseThread.Any, get);
			}
		}
		public void RefreshRendering() {
			Task action =
				delegate {
					IInteractionWindow window = Subject;
					// The incubator option chooses a geometry-only scene update over the default
					// one. Both run under Read access on the main thread.
					if (IncubatorOptions.ReorderSceneGraph) {
						window.UpdateScenes(UpdateSceneType.Geometry, false, false);
					}
					else {
						window.UpdateScenes(UpdateSceneType.Default, false, false);
					}
				};
			RemoteObject.Execute(Access.Read, UseThread.Main, action);
		}
		public double HorizontalFieldOfView {
			get {
				GetValue<double> get =
					delegate {
						return Subject.SelectedView.HorizontalFieldOfView;
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		public void SetHorizontalFieldOfView(double fov, bool animate) {
			Task action =
				delegate {
					// The angle is passed straight to the view with no range check here; the
					// vertical setter below does the same.
					Subject.SelectedView.SetHorizontalFieldOfView(fov, animate);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public double VerticalFieldOfView {
			get {
				GetValue<double> get =
					delegate {
						return Subject.SelectedView.VerticalFieldOfView;
					};
				return RemoteObject.Result(Access.Read, UseThread.Main, get);
			}
		}
		public void SetVerticalFieldOfView(double fov, bool animate) {
			Task action =
				delegate {
					Subject.SelectedView.SetVerticalFieldOfView(fov, animate);
				};
			RemoteObject.Execute(Access.PermittedWrite, UseThread.Main, action);
		}
		public string FontName {
			get {
				ITextParagraphProperties paragraphProperties;
				// The lookup by the window's id runs on the calling thread; only the font name
				// read is sent to the main thread. When no paragraph properties exist for the
				// window, the result is an empty string.
				if (TextParagraphProperties.TryGetWindowsParagraphProperties(Subject.Id, out paragraphProperties)) {
					GetValue<string> get =
						delegate {
							return paragraphProperties.TextProperties.FontName;
						};
					return RemoteObject.Result(Access.Read, UseThread.Main, get);
				}
				else {
					return string.Empty;
				}
			}
		}

		public double FontSize {
			get {
				ITextParagraphProperties paragraphProperties;
				// Same lookup as FontName; when no paragraph properties exist, the result is NaN
				// instead of a size.
				if (TextParagraphProperties.TryGetWindowsParagraphProperties(Subject.Id, out paragraphProperties)) {
					GetValue<double> get =
						delegate {
							return paragraphProperties.TextProperties.FontSize;
						};
					return RemoteObject.Result(Access.Read, UseThread.Main, get);
				}
				else {
					return double.NaN;
				}
			}
		}
		private class SelectionChangedForwarder : EventForwarder<IInteractionWindow, EventHandlerArgs<EventArgs>>
{
protected override void AddHandler() {
Subject.SelectionChanged += HandleEvent;
}
protected override void RemoveHandler() {
Subject.SelectionChanged -= HandleEvent;
}
private void HandleEvent(object sender, SelectionEventArgs args) {
// The native selection details are dropped. Handlers get a new Window wrapper as sender and
// EventArgs.Empty.
ForwardEvent(new EventHandlerArgs<EventArgs>(Window.Wrap(Subject), EventArgs.Empty));
}
}

private class PreselectionChangedForwarder : EventForwarder<IInteractionWindow, EventHandlerArgs<EventArgs>>
{
protected override void AddHandler() {
Subject.PreselectionChanged += HandleEvent;
}
protected override void RemoveHandler() {
Subject.PreselectionChanged -= HandleEvent;
}
private void HandleEvent(object sender, EventArgs args) {
// Forwards in the same shape as the selection forwarder: a Window wrapper as sender and empty
// arguments.
ForwardEvent(new EventHandlerArgs<EventArgs>(Window.Wrap(Subject), EventArgs.Empty));
}
}

private class ActiveToolChangeIncrementalForwarder : EventForwarder<IInteractionWindow, EventHandlerArgs<ActiveToolChangedEventArgs>>
{
protected override void AddHandler() {
Subject.ActiveToolChanged += HandleEvent;
}
protected override void RemoveHandler() {
Subject.ActiveToolChanged -= HandleEvent;
}
private void HandleEvent(object sender, ToolChangedEventArgs args) {
// User tools are wrapped, so we check for this.
ActiveToolChangedEventArgs activeToolChangedEventArgs = new ActiveToolChangedEventArgs();
// Tools that are not add-in tools with an InteractionHandler give null for the old or new value.
IAddInTool oldAddInTool = (args.OldValue as IAddInTool);
IAddInTool newAddInTool = (args.NewValue as IAddInTool);
activeToolChangedEventArgs.OldValue = (oldAddInTool?.OriginalHandler as InteractionHandler)?.Tool;
activeToolChangedEventArgs.NewValue = (newAddInTool?.OriginalHandler as InteractionHandler)?.Tool;
activeToolChangedEventArgs.Operation = ToolOperationHelper.GetExternalMode(args.Operation);
// The sender is typeof(Window) rather than a window instance, so handlers cannot tell which window
// changed its tool from the sender.
ForwardEvent(new EventHandlerArgs<ActiveToolChangedEventArgs>(typeof(Window), activeToolChangedEventArgs));
}
}

private class InteractionModeChangeIncrementalForwarder : EventForwarder<IInteractionWindow, EventHandlerArgs<ValueChangedEventArgs<InteractionMode>>>
{
protected override void AddHandler() {
Subject.SectionModeChanged += HandleEvent;
}
protected override void RemoveHandler() {
Subject.SectionModeChanged -= HandleEvent;
}
private void HandleEvent(object sender, OblaLio.ValueChangedEventArgs<SectionMode> args) {
// Both the old and new section modes are converted to API interaction modes, and the sender is
// typeof(Window).
ValueChangedEventArgs<InteractionMode> interactionModeChangedEventArgs =
new ValueChangedEventArgs<InteractionMode>(InteractionModeHelper.GetExteralMode(args.OldValue), InteractionModeHelper.GetExteralMode(args.NewValue));
ForwardEvent(new EventHandlerArgs<ValueChangedEventArgs<InteractionMode>>(typeof(Window), interactionModeChangedEventArgs));
}
}
/// <summary>
/// Backing fields for the lazily built event tables above; each stays null until the first
/// subscription or removal for its event.
/// </summary>
private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, SelectionChangedForwarder> selectionChangedTable;
private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<EventArgs>, PreselectionChangedForwarder> preselectionChangedTable;
private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<ActiveToolChangedEventArgs>, ActiveToolChangeIncrementalForwarder> activeToolChanged;
private static EventForwarderTable<IInteractionWindow, EventHandlerArgs<ValueChangedEventArgs<InteractionMode>>, InteractionModeChangeIncrementalForwarder> interactionModeChanged;
/// <summary>
/// The window's identity. Equality, hashing and every lookup of the live window use it.
/// </summary>
private readonly int subjectId;
/// <summary>
/// Captured at construction, so Document keeps returning this document without resolving the
/// window.
/// </summary>
private readonly IDocument doc;
	}
}
