/*
 * Manages the main form's document windows: finding them by document or object, creating design
 * windows, closing them, saving and restoring their layout with a document, and opening files
 * dropped on the form. Design windows are created through CreateDesignWindow, which records an
 * undo action, initializes the window and gives it a dock tab, an embedded handler or plain
 * activation. Closing goes through CanCloseWindow, then a CloseWindowCommand, then CloseWindow,
 * which may sweep away hidden windows whose documents can be released. Setting ActiveWindow also
 * writes a journal step, and during journal replay save file names come from a queue that
 * TrackFileNames fills.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using OblaLio;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.Forms;
using OblaLio.Xml;
using OblaLio.Drawing;
using OblaLio.Numeric;
using OblaLio.Xml.Schema;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Microsoft.Win32;

using DevComponents.DotNetBar;

using System.Linq;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, OblaLio.UserInterface.ILoupe, OblaLio.UserInterface.IScreenKeys, IRadialMenu,
        IMainForm
    {
        #region Windows

        public static System.Collections.Generic.IList<GraphicsWindow> GetObjectWindows(IEvaluation eval)
        {
            // Matches on reference equality with the window's Object and returns an array
            // snapshot. The Cast throws if a matching window is not a GraphicsWindow.
            return InteractionWindows.Where(delegate(IInteractionWindow window) { return window.Object == eval; })
                .Cast<GraphicsWindow>()
                .ToArray();
        }

        /// <summary>
        /// Returns the first match in InteractionWindows order, or null when the object has no
        /// window.
        /// </summary>
        public static GraphicsWindow GetFirstObjectWindow(IEvaluation eval)
        {
            System.Collections.Generic.IList<GraphicsWindow> windows = GetObjectWindows(eval);
            if (windows.Count == 0)
                return null;
            return windows[0];
        }

        /// <summary>
        /// Same pattern as GetFirstObjectWindow, but matches by document through
        /// GetDocumentWindows; returns null when the document has no window.
        /// </summary>
        public GraphicsWindow FindFirstDocumentWindow(IDocument doc)
        {
            System.Collections.Generic.IList<GraphicsWindow> windows = GetDocumentWindows(doc);
            if (windows.Count == 0)
                return null;
            return windows[0];
        }

        /// <summary>
        /// Closes every hidden window whose document DocManager reports as removable, in a single
        /// pass.
        /// </summary>
        public static void CloseHiddenWindowsWithReleasedDocuments()
        {
            while (true)
            {
                // Passing null asks DocManager for the removable set without naming a document to
                // check.
                HashSet<IDocument> removableDocuments = DocManager.Instance.GetRemovableDocuments(null);
                foreach (GraphicsWindow window in InteractionWindows.Cast<GraphicsWindow>().Where(graphicsWindow =>
                {
                    // Debug.Print only emits in debug builds; it logs each window's name and
                    // visibility as the filter runs.
                    System.Diagnostics.Debug.Print("\t" + graphicsWindow.Name + (graphicsWindow.Visible ? " visible" : " not visible"));

                    // Windows with no document, such as script windows, are never swept.
                    if (graphicsWindow.Document == null) { return false; }
                    // Only windows that are already hidden are closed, and only when the window's
                    // document can be removed. Visible windows are never closed here.
                    if (!graphicsWindow.Visible && removableDocuments.Contains(graphicsWindow.Document))
                    {
                        return true;
                    }
                    return false;
                }).ToArray())
                    MainFormManager.CloseWindow(window);
                return;
            }
        }

        /// <summary>
        /// Returns the first window showing the design's root part, or null when context is null or
        /// the root part has no window.
        /// </summary>
        private OblaLio.UserInterface.IInteractionWindow FindRootWindow(IEvalContext context)
        {
            if (context != null)
            {
                System.Collections.Generic.IList<GraphicsWindow> rootWindows = GetObjectWindows(Design.GetDesign(context).RootPart);
                if (rootWindows.Count > 0)
                    return rootWindows[0];
            }
            return null;
        }

        #endregion

        /// <summary>
        /// The list assigned here serves two roles. During journal replay its contents are first
        /// copied into responseFileNames as answers for later save prompts. Then the list is
        /// emptied and collects every name GetSaveFileName returns. Example: assigning ["a", "b"]
        /// during replay queues "a" and "b" and clears the list; two saves then dequeue "a" and "b"
        /// and add them back to it.
        /// </summary>
        public static IList<string> TrackFileNames
        {
            get { return MainForm.trackingFileNames; }
            set
            {
                // The copy must happen before value.Clear below, or the replay queue would start
                // empty.
                if (Session.Current.IsJournalRunning)
                    responseFileNames = (value != null) ? new Queue<string>(value) : null;

                if (value != null)
                    value.Clear();

                trackingFileNames = value;
            }
        }

        /// <summary>
        /// Picks the save name from one of three sources, in this priority: the replay queue while
        /// a journal runs, a unique temp path while the session is ending, otherwise the user's
        /// save dialog. When the journal queue is null or exhausted, the result is string.Empty and
        /// nothing is tracked.
        /// </summary>
        private static string GetSaveFileName(string fileName)
        {
            while (true)
            {
                string fullName = string.Empty;

                if (Session.Current.IsJournalRunning)
                {
                    if (responseFileNames != null && responseFileNames.Count > 0)
                    {
                        fullName = responseFileNames.Dequeue();
                    }
                }
                else if (Session.Current.ProcessingEndSession)
                {
                    // End-of-session saves go to a "temp" folder under the system temp path
                    // without asking the user.
                    string tempDir = Path.Combine(Path.GetTempPath(), "temp");
                    string id = Process.GetCurrentProcess().Id.ToString() + "_" + Guid.NewGuid().ToString("N");
                    // The name joins the process id and a new GUID, followed by the file
                    // extension. No two saves, in one process or several, get the same name.
                    fullName = Path.Combine(tempDir, id + FileName.OblaLioFileExtension);
                }
                else
                {
                    FileHelper.TryGetSaveFileNameFromUser(fileName, out fullName);
                }

                //add filename to tracking list when requested
                if (trackingFileNames != null && !string.IsNullOrEmpty(fullName))
                    trackingFileNames.Add(fullName);

                return fullName;
            }
        }

        #region Thumbnails

        /// <summary>
        /// Instance entry point that forwards to the static implementation, so static code can
        /// reach the same logic.
        /// </summary>
        public Image GetDocThumbnail(IDocument doc)
        {
            return GetDocThumbnailImplementation(doc);
        }

        internal static Image GetDocThumbnailImplementation(IDocument doc)
        {
            // A thumbnail already generated for the document's path is reused; otherwise a new one
            // is generated from the document.
            DocThumbnail thumbnail = Thumbnails.FindGeneratedThumbnail(DocManager.Instance.GetDocumentPath(doc));
            if (thumbnail == null)
                thumbnail = Thumbnails.GenerateThumbnail(doc);
            return thumbnail.Image;
        }

        #endregion

        #region Save/Load State

        /// <summary>
        /// Serializes the layout of the given windows into stream as one XML document, keeping the
        /// order of windows. Only design and drawing windows are stored; other GraphicsWindow kinds
        /// are skipped.
        /// </summary>
        internal static void SaveWindows(IDocument doc, Stream stream, IList<GraphicsWindow> windows)
        {
            List<object> states = new List<object>();
            foreach (GraphicsWindow graphicsWindow in windows)
            {
                // DesignWindow is tested first, so a window that matches it is never also stored
                // as a drawing window state.
                DesignWindow designWindow = graphicsWindow as DesignWindow;
                if (designWindow != null)
                {
                    states.Add(new DesignWindowState(designWindow));
                }
                else
                {
                    OblaLio.Drawing.DrawingWindow drawingWindow = graphicsWindow as OblaLio.Drawing.DrawingWindow;
                    if (drawingWindow != null)
                        states.Add(new DrawingWindowState(drawingWindow));
                }
            }
            XmlClipboardDocument<WindowState>.Create(states).Save(stream);
        }

        /// <summary>
        /// Rebuilds windows from a stream written by SaveWindows. Drawing windows may be filtered
        /// out and non-root windows closed, depending on licence and mode. The saved active layer
        /// is re-activated, and windows are activated in their saved order. If no restored window
        /// shows the root part and the document has content, a default design window for the root
        /// part is opened.
        /// </summary>
        internal static void LoadWindows(IDocument doc, Stream stream, bool hasBodies)
        {
            XmlClipboardDocument<WindowState> document = new XmlClipboardDocument<WindowState>();
            document.Load(stream);

            IEvalContext context = DocManager.Instance.GetContext(doc);

            List<CreatedWindow> createdWindows = new List<CreatedWindow>();

            // Counts the windows actually kept, giving each its 1-based load position for
            // CreatedWindow.
            int i = 0;
            IPart rootPart = Design.GetDesign(context).RootPart;

            // A default root window is wanted when there are bodies or the root part has content.
            // It is cancelled below as soon as a restored window shows the root part. Example: if
            // the only saved state is a drawing window that the filter skips, the flag stays true
            // and a root design window is created.
            bool createDefaultWindow = hasBodies || !PartIsEmpty(rootPart);

            // Graphics updates stay suspended until every window is created and activated, so they
            // are not redrawn one by one.
            using (Session.Current.SuspendGraphics())
            {
                foreach (WindowState windowState in document.Objects)
                {
                    // Evaluated per state, but it depends only on licence and options, so it gives
                    // the same result for every state in one load.
                    bool filterDrawingWindows =
                        License.Instance.IsGardaTraBase ||
                        License.Instance.IsGardaTraExchange ||
                        (GraphicsSceneContext.SpecialResultsActive && !ApplicationHelper.Instance.IsDisco) || 
                        (ApplicationHelper.Instance.IsDisco && !IncubatorOptions.DiscoMultipleWindows) ||
                        (ApplicationHelper.Instance.IsDisco && !IncubatorOptions.DiscoLoadDrawingSheets);

                    if ((windowState is DrawingWindowState) && filterDrawingWindows)
                        continue;

                    IInteractionWindow window = windowState.CreateWindow(context);
                    
                    // In these modes only windows showing the root part are kept. Others are
                    // created and then closed at once, so they are never counted in
                    // createdWindows.
                    if (((GraphicsSceneContext.SpecialResultsActive && !ApplicationHelper.Instance.IsDisco) || 
                        (ApplicationHelper.Instance.IsDisco && !IncubatorOptions.DiscoMultipleWindows)) &&
                        window.Object != rootPart)
                    {
                        MainFormManager.CloseWindow(window);
                        continue;
                    }

                    string name = windowState.ActiveLayerName;
                    if (!string.IsNullOrEmpty(name))
                    {
                        // The active layer is restored only if a layer with the saved name still
                        // exists in the window; otherwise the default layer stays.
                        ILayer layer = PresentationCommand.FindLayerByName(window, name);
                        if (layer != null)
                        {
                            ActivateLayerCommand.Execute(window, layer, false);
                        }
                    }

                    i++;
                    createdWindows.Add(new CreatedWindow(window, windowState.OriginalActivationOrder, i));

                    if (createDefaultWindow && window.Object == rootPart)
                        createDefaultWindow = false;
                }
                // The order comes from CreatedWindow's own comparison, which is given each
                // window's saved activation order and its load position.
                createdWindows.Sort();
                IInteractionWindow[] windows = createdWindows.Select(createdWindow => createdWindow.Window).ToArray();

                if (createDefaultWindow)
                {
                    Session.Current.StatusQueue.ReportStatus(
                        string.Format(Properties.Resources.StatusAutomaticallyOpenedWindowForRootPart, Part.GetPartName(rootPart)),
                        StatusMessageType.Information);
                    CreateAutoscaledDesignWindow(new CreateDesignWindowInfo(rootPart), false);
                }

                // Runs after any default window is created, so only the restored windows in the
                // sorted array are activated by this call.
                InteractionWindow.SetActiveWindowsInOrder(windows);
            }
        }

        /// <summary>
        /// Treats a part definition as empty when it has no children. It is also empty when its
        /// single child is a default edge treatment. Example: one child that is
        /// IDefaultEdgeTreatmentDef gives true; one child of any other kind, or two children, gives
        /// false.
        /// </summary>
        private static bool PartIsEmpty(IPart part)
        {
            IPartDef partDef = part.Definition;
            switch (partDef.ChildIds.Count)
            {
                case 0:
                    return true;
                case 1:
                    // defaultEdgeTreatment is wiped out by the delete document command
                    if (partDef.GetChildren<IDefaultEdgeTreatmentDef>().Any())
                        return true;
                    break;
                default: // more than one child, never empty
                    break;
            }
            return false;
        }

        #endregion

        public event EventHandler<DocumentWindowEventArgs> DocumentWindowClosed;
        /// <summary>
        /// Raised at the end of CloseWindow, after the window's tab or embedded handler has been
        /// removed.
        /// </summary>
        private void OnDocumentWindowClosed(OblaLio.UserInterface.IInteractionWindow window)
        {
            if (DocumentWindowClosed != null)
                DocumentWindowClosed(this, new DocumentWindowEventArgs(window));
        }

        #region Drag and Drop

        /// <summary>
        /// Opens dropped files later through a DragTimer, not inside the drop event. A drop that
        /// arrives while a timer is still pending is ignored.
        /// </summary>
        protected override void OnDragDrop(System.Windows.Forms.DragEventArgs dragEvent)
        {
            if (_dragAndDropTimer != null)
                return;

            string[] fileNames = null;
            // Plain file drops are preferred. Virtual-file drops in FileGroupDescriptor format are
            // turned into file names by GraphicsScene.HandleOutlookDrop, and nothing happens if
            // neither format gives names.
            if (dragEvent.Data.GetData(DataFormats.FileDrop) != null)
            {
                fileNames = (string[])dragEvent.Data.GetData(DataFormats.FileDrop);
            }
            else if (dragEvent.Data.GetDataPresent("FileGroupDescriptor"))
            {
                fileNames = GraphicsScene.HandleOutlookDrop(dragEvent);
            }

            if (fileNames != null)
            {
                _dragAndDropTimer = new DragTimer();
                _dragAndDropTimer.Tick += _dragAndDropTimer_Tick;
                _dragAndDropTimer.Open(fileNames);
            }
        }

        /// <summary>
        /// Does the deferred open for the current DragTimer only. Ticks from a stale timer, with no
        /// file names, or while DragTimer.Dragging is set, are ignored so files are not opened
        /// twice.
        /// </summary>
        private void _dragAndDropTimer_Tick(object sender, EventArgs e)
        {
            while (true)
            {
                DragTimer dragTimer = sender as DragTimer;
                if (_dragAndDropTimer == null || dragTimer != _dragAndDropTimer)
                    return;
                if (_dragAndDropTimer.FileNames.Count == 0)
                    return;
                if (DragTimer.Dragging)
                    return;
                using (new SetWaitCursor(false))
                {
                    DragTimer.Dragging = true;
                    dragTimer.Tick -= _dragAndDropTimer_Tick;

                    // The names are copied before Reset, so the files opened here do not depend on
                    // what Reset does to the timer's own list.
                    ICollection<string> fileNames = _dragAndDropTimer.FileNames.Copy();
                    _dragAndDropTimer.Reset();
                    // Clearing the field lets OnDragDrop accept the next drop.
                    _dragAndDropTimer = null;
                    // Only the first name is tested. A first file ending in ".scjournal" is
                    // replayed alone and every other dropped file is ignored; otherwise all names
                    // are opened.
                    if (((string)fileNames.GetFirstMember()).EndsWith(".scjournal"))
                    {
                        ReplayJournalFile(fileNames.GetFirstMember(), Session.BreakVal);
                    }
                    else
                    {
                        OpenFiles(fileNames);
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Copy is offered for the same two formats OnDragDrop can read; None makes Windows Forms
        /// refuse the drop.
        /// </summary>
        protected override void OnDragEnter(System.Windows.Forms.DragEventArgs dragEvent)
        {
            dragEvent.Effect = (dragEvent.Data.GetDataPresent(DataFormats.FileDrop) || dragEvent.Data.GetDataPresent("FileGroupDescriptor")) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        protected override void OnDragLeave(EventArgs e)
        {
        }

        /// <summary>
        /// Repeats the OnDragEnter test on every move so the cursor effect stays consistent while
        /// dragging.
        /// </summary>
        protected override void OnDragOver(System.Windows.Forms.DragEventArgs dragEvent)
        {
            dragEvent.Effect = (dragEvent.Data.GetDataPresent(DataFormats.FileDrop) || dragEvent.Data.GetDataPresent("FileGroupDescriptor")) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        #endregion

        #region InteractionContext

        /// <summary>
        /// The setter activates the window and, when a window ends up active, journals the
        /// activation. It writes the form's window name, the window's Index and, if it has an
        /// active view, its child view size. It then refreshes journal actions and UI accuracy for
        /// the document's length scale. Setting null journals nothing.
        /// </summary>
        public IInteractionWindow ActiveWindow
        {
            get
            {
                return OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            }
            set
            {
                while (true)
                {
                    OblaLio.UserInterface.InteractionWindow.ActiveWindow = value;
                    if (OblaLio.UserInterface.InteractionWindow.ActiveWindow != null)
                    {
                        string name = GetType().Name;
                        Session.ChangeWindowName(ref name);
                        string id = OblaLio.UserInterface.InteractionWindow.ActiveWindow.Index.ToString();
                        JournalManager.Instance.WriteJournalStepLine(OblaLio.UserInterface.InteractionWindow.ActiveWindow.DisplayName,
                            JournalKeyNames.WC + "=" + name,
                            "CLICK=" + JournalKeyValues.AC + "," + id);
                        if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.ActiveView != null && !GraphicsWindow.IgnoreJournalResize)
                        {
                            // The cast assumes any active window with a view is a GraphicsWindow;
                            // another implementation would throw here.
                            GraphicsWindow designWindow = (GraphicsWindow)OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                            Size parentSize = designWindow.GetChildViewSize(designWindow.Width, designWindow.Height);
                            JournalManager.Instance.WriteJournalWindowSize(parentSize.Width, parentSize.Height);
                        }
                        GraphicsScene.UpdateJournalActions();

                        if (OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext != null)
                            AccuracyHelper.ValidateAndUpdateUIAccuracy(DocumentUnitHelper.GetDocumentLengthScale(DocManager.Instance.GetContext(OblaLio.UserInterface.InteractionWindow.ActiveWindow.Document)));
                    }
                    break;
                }
            }
        }

        #region Context Boundaries

        /// <summary>
        /// Null when no window is active.
        /// </summary>
        public static IRootContext ActiveRootContext
        {
            get
            {
                IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                if (window == null)
                    return null;
                return window.RootContext;
            }
        }

        /// <summary>
        /// Null when no window is active, otherwise the active window's current tool.
        /// </summary>
        public static IInteractionTool ActiveTool
        {
            get
            {
                IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
                if (window == null)
                    return null;
                return window.ActiveTool;
            }
        }

        private static bool HasInteractionContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            return GetActiveContext<TInteractionContext>() != null;
        }

        /// <summary>
        /// Returns null when no window is active; otherwise the active window decides which context
        /// of the requested type is active.
        /// </summary>
        internal static TInteractionContext GetActiveContext<TInteractionContext>() where TInteractionContext : class, IInteractionContext
        {
            OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            if (window == null)
                return null;
            return window.GetActiveContext<TInteractionContext>();
        }

        #endregion

        #endregion
        #region InteractionDomain

        /// <summary>
        /// Enumerates every interaction window, in the order GraphicsWindow.AllWindows holds them.
        /// </summary>
        public static IEnumerable<IInteractionWindow> InteractionWindows { get { return GraphicsWindow.AllWindows; } }

        /// <summary>
        /// Enumerates windows in dock tab order by reading each dock container's Tag. Tags that are
        /// null or not interaction windows are skipped. The query is lazy and reads the docking
        /// manager again each time it is enumerated.
        /// </summary>
        public static IEnumerable<IInteractionWindow> InteractionWindowsByTab
        {
            get
            {
                while (true)
                {
                    IDockingManager dockingManager = MainFormManager.DockingManager;

                    return dockingManager.DockContainers.Select(delegate(DockContainerItem item) { return item.Tag; })
                        .OfType<IInteractionWindow>();
                }
            }
        }

        #endregion
        #region InteractionBoundaries

        /// <summary>
        /// Returns true only if closing is agreed, the command executes and the command reports the
        /// window as actually closed.
        /// </summary>
        internal static bool AttemptCloseWindowWithResult(IInteractionWindow window)
        {
            if (CanCloseWindow(window))
            {
                // The second argument is the same flag the journal handler fills from its isSave
                // parameter.
                CloseWindowCommand closeCommand = new CloseWindowCommand(window, true);
                return Session.Current.ExecuteCommand(closeCommand) && closeCommand.WindowClosed;
            }
            else
                return false;
        }

        internal static void AttemptCloseWindow(IInteractionWindow window)
        {
            if (CanCloseWindow(window))
                Session.Current.ExecuteCommand(new CloseWindowCommand(window, true));
        }

        /// <summary>
        /// Asks the application whether the window may close, and asks about the document too when
        /// this is its last window. Agreement notifications are sent only after every proposal
        /// passes, so a veto leaves nothing agreed. Because it sends those notifications, call it
        /// only right before closing. Example: a document with two windows gets only the window
        /// proposal.
        /// </summary>
        public static bool CanCloseWindow(IInteractionWindow window)
        {
            while (true)
            {
                IDocument doc = window.Document;
                if (doc == null)
                {
                    // An unmapped window (such as a script window) can always be closed.
                    return true;
                }
                if (!Application.Instance.OnWindowCloseProposed(window))
                    return false;
                bool lastWindow = GetDocumentWindows(doc).Count == 1;
                if (lastWindow && !Application.Instance.OnDocumentCloseProposed(doc))
                    return false;
                Application.Instance.OnWindowCloseAgreed(window);
                if (lastWindow)
                    Application.Instance.OnDocumentCloseAgreed(doc);
                return true;
            }
        }

        #endregion
        /// <summary>
        /// Returns String.Empty for a null document instead of throwing.
        /// </summary>
        private static String GetString(IDocument doc)
        {
            if (doc != null)
                return doc.ToString();
            else
                return String.Empty;
        }

        /// <summary>
        /// Asks the user which modified documents and scripts to save. Embedded sessions and
        /// view-only licences get DialogResult.No without any dialog.
        /// </summary>
        private static DialogResult ShowSaveModifiedForm(ICollection<IDocument> modified, ICollection<ScriptEditorContracts.ViewModels.IDocumentEditorViewModel> scripts = null)
        {
            while (true)
            {
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    Trace.WriteLine("Suppressing SaveModifiedForm display when Embedded");
                    return DialogResult.No;
                }

                if (NotLicensedForSaving())
                {
                    try
                    {
                    }
                    catch (System.Exception)
                    {
                    }
                    return DialogResult.No;
                }

                // This is fine if scripts is null
                // saving docs with a client that supplies no script is problematic for now,
                // so in this one case, the caller should not ask to be prompted for script save prompts
                using (SaveModifiedForm form = new SaveModifiedForm(modified,scripts))
                    return form.ShowDialog(ApplicationHelper.Instance.TopWindow);
            }
        }

        /// <summary>
        /// A view-only licence is the only case this reports as not licensed for saving.
        /// </summary>
        internal static bool NotLicensedForSaving()
        {
            return License.Instance.IsViewOnly;
        }

        /// <summary>
        /// Returns true only when a new design window was created. An existing design window whose
        /// root part is this part is activated instead, giving false; a non-part argument also
        /// gives false. It must run inside a command, as the assert requires.
        /// </summary>
        public bool RestoreDesignWindow(object part)
        {
            while (true)
            {
                IPart compPart = part as IPart;
                if (compPart == null)
                    return false;
                Session.Current.AssertWithinCommand();
                DesignWindow window = GetDocumentWindows(compPart.Context.Document).OfType<DesignWindow>()
                    .FirstOrDefault(w => (object)CurrentPartHelper.GetRootPart(w) == compPart);
                if (window != null)
                {
                    InteractionWindow.ActiveWindow = window;
                    return false;
                }
                CreateAutoscaledDesignWindow(new CreateDesignWindowInfo(compPart));
                return true;
            }
        }

        /// <summary>
        /// Creates a design window inside a window-creation undo block with graphics suspended,
        /// then zooms it to show the whole model.
        /// </summary>
        public static DesignWindow CreateAutoscaledDesignWindow(CreateDesignWindowInfo info, bool isAutoCAD = false)
        {
            while (true)
            {
                using (GraphicsWindow.WindowCreationUndoBlock undoBlock = new GraphicsWindow.WindowCreationUndoBlock())
                using (Session.Current.SuspendGraphics())
                {
                    DesignWindow window = MainFormManager.CreateDesignWindow(info, isAutoCAD);
                    window.ZoomExtents();
                    return window;
                }
            }
        }

        /// <summary>
        /// Creates a visible embedded design window for the part, with the handler owning its
        /// placement. The visibility handler is detached when the window is disposed.
        /// </summary>
        public DesignWindow CreateEmbeddedDesignWindow(IPart partMaster, ICustomEmbeddedWindowHandler handler)
        {
            while (true)
            {
                using (GraphicsWindow.WindowCreationUndoBlock undoBlock = new GraphicsWindow.WindowCreationUndoBlock())
                using (Session.Current.SuspendGraphics())
                {
                    // Window id 0 keeps the id the DesignWindow constructor assigned.
                    DesignWindow window = CreateDesignWindow(partMaster.Moniker, partMaster.Context, null, 0, true, handler);
                    window.VisibleChanged += EmbeddedWindow_VisibilityChanged;
                    window.Disposed += (a, b) => window.VisibleChanged -= EmbeddedWindow_VisibilityChanged;
                    window.ZoomExtents();
                    return window;
                }
            }
        }

        /// <summary>
        /// When an active window is hidden, activates the last visible window in AllWindows, or no
        /// window if none is visible.
        /// </summary>
        private static void EmbeddedWindow_VisibilityChanged(object sender, EventArgs e)
        {
            while (true)
            {
                GraphicsWindow graphicsWindow = (GraphicsWindow)sender;
                if (!graphicsWindow.Visible && InteractionWindow.ActiveWindow == graphicsWindow)
                {
                    InteractionWindow.ActiveWindow = InteractionWindow.AllWindows
                        .Reverse().Cast<GraphicsWindow>().FirstOrDefault(
                            other => other.Visible);
                }
                break;
            }
        }

        /// <summary>
        /// Forwards the fields of info to the full overload, with no persistent id.
        /// </summary>
        public DesignWindow CreateDesignWindow(CreateDesignWindowInfo info, bool isAutoCAD = false)
        {
            while (true)
            {
                DesignWindow win = CreateDesignWindow(info.RootPart.Moniker, info.RootPart.Context, null,
                    info.Id, info.IsVisible, info.EmbeddedWindowHandler, isAutoCAD);
                return win;
            }
        }

        public DesignWindow CreateDesignWindow(IMoniker<IPart> rootPartMoniker, IEvalContext context, PersistentId? pid)
        {
            return CreateDesignWindow(rootPartMoniker, context, pid, 0, true, null);
        }

        /// <summary>
        /// Builds and registers a design window in a fixed order: licence visibility, a
        /// feature-track check, construction, optional id override, undo action, settings and
        /// initialization, then a dock tab, an embedded handler or plain activation. Journal
        /// options and completion callbacks are added last. When isAutoCAD is true, the reduced
        /// ELMEVIK licence neither hides the window nor withholds its tab.
        /// </summary>
        public static DesignWindow CreateDesignWindow(IMoniker<IPart> rootPartMoniker, IEvalContext context, PersistentId? pid, int windowId, bool visible, ICustomEmbeddedWindowHandler handler, bool isAutoCAD = false)
        {
            while (true)
            {
                // A reduced ELMEVIK licence forces windows to be hidden, except for AutoCAD. Such
                // windows also get no dock tab.
                if ((License.Instance.IsReducedELMEVIK) && (!isAutoCAD))
                {
                    visible = false;
                };

                // This check is to disallow the following scenario:
                // 1) Create FT A
                // 2) Turn on Load FT toggle
                // 3) Close document
                // 4) Click New
                //
                // Because we skip the Part Control dialog in FT Mode, we get here without
                // preparing the undo action.  Therefore, we throw here.  Users are required
                // to toggle off "Load FT Data" first.
                if (Session.Current.ScriptingContext.HasRelatedFeatureTrackEnvironment(context.Document, new List<IDocument>()))
                    throw CommandException.Create(Properties.Resources.FeatureTracksNoLinkedWindow);

                DesignWindow win = new DesignWindow(rootPartMoniker, context, ToolContext.Instance, pid, visible);

                // The id is overridden before the undo action is recorded, so the undo action gets
                // the final id.
                if (windowId != 0)
                    win.Id = windowId;

                // No creation undo action is recorded while the undo manager is rolling, so
                // replaying undo does not add new undo steps.
                if (!UndoManagerBase.Instance.IsRolling)
                {
                    // The guard is only created when there is a document; C# allows a null
                    // resource in using.
                    using (context?.Document == null ? null : new ModelerActiveTargetGuard((int)context.Document.RuntimeKey))
                        Session.Current.AddUndoAction(new UndoCreateDesignWindow(win.Id, visible, handler));
                }

                // Settings are loaded before Initialize so that initialization uses them.
                win.LoadSettings();
                win.Initialize(Properties.Settings.Default.IncrementalGraphics, Properties.Settings.Default.ShowHatching,
                    false);

                if (handler != null)
                {
                    win.EmbeddedWindowHandler = handler;
                    handler.OnCreate(win);
                }
                else if(RuntimeHelper.WindowsSystem == WindowsSystem.Mac)
                {
                    //on Mac, we don't create a dock tab if we're making a new one
                    InteractionWindow.ActiveWindow = win;
                }
                else if (!License.Instance.IsReducedELMEVIK || isAutoCAD)
                {
                    MainFormManager.DockingManager.CreateDocumentTab(win);
                }

                // Journal options are written after the window is fully set up and docked.
                JournalRunner.JournalWriteOptions(win);

                // Both callbacks run when the window completes; the title callback adds mouse-move
                // events and the tab image.
                win.WhenCompleted(MainFormHelper.CompleteDesignWindow);
                win.WhenCompleted(MainFormManager.CompleteDesignWindowTitle);

                return win;
            }
        }

        /// <summary>
        /// Hooks both section-change and mouse-move events on the window.
        /// </summary>
        private static void AddSectionChangeAndMouseMoveEvents(IInteractionWindow window)
        {
            MainFormHelper.AddSectionChangeEvents(window);
            AddMouseMoveEvents(window);
        }

        private static void AddMouseMoveEvents(IInteractionWindow window)
        {
            window.HandleMouseMove(window, designWindow_MouseMove);
        }

        /// <summary>
        /// Adds mouse-move handling and sets the tab image. Windows without a dock tab, such as
        /// embedded, Mac or hidden reduced-licence windows, get no image.
        /// </summary>
        public void CompleteDesignWindowTitle(IInteractionWindow window)
        {
            AddMouseMoveEvents(window);

            IDockingManager dockingManager = MainFormManager.DockingManager;
            DockContainerItem containerItem = dockingManager.GetDockContainerItem(window);
            if (containerItem != null)
                containerItem.Image = dockingManager.GetWindowImage(window);
        }

        #region InteractionRules

        /// <summary>
        /// Replays a journaled window close. Parameters are: window index, optional isSave flag,
        /// then any file names for the command. Example: ["3", "true", "a", "b"] closes window 3
        /// with isSave true and FileNames ["a", "b"]. It expects at least one parameter.
        /// </summary>
        [JournalMethod("DocWindowClose")]
        public void OnJournalStepDocWindowClose(string[] parameters)
        {
            while (true)
            {
                int parsedIndex;
                GraphicsWindow window = null;
                // An unparsable index or an index with no window ends the step without doing
                // anything.
                if (Int32.TryParse(parameters[0], out parsedIndex))
                {
                    window = GraphicsWindow.FromIndex(parsedIndex);
                }
                if (window == null)
                {
                    return;
                }
                bool isSave = false;
                if (parameters.Length > 1)
                {
                    // A missing or unparsable flag leaves isSave false.
                    Boolean.TryParse(parameters[1], out isSave);
                }
                CloseWindowCommand command = new CloseWindowCommand(window, isSave);

                if (parameters.Length > 2)
                {
                    string[] filenames = new string[parameters.Length-2];
                    Array.ConstrainedCopy(parameters, 2, filenames, 0, filenames.Length);
                    command.FileNames = filenames;
                }

                Session.Current.ExecuteCommand(command);
                return;
            }
        }

        /// <summary>
        /// Removes the window after recording a close undo action. The neighbor returned by
        /// RemoveWindow becomes active if the closed window was active. The embedded handler or
        /// dock tab is then removed and DocumentWindowClosed is raised.
        /// </summary>
        public void CloseWindow(IInteractionWindow window)
        {
            while (true)
            {
                Instance.StructureView.PostUpdate();
                AddCloseWindowUndoAction(window);
                IInteractionWindow neighbor = InteractionWindow.RemoveWindow(window);
                if (window == InteractionWindow.ActiveWindow)
                    InteractionWindow.ActiveWindow = neighbor;
                IEvaluation evaluation = window.Object;
                GraphicsWindow graphicsWindow = (GraphicsWindow)window;
                // Visibility is read before the handler or tab removal can change it.
                bool visible = graphicsWindow.Visible;
                ICustomEmbeddedWindowHandler handler = graphicsWindow.EmbeddedWindowHandler;
                if (handler != null)
                    handler.OnDelete(graphicsWindow);
                else
                    RemoveWindowTab(window);
                // Closing a visible window may release documents still held by hidden windows, so
                // those are swept unless a name update suffices or undo is rolling. Windows closed
                // by the sweep are hidden, so they never start another sweep.
                if (visible && !UpdateWindowNameSuffices(evaluation))
                    if (!UndoManagerBase.Instance.IsRolling)
                        CloseHiddenWindowsWithReleasedDocuments();
                OnDocumentWindowClosed(window);
                break;
            }
        }

        #endregion

    }
}
