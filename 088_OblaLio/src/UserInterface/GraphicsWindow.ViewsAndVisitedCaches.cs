using System;
using System.Collections.Generic;
using System.Drawing;
using DxWrapper;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The window's state that the other pieces of GraphicsWindow read and write.
    /// </summary>
    public abstract partial class GraphicsWindow
    {
        // The graphics scenes (views) of the window, one per view of the arrangement.
        private readonly List<GraphicsScene> scenes = new List<GraphicsScene>();

        // Mouse gesture tracking: the recognized movements, the raw cursor trail, the trail to
        // draw and the timer that cancels a gesture left idle.
        private readonly List<MouseGestureMovement> gesture = new List<MouseGestureMovement>();
        private readonly List<Point> gestureMouseTrail = new List<Point>();
        private readonly List<Vector2> gestureMouseTrailToDraw = new List<Vector2>();
        private readonly System.Windows.Forms.Timer gestureTimer = new System.Windows.Forms.Timer();

        // View manipulation: the current drag mode and the modes pushed by Shift/Ctrl, restored
        // on key-up.
        private ViewManipulation viewManipulation;
        private readonly Stack<ViewManipulation> viewManipulationStack = new Stack<ViewManipulation>();

        // Hits under the cursor.
        private SelectionHitList currentHitList;
        private SelectionHit currentHit;

        // Selection drawing.
        private readonly SelectionByType selected = new SelectionByType();
        private SelectionUpdateState oldSelectionListUpdateState;
        private SelectionPoint lastPreselection = SelectionPoint.Empty;
        private bool drawSelection = true;
        private bool drawPrehighlightEnabled = true;
        private bool preSelectionChanged;
        private readonly Flag watchScenePreselection = new Flag(true);
        private readonly Flag watchContextPreselection = new Flag(true);
        private readonly Flag overrideValidSelectionCheck = new Flag(false);
        private readonly List<ISelectionPostFilter> selectionPostFilters = new List<ISelectionPostFilter>();

        // Display options of the window.
        private bool showWorldOrigin;
        private bool showSpinCenter;
        private bool showLayoutCurves;
        private bool isShowFaceHighlightEnabled = UserSettings.Default.ShowFaceHighlight;
        private bool isShowFaceSpotlightEnabled = UserSettings.Default.ShowFaceSpotlight;
        private bool isGlowBodyEnabled;
        private EdgeDisplayOptions edgeDisplayOptions;
        private MelmedexMeshControlVisibility meshControlVisibility;

        private BoltGraphics boltGraphics;
        private SceneBackground background;
        private string backgroundEnvironment;
        private MeshSectionManager meshSectionManager;
        private readonly TransientGeometryManager transientGeometryManager = new TransientGeometryManager();
        private bool isSketchConversionEnabled;

        // Overlay appearances keyed by master, physics appearances keyed by the evaluation itself.
        private readonly Dictionary<IEvaluation, OverlayAppearance> overlayAppearTable = new Dictionary<IEvaluation, OverlayAppearance>();
        private readonly Dictionary<IEvaluation, OverlayAppearance> physicsAppearTable = new Dictionary<IEvaluation, OverlayAppearance>();
        private bool appearTableDirty;

        private OblaLio.ModificationOptions modificationOptions;
        private readonly Dictionary<Guid, ConnectMarkupPoi> pointsOfInterest = new Dictionary<Guid, ConnectMarkupPoi>();

        private readonly List<IImplicitCustomObject> implicitCustomObjects = new List<IImplicitCustomObject>();

        // False while a results animation drives drawing.
        private bool updateSceneNow = true;

        private bool saveSettings;

        /// <summary>
        /// The view that has the focus of the window's input. Setting another view raises
        /// ActiveViewChanged.
        /// </summary>
        public GraphicsScene ActiveView
        {
            get { return activeScene; }
            set
            {
                if (activeScene == value)
                    return;
                GraphicsScene old = activeScene;
                activeScene = value;
                ActiveViewChanged?.Invoke(this, new ValueChangedEventArgs<GraphicsScene>(old, value));
            }
        }

        public event EventHandler<ValueChangedEventArgs<GraphicsScene>> ActiveViewChanged;

        /// <summary>
        /// The view whose scroll bars the window shows (see SetSelectedView).
        /// </summary>
        public GraphicsScene SelectedView
        {
            get { return selectedScene; }
        }

        public IList<GraphicsScene> Views
        {
            get { return scenes; }
        }

        /// <summary>
        /// The window's selection, preselection and highlight.
        /// </summary>
        public IHasSelection WindowContext
        {
            get { return windowContext; }
        }

        internal WindowContext InternalWindowContext
        {
            get { return windowContext; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The open windows, in order of creation.
        /// </summary>
        public static ICollection<GraphicsWindow> AllWindows
        {
            get { return ListHelper.AsReadOnly(windows); }
        }

        /// <summary>
        /// The window with the given id, or null if none is open.
        /// </summary>
        public static GraphicsWindow FromId(int id)
        {
            return windows.Find(w => w.id == id);
        }

        /// <summary>
        /// The window at the given position in AllWindows, or null if there is none.
        /// </summary>
        public static GraphicsWindow FromIndex(int index)
        {
            return index >= 0 && index < windows.Count ? windows[index] : null;
        }

        public string DisplayName
        {
            get { return displayName ?? DefaultDisplayName; }
        }

        /// <summary>
        /// Takes the name afresh from the window's object (after the document or part was renamed) and gives it
        /// to the window's control.
        /// </summary>
        public void UpdateDisplayName()
        {
            displayName = null;
            Control.Text = DisplayName;
            DisplayNameChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised when UpdateDisplayName has given the window its name afresh (a document tab
        /// follows it).
        /// </summary>
        public event EventHandler DisplayNameChanged;

        /// <summary>
        /// The window with the given id as the scenes' host, or null if none is open.
        /// </summary>
        public static IHostWindow GetHostWindowFromId(int id)
        {
            return FromId(id);
        }

        /// <summary>
        /// The part the window shows (its object), or null when it shows no part.
        /// </summary>
        public IPart RootPart
        {
            get { return Object as IPart; }
        }

        /// <summary>
        /// The add-in's handler of a window embedded in its own form, or null for a window in the main window's
        /// tabs.
        /// </summary>
        public ICustomEmbeddedWindowHandler EmbeddedWindowHandler { get; set; }

        /// <summary>
        /// While set, activating a window does not write its size to the journal.
        /// </summary>
        public static Flag IgnoreJournalResize = new Flag(false);

        // Where the left button last went down in the window, in screen coordinates.
        private Point leftMouseDownScreenPos;

        /// <summary>
        /// Where the left button last went down in the window, in screen coordinates.
        /// </summary>
        public Point LeftMouseDownScreenPos
        {
            get { return leftMouseDownScreenPos; }
        }

        /// <summary>
        /// Raised when a window has been made, with the window as subject.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<GraphicsWindow>> WindowAdded;

        /// <summary>
        /// Raised as the first window of a document is made, before it joins the open windows, with the
        /// window as subject.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<GraphicsWindow>> BeforeFirstWindowAdded;

        /// <summary>
        /// After a purge lets go of the ids handed out so far, window ids count on from the highest id of the
        /// windows still open (from 1 when none is).
        /// </summary>
        public static void ResetNextId()
        {
            nextId = 0;
            foreach (GraphicsWindow window in windows)
                nextId = Math.Max(nextId, window.id);
        }

        /// <summary>
        /// Whether things can be dragged and dropped onto the window's views; set on each view.
        /// </summary>
        public bool AllowDragDrop
        {
            get { return Views.Count > 0 && Views[0].AllowDragDrop; }
            set
            {
                foreach (GraphicsScene view in Views)
                    view.AllowDragDrop = value;
            }
        }

        /// <summary>
        /// Raised when a window has been closed (disposed), with the window as subject.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<GraphicsWindow>> WindowRemoved;

        /// <summary>
        /// Raised after the last window of a document was closed, with that window as subject.
        /// </summary>
        public static event EventHandler<SubjectEventArgs<GraphicsWindow>> AfterLastWindowRemoved;

        private static void OnWindowAdded(GraphicsWindow window)
        {
            WindowAdded?.Invoke(window, new SubjectEventArgs<GraphicsWindow>(window));
        }

        /// <summary>
        /// The window leaves the open windows; WindowRemoved is raised, and AfterLastWindowRemoved when no open
        /// window shows its document any more.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            deleting = true;
            if (disposing && specialResultsBodyOverlayManager != null)
                specialResultsBodyOverlayManager.Dispose();
            base.Dispose(disposing);
            if (!windows.Remove(this))
                return;
            WindowRemoved?.Invoke(this, new SubjectEventArgs<GraphicsWindow>(this));
            IDocument document = Document;
            if (!windows.Exists(w => w.Document == document))
                AfterLastWindowRemoved?.Invoke(this, new SubjectEventArgs<GraphicsWindow>(this));
        }

        /// <summary>
        /// Marks window creation while it lasts; blocks nest.
        /// </summary>
        public sealed class WindowCreationUndoBlock : SetFlag
        {
            public WindowCreationUndoBlock()
                : base(creatingWindow)
            {
            }
        }

        // Set while a WindowCreationUndoBlock is open.
        private static readonly Flag creatingWindow = new Flag(false);

        public bool ControlSelection
        {
            get { return controlSelection; }
            set { controlSelection = value; }
        }

        public bool NextSelectionAlt
        {
            get { return nextSelectionAlt; }
            set { nextSelectionAlt = value; }
        }

        public IMirrorDatumDisplay MirrorDatumDisplay
        {
            get { return mirrorDatumDisplay; }
        }

        public TransientGeometryManager TransientGeometryManager
        {
            get { return transientGeometryManager; }
        }

        public bool InMirrorTool
        {
            get { return inMirrorTool; }
            set { inMirrorTool = value; }
        }

        /// <summary>
        /// The add-ins' lightweight objects shown in this window.
        /// </summary>
        public ICollection<IImplicitCustomObject> ImplicitCustomObjects
        {
            get { return ListHelper.AsReadOnly(implicitCustomObjects); }
        }

        public void AddImplicitCustomObject(IImplicitCustomObject custom)
        {
            implicitCustomObjects.Add(custom);
        }

        public event SelectionEventHandler SelectionChanged;
        public event EventHandler HighlightChanged;
        public event EventHandler PreselectionChanged;
        public event EventHandler PreselectionHitChanged;

        public virtual void OnSelectionChanged(SelectionEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        internal void OnHighlightChanged(EventArgs e)
        {
            HighlightChanged?.Invoke(this, e);
        }

        internal void OnPreselectionChanged(EventArgs e)
        {
            PreselectionChanged?.Invoke(this, e);
        }

        internal void OnPreselectionHitChanged(EventArgs e)
        {
            PreselectionHitChanged?.Invoke(this, e);
        }
            #region Visited objects

        /// <summary>
        /// Objects met under the cursor, each kept with what the window shows for it (a dynamic datum axis, a
        /// curve's center, a face's point) until the visits are cleared.
        /// </summary>
        private class VisitedCache<T> where T : class, IEvaluation
        {
            private readonly Dictionary<IEvaluation, T> byObject = new Dictionary<IEvaluation, T>();
            private readonly List<T> inVisitOrder = new List<T>();

            /// <summary>
            /// What is shown for the visited objects, in the order they were met, leaving out the deleted.
            /// </summary>
            public IEnumerable<T> Visited
            {
                get
                {
                    foreach (T item in inVisitOrder)
                    {
                        if (!item.IsDeleted)
                            yield return item;
                    }
                }
            }

            /// <summary>
            /// Everything kept, as older documents walked it (deleted entries included).
            /// </summary>
            public IEnumerable<T> LegacyVisited
            {
                get { return inVisitOrder; }
            }

            public void ClearVisited()
            {
                byObject.Clear();
                inVisitOrder.Clear();
            }

            /// <summary>
            /// Drops what is kept for the given objects (or that is one of them), so it is made afresh when
            /// they are visited again.
            /// </summary>
            public void Reset(IEnumerable<IEvaluation> objects)
            {
                if (objects == null)
                    return;
                foreach (IEvaluation obj in objects)
                {
                    T item;
                    if (byObject.TryGetValue(obj, out item))
                    {
                        byObject.Remove(obj);
                        inVisitOrder.Remove(item);
                    }
                    else if (obj is T)
                    {
                        inVisitOrder.Remove((T)obj);
                    }
                }
            }
        }

        /// <summary>The dynamic datum axes of the visited cylinders and cones.</summary>
        private sealed class DatumAxisCache : VisitedCache<IDatumAxis>
        {
        }

        /// <summary>The visited curves whose centers are shown.</summary>
        private sealed class CenterPointCache : VisitedCache<ISegment>
        {
        }

        /// <summary>The visited faces whose points (apex, center) are shown.</summary>
        private sealed class FacePointCache : VisitedCache<INominalFace>
        {
        }

        #endregion
    }
}
