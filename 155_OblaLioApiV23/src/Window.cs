#pragma warning disable 1591
#pragma warning disable 618
using System;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Geometry;
using System.Collections.Generic;
using System.Runtime.Remoting.Lifetime;
using System.Drawing;
using System.Numerics;
using OblaLio.Api.V23.Modeler;
namespace OblaLio.Api.V23
{
    /// <summary>
    /// The Window is the direct API counterpart of the OblaLio graphics window. It allows scripts 
    /// to create, control and close 3D graphics and 2D drawing sheet windows.
    /// </summary>
    [SerializableAttribute]
    [ScriptIntellisenseUsage(UsageFilter.SourceClass)]
    public class Window : IEquatable<Window>, IHasUnits, IDeletable, IKeepAliveWrapper, IKeepAliveObject
    {
        /// <summary>
        /// Every member of this class forwards to this wrapper, so equality, hashing, lifetime and
        /// the keep-alive subject all come from it rather than from the outer object.
        /// </summary>
        private readonly InnerWindow innerWrapper;

        /// <summary>
        /// The constructor is private, so instances only come from Wrap, which returns null instead
        /// of wrapping a null inner wrapper.
        /// </summary>
        private Window(InnerWindow innerWrapper) 
        {
            this.innerWrapper = innerWrapper; 
        }

        private InnerWindow InnerWrapper { get {return innerWrapper;} }
      
        internal static Window Wrap(OblaLio.UserInterface.IInteractionWindow subject)
        {
            InnerWindow inner = InnerWindow.Wrap(subject);
            // A null inner wrapper yields a null Window, so callers of Wrap must expect null, for
            // example when no window is active.
            return inner == null ? null : new Window(inner);
        }

        internal static System.Collections.Generic.ICollection<Window> Wrap(System.Collections.Generic.ICollection<OblaLio.UserInterface.IInteractionWindow> subjects)
        {
            // Each element goes through the single-item Wrap, so a null element in the source
            // becomes a null entry in the array rather than being dropped.
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.IInteractionWindow, Window>(subjects, Window.Wrap);
        }

        internal static System.Collections.Generic.IList<Window> Wrap(System.Collections.Generic.IList<OblaLio.UserInterface.IInteractionWindow> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<OblaLio.UserInterface.IInteractionWindow, Window>(subjects, Window.Wrap);
        }

        internal static OblaLio.UserInterface.IInteractionWindow Unwrap(string argName, Window wrapper)
        {
            // A null wrapper is passed to InnerWindow.Unwrap as null, so that method decides
            // whether a null argument is rejected; argName names the argument in any error it
            // raises.
            return InnerWindow.Unwrap(argName, wrapper == null ? null : wrapper.InnerWrapper);
        }

        internal static System.Collections.Generic.ICollection<OblaLio.UserInterface.IInteractionWindow> Unwrap(string argName, System.Collections.Generic.ICollection<Window> wrappers)
        {
            // The argument name is captured for every element, so an error on any item reports the
            // name of the whole collection argument.
            return OblaLio.Collections.CollectionHelper.ToArray<Window, OblaLio.UserInterface.IInteractionWindow>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static System.Collections.Generic.IList<OblaLio.UserInterface.IInteractionWindow> Unwrap(string argName, System.Collections.Generic.IList<Window> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<Window, OblaLio.UserInterface.IInteractionWindow>(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        #region Equality

        public static bool operator ==(Window a, Window b)
        { 
            // Reference equality comes first, so two null references compare equal and a Window
            // always equals itself without touching InnerWrapper.
            if (((object)a) == ((object)b))
                return true;
            // Only one side is null here, because the case where both are null has already
            // returned true.
            if (((object)a) == null || ((object)b) == null)
                return false;
            // Two distinct Window objects are equal when their inner wrappers compare equal, so
            // two wrappers made at different times for the same window can match.
            return a.InnerWrapper == b.InnerWrapper;
        }

        public static bool operator !=(Window a, Window b) { return !(a == b); }

        public bool Equals(Window other) { return this == other; }
        /// <summary>
        /// A non-Window argument becomes null through the as cast, so comparing with any other type
        /// returns false unless this instance is null, which cannot happen for an instance call.
        /// </summary>
        public override bool Equals(object other) { return this == other as Window; }
        /// <summary>
        /// The hash comes from the inner wrapper, consistent with the equality operator, so Window
        /// objects can act as dictionary keys.
        /// </summary>
        public override int GetHashCode() { return InnerWrapper.GetHashCode(); }

        #endregion
        #region Creation

        /// <summary>
        /// This is created on first use of Static and shared by every static member and every
        /// instance.
        /// </summary>
        private static WindowStatic factory;
        /// <summary>
        /// The null check and the assignment are not atomic, so two threads arriving at once can
        /// each create a WindowStatic; the last assignment wins and both objects stay usable.
        /// </summary>
        private static WindowStatic Static { get { return factory ?? (factory = SingleCall.Create<WindowStatic>()); } }
        /// <summary>
        /// Creates a new Window that displays the specified Part.  A new window is typically 
        /// used when creating views for drawings.
        /// </summary>
        /// <param name="scene">The part or assembly that the window will display.</param>
        /// <param name="visible">False to create the window in a hidden state. If this is the case, 
        /// SetProjection should be called before setting IsVisible to true. This stops the window from 
        /// displaying the bounding box of the entire scene while the camera is zoomed extents. True to 
        /// create the window in a visible state.</param>
        /// <returns>A reference to the new window. The window is not be automatically linked to any 
        /// OblaLio view. It is up to the caller when calling this method to link it to an 3D Window</returns>
        /// <exception cref="ArgumentNullException">scene was null.</exception>        
        /// <exception cref="ArgumentException">The scene Part is not in a Document.  
        /// You need to add the Part to the Document before using this method.</exception>   
        /// <example><para>This script sets the camera for a drawing view</para>
        /// <code language="C#"><![CDATA[
        /// 
        /// DrawingSheet sheet = Window.ActiveWindow.Scene as DrawingSheet;
        /// if (sheet == null) throw new Exception("Make the drawing the active window");
        /// DrawingView dview = sheet.GetDrawingView(0, 0) as DrawingView;
        /// if (dview == null) throw new Exception("A single drawing view must be on the first sheet");
        /// Part part = dview.Part;
        /// Window win = Window.Create(part, false);   // Create the window hidden
        /// win.ZoomExtents();
        /// win.IsVisible = true;
        /// // ...
        /// win.Close();
        /// 
        ///     ]]></code></example>
        public static Window Create(Part scene, bool visible)
        {
            // Null checking and the call into the application happen in WindowStatic, on the main
            // thread under write access.
            return Static.Create(scene, visible);
        }
        /// <summary>
        /// Creates a new Window that displays the specified drawing sheet.
        /// </summary>
        /// <param name="scene">The drawing sheet that the window will display.</param>
        /// <returns>A reference to the new window. The window is not be automatically linked to any 
        /// OblaLio view. It is up to the caller when calling this method to link it to an 3D Window</returns>
        /// <exception cref="ArgumentNullException">scene was null.</exception>        
        public static Window Create(DrawingSheet scene)
        {
            return Static.Create(scene);
        }
        /// <summary>
        /// Create a new Embedded Window from an outside windows form.
        /// </summary>
        /// <param name="scene">The part or assembly that the window will display.</param>
        /// <param name="handler">The custom handler that will provide the embedded form for hosting.</param>
        /// <exception cref="ArgumentNullException">scene or handler was null.</exception>    
        /// <returns>The new custom embedded window.</returns>
        /// <seealso cref="EmbeddedWindowHandler"/>
        /// <example><para>This script show a simple example of an embedded window</para>
        /// <code language="C#"><![CDATA[
        /// // Create a new embedded window from attached form handler
        /// EmbeddedForm spaceEmbeddedForm = new EmbeddedForm();              
        /// EmbeddedWindowHandler embeddedFormHandler = new EmbeddedWindowHandler(spaceEmbeddedForm);
        /// Window.CreateEmbedded(Window.ActiveWindow.Scene, embeddedFormHandler);
        ///     ]]></code></example>
        public static Window CreateEmbedded(Part scene, EmbeddedWindowHandler handler)
        {
            // Unlike the other Create overloads, this one runs under PermittedWrite rather than
            // Write access.
            return Static.CreateEmbedded(scene, handler);
        }

        #endregion
        #region Events

        /// <summary>
        /// Called when the active window has changed.
        /// </summary>
        static public event System.EventHandler<System.EventArgs> ActiveWindowChanged
        {
            // Each add and remove builds a new shim around the delegate, so removing a handler
            // relies on the shim comparing equal to the one made when it was added.
            add { Static.Add_ActiveWindowChanged(new EventHandlerShim<System.EventArgs>(value)); }
            remove { Static.Remove_ActiveWindowChanged(new EventHandlerShim<System.EventArgs>(value)); }
        }

        /// <summary>
        /// Called when the window selection changes. Selection changes occurs when an object 
        /// or group of objects becomes highlighted by the user or script.
        /// </summary>
        /// <seealso cref="PreselectionChanged"/>
        public event System.EventHandler<System.EventArgs> SelectionChanged 
        {
            // Per-window events go to the inner wrapper, while the static window events further
            // down go to the shared WindowStatic.
            add { InnerWrapper.Add_SelectionChanged(new EventHandlerShim<System.EventArgs>(value)); }
            remove { InnerWrapper.Remove_SelectionChanged(new EventHandlerShim<System.EventArgs>(value)); }
        }

        /// <summary>
        /// Called when the window selection changes. Selection changes occur when an object  or 
        /// group of objects becomes highlighted by the user or script.
        /// </summary>
        /// <seealso cref="WindowPreselectionChanged"/>
        static public event System.EventHandler<SubjectEventArgs<Window>> WindowSelectionChanged 
        {
            add { Static.Add_WindowSelectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
            remove { Static.Remove_WindowSelectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
        }

        /// <summary>
        /// Called when the selected object is only proposed for highlighting by hovering the mouse over the object. 
        /// Window selections occur when an object or group of objects becomes highlighted by the user or script.
        /// </summary>
        /// <seealso cref="WindowSelectionChanged"/>
        public event System.EventHandler<System.EventArgs> PreselectionChanged
        {
            add { InnerWrapper.Add_PreselectionChanged(new EventHandlerShim<System.EventArgs>(value)); }
            remove { InnerWrapper.Remove_PreselectionChanged(new EventHandlerShim<System.EventArgs>(value)); }
        }

        /// <summary>
        /// Called when a selected object is only proposed for highlighting by hovering the mouse over the object. 
        /// Window selections occur when an object or group of objects becomes highlighted by the user or script.
        /// </summary>
        /// <seealso cref="SelectionChanged"/>
        static public event System.EventHandler<SubjectEventArgs<Window>> WindowPreselectionChanged 
        {
            add { Static.Add_WindowPreselectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
            remove { Static.Remove_WindowPreselectionChanged(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
        }

        /// <summary>
        /// Called when a new window is openned in OblaLio.
        /// </summary>
        /// <seealso cref="WindowClosed"/>
        static public event System.EventHandler<SubjectEventArgs<Window>> WindowOpened 
        {
            add { Static.Add_WindowOpened(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
            remove { Static.Remove_WindowOpened(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
        }

        /// <summary>
        /// Called before window closing to allow cancellation of the request to close the window.
        /// </summary>
        /// <seealso cref="WindowClosed"/>
        static public event CancelHandler<SubjectEventArgs<Window>> WindowCloseProposed 
        {
            // The cancel shim passes the handler's CancelStatus back, and any handler that cancels
            // stops the close.
            add { Static.Add_WindowCloseProposed(new CancelHandlerShim<SubjectEventArgs<Window>>(value)); }
            remove { Static.Remove_WindowCloseProposed(new CancelHandlerShim<SubjectEventArgs<Window>>(value)); }
        }

        /// <summary>
        /// Called before window closing in case final interactions with the interface are needed.  Does not allow 
        /// cancellation of the close operation because the user might compromise the process of opening or closing a 
        /// document.
        /// </summary>
        /// <seealso cref="WindowClosed"/>
        static public event System.EventHandler<SubjectEventArgs<Window>> WindowCloseAgreed 
        {
            add { Static.Add_WindowCloseAgreed(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
            remove { Static.Remove_WindowCloseAgreed(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
        }

        /// <summary>
        /// Called when a OblaLio window is closed.
        /// </summary>
        /// <remarks>This should not be called before a script is finished as it may adversely impact 
        /// the data contained in a script-based add-in.</remarks>
        /// <seealso cref="WindowOpened"/>
        static public event System.EventHandler<SubjectEventArgs<Window>>  WindowClosed 
        {
            // WindowStatic raises this only once the current command has finished, so it can
            // arrive later than the actual removal.
            add { Static.Add_WindowClosed(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
            remove { Static.Remove_WindowClosed(new EventHandlerShim<SubjectEventArgs<Window>>(value)); }
        }

        #endregion
        #region Properties and methods

        /// <summary>
        /// Gets or sets how the window is split.
        /// </summary>
        public WindowSplit Split
        {
            get { return InnerWrapper.Split; }
            set { InnerWrapper.Split = value; }
        }

        /// <summary>
        /// Gets or sets whether the window is visible.
        /// </summary>
        public bool IsVisible
        {
            get { return InnerWrapper.IsVisible; }
            set { InnerWrapper.IsVisible = value; }
        }

        /// <summary>
        /// Gets or sets whether drag and drop is allowed in the window.
        /// </summary>
        public bool AllowDragDrop
        {
            get { return InnerWrapper.AllowDragDrop; }
            set { InnerWrapper.AllowDragDrop = value; }
        }

        /// <summary>
        /// Gets or sets whether the view projection of the window is locked.
        /// </summary>
        public bool IsViewProjectionLocked
        {
            get { return InnerWrapper.IsViewProjectionLocked; }
            set { InnerWrapper.IsViewProjectionLocked = value; }
        }

        /// <summary>
        /// Gets all graphics windows.
        /// </summary>
        public static ICollection<Window> AllWindows
        {
            get { return Static.AllWindows; }
        }

        /// <summary>
        /// Gets the windows that display the specified document.
        /// </summary>
        public static ICollection<Window> GetWindows(Document doc)
        {
            return Static.GetWindows(doc);
        }

        /// <summary>
        /// Gets the windows that display the specified part.
        /// </summary>
        public static ICollection<Window> GetWindows(Part scene)
        {
            return Static.GetWindows(scene);
        }

        /// <summary>
        /// Gets the windows that display the specified drawing sheet.
        /// </summary>
        public static ICollection<Window> GetWindows(DrawingSheet scene)
        {
            return Static.GetWindows(scene);
        }

        /// <summary>
        /// Gets the document displayed in the window.
        /// </summary>
        public Document Document
        {
            get { return InnerWrapper.Document; }
        }

        /// <summary>
        /// Gets or sets the active window.
        /// </summary>
        public static Window ActiveWindow
        {
            get { return Static.ActiveWindow; }
            set { Static.ActiveWindow = value; }
        }

        /// <summary>
        /// Gets or sets the selection filter of the window.
        /// </summary>
        public SelectionFilterType SelectionFilter
        {
            get { return InnerWrapper.SelectionFilter; }
            set { InnerWrapper.SelectionFilter = value; }
        }

        /// <summary>
        /// Creates a copy of the window.
        /// </summary>
        public Window Copy()
        {
            return InnerWrapper.Copy();
        }

        /// <summary>
        /// Zooms the window to the extents of the scene.
        /// </summary>
        public void ZoomExtents()
        {
            InnerWrapper.ZoomExtents();
        }

        /// <summary>
        /// Zooms the window to the selection.
        /// </summary>
        public void ZoomSelection()
        {
            InnerWrapper.ZoomSelection();
        }

        /// <summary>
        /// Gets or sets the home projection of the window.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Matrix HomeProjection
        {
            get { return InnerWrapper.HomeProjection; }
            set { InnerWrapper.HomeProjection = value; }
        }

        /// <summary>
        /// Gets the current projection of the window.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Matrix Projection
        {
            get { return InnerWrapper.Projection; }
        }

        /// <summary>
        /// Sets the projection of the window.
        /// </summary>
        public void SetProjection(OblaLio.Api.V23.Geometry.Matrix projection, bool zoomExtents, bool animate)
        {
            InnerWrapper.SetProjection(projection, zoomExtents, animate);
        }

        /// <summary>
        /// Sets the projection of the window from a view plane and a view size.
        /// </summary>
        public void SetProjection(OblaLio.Api.V23.Geometry.Frame viewPlane, double viewSize)
        {
            InnerWrapper.SetProjection(viewPlane, viewSize);
        }

        /// <summary>
        /// Gets the object displayed in the window.
        /// </summary>
        public DocObject Scene
        {
            get { return InnerWrapper.Scene; }
        }

        /// <summary>
        /// Gets the bounding box of the scene.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Box SceneBox
        {
            get { return InnerWrapper.SceneBox; }
        }

        /// <summary>
        /// Gets the camera of the window.
        /// </summary>
        public Camera Camera
        {
            get { return InnerWrapper.Camera; }
        }

        /// <summary>
        /// Gets or sets the active layer.
        /// </summary>
        public Layer ActiveLayer
        {
            get { return InnerWrapper.ActiveLayer; }
            set { InnerWrapper.ActiveLayer = value; }
        }

        /// <summary>
        /// Deletes the layers with the specified name.
        /// </summary>
        public void DeleteLayers(string name)
        {
            InnerWrapper.DeleteLayers(name);
        }

        /// <summary>
        /// Creates a bitmap of the window contents.
        /// </summary>
        public System.Drawing.Bitmap CreateBitmap(System.Drawing.Size size)
        {
            // The first true value makes the grid visible and the second makes the drawing matte
            // visible; a null projection and an opaque background are passed for the rest.
            using (System.Drawing.Image image = ImageHelper.FromStream(InnerWrapper.CreateBitmap(size, true, true, null, false)))
            {
                // A copy is made so the returned bitmap does not depend on the decoded image, and a
                // null image from ImageHelper gives a null result.
                return image == null ? null : new System.Drawing.Bitmap(image);
            }
        }

        /// <summary>
        /// Creates a bitmap of the window contents with the specified options.
        /// </summary>
        public System.Drawing.Bitmap CreateBitmap(System.Drawing.Size size, bool hideGrid, bool hideDrawingMatte, OblaLio.Api.V23.Geometry.Matrix projection, bool transparentBackground)
        {
            // The public options are stated as hide flags, but the inner call expects show flags,
            // so both are negated here.
            using (System.Drawing.Image image = ImageHelper.FromStream(InnerWrapper.CreateBitmap(size, !hideGrid, !hideDrawingMatte, projection, transparentBackground)))
            {
                return image == null ? null : new System.Drawing.Bitmap(image);
            }
        }

        /// <summary>
        /// Exports the window contents to a file.
        /// </summary>
        public void Export(WindowExportFormat format, string path)
        {
            InnerWrapper.Export(format, path);
        }

        /// <summary>
        /// Exports the part displayed in the window to a file.
        /// </summary>
        public void ExportPart(PartWindowExportFormat format, string path)
        {
            InnerWrapper.ExportPart(format, path);
        }

        /// <summary>
        /// Exports the drawing sheet displayed in the window to a file.
        /// </summary>
        public void ExportDrawingSheet(DrawingSheetWindowExportFormat format, DrawingSheetBatch batch, string path)
        {
            InnerWrapper.ExportDrawingSheet(format, batch, path);
        }

        /// <summary>
        /// Gets the groups of the window.
        /// </summary>
        public ICollection<Group> Groups
        {
            get { return InnerWrapper.Groups; }
        }

        /// <summary>
        /// Makes the specified tool the active tool of the window.
        /// </summary>
        /// <exception cref="ArgumentNullException">tool was null.</exception>
        public void SetTool(Tool tool)
        {
            // The null check must come before Initialize, which would otherwise fail on a null
            // tool.
            Argument.ObjectIsNotNull("tool", tool);
            // The tool is bound to this window before it becomes active, so it is already
            // initialized when the inner wrapper first uses it.
            tool.Initialize(this);
            InnerWrapper.SetTool(tool);
        }

        /// <summary>
        /// Gets the active tool of the window.
        /// </summary>
        public Tool ActiveTool
        {
            get { return InnerWrapper.ActiveTool; }
        }

        /// <summary>
        /// Gets the interaction context of the scene.
        /// </summary>
        public InteractionContext SceneContext
        {
            get { return InnerWrapper.SceneContext; }
        }

        /// <summary>
        /// Gets the active interaction context.
        /// </summary>
        public InteractionContext ActiveContext
        {
            get { return InnerWrapper.ActiveContext; }
        }

        /// <summary>
        /// Gets the interaction context for the specified scene space root.
        /// </summary>
        public InteractionContext GetContext(IDocObject sceneSpaceRoot)
        {
            return InnerWrapper.GetContext(sceneSpaceRoot);
        }

        /// <summary>
        /// Gets or sets the interaction mode of the window.
        /// </summary>
        public InteractionMode InteractionMode
        {
            get { return InnerWrapper.InteractionMode; }
            set { InnerWrapper.InteractionMode = value; }
        }

        /// <summary>
        /// Gets the size of the window.
        /// </summary>
        public System.Drawing.Size Size
        {
            get { return InnerWrapper.Size; }
        }

        /// <summary>
        /// Gets the cursor position in the window.
        /// </summary>
        public System.Drawing.Point CursorPosition
        {
            get { return InnerWrapper.CursorPosition; }
        }

        /// <summary>
        /// Gets or sets the command of the window.
        /// </summary>
        public Command Command
        {
            get { return InnerWrapper.Command; }
            set { InnerWrapper.Command = value; }
        }

        /// <summary>
        /// Gets or sets the custom rendering of the window.
        /// </summary>
        public OblaLio.Api.V23.Display.Graphic Rendering
        {
            get { return InnerWrapper.Rendering; }
            set { InnerWrapper.Rendering = value; }
        }

        /// <summary>
        /// Sets the clip volume of the window.
        /// </summary>
        public void SetClipVolume(Window.ClipViewShape shape, OblaLio.Api.V23.Geometry.Frame frame, double radius)
        {
            InnerWrapper.SetClipVolume(shape, frame, radius);
        }

        /// <summary>
        /// Clears the clip volume of the window.
        /// </summary>
        public void ClearClipVolume()
        {
            InnerWrapper.ClearClipVolume();
        }

        /// <summary>
        /// Gets or sets whether sketch conversion is enabled.
        /// </summary>
        public bool IsSketchConversionEnabled
        {
            get { return InnerWrapper.IsSketchConversionEnabled; }
            set { InnerWrapper.IsSketchConversionEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether construction lines are extended.
        /// </summary>
        public bool ExtendConstructionLines
        {
            get { return InnerWrapper.ExtendConstructionLines; }
            set { InnerWrapper.ExtendConstructionLines = value; }
        }

        /// <summary>
        /// Gets the units of the window.
        /// </summary>
        public Units Units
        {
            get { return InnerWrapper.Units; }
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        public void Close()
        {
            // Close and Delete do the same thing; Close exists as the more natural name for a
            // window.
            Delete();
        }

        /// <summary>
        /// Deletes the window.
        /// </summary>
        public void Delete()
        {
            InnerWrapper.Delete();
        }

        /// <summary>
        /// Gets whether the window has been deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return InnerWrapper.IsDeleted; }
        }

        /// <summary>
        /// The keep-alive subject is the inner wrapper, so remoting lifetime follows the object
        /// that holds the remote reference.
        /// </summary>
        IKeepAliveObject IKeepAliveWrapper.Subject
        {
            get { return InnerWrapper; }
        }

        public ILease LifetimeLease
        {
            get { return InnerWrapper.LifetimeLease; }
        }

        /// <summary>
        /// Refreshes the custom rendering of the window.
        /// </summary>
        public void RefreshRendering()
        {
            InnerWrapper.RefreshRendering();
        }

        /// <summary>
        /// The shape of a clip volume.
        /// </summary>
        public enum ClipViewShape
        {
            /// <summary>
            /// These explicit values are part of the public contract, so do not renumber them.
            /// </summary>
            Box = 0,
            Sphere = 1
        }

        #endregion
    }
}
#pragma warning restore 618
#pragma warning restore 1591
