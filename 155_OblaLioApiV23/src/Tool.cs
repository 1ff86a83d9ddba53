using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Api.V23.Display;
using Graphics = System.Drawing.Graphics;
using Point = System.Drawing.Point;
using OblaLio.Api.V23.Private;
using System;
using System.Drawing;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using SkDimension = OblaLio.Api.V23.Dimension;
using IntPoint = System.Drawing.Point;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Provides information about a <see cref="Tool.ActiveToolChanged">Tool.ActiveToolChanged</see> event.
    /// </summary>
    /// <see cref="Tool.ActiveToolChanged"/>
    [Serializable]
    public class ActiveToolChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The tool that was active previously.
        /// </summary>
        public Tool OldValue { get; set; }

        /// <summary>
        /// The tool that is now current (the new active tool).
        /// </summary>
        public Tool NewValue { get; set; }

        /// <summary>
        /// The type of set tool operation.
        /// </summary>
        /// <remarks>
        /// Tool operations include Set, Push, Pop and Toggle. These allow for more control over the active tool.
        /// See the table below for descriptions.
        /// <table>
        ///     <tr>
        ///         <th>Name</th> 
        ///         <th>Description</th> 
        ///         <th>Notes</th> 
        ///     </tr>
        ///     <tr>
        ///         <td>Set</td>
        ///         <td>Sets the tool as a new Active Tool, replacing the currently active tool.</td>
        ///         <td style="font-family:Courier New">activeToolChanged.Operation == ToolOperation.Set</td>
        ///     </tr>
        ///     <tr>
        ///         <td>Push</td>
        ///         <td>Turns on the specified tool, queuing the current active tool so that Pop can revert back to it.</td>
        ///         <td style="font-family:Courier New">activeToolChanged.Operation == ToolOperation.Push</td>
        ///     </tr>
        ///     <tr>
        ///         <td>Pop</td>
        ///         <td>Ends the current tool, revealing the previous tool underneath; defaults to the Move Tool if a previous tool does not exist.</td>
        ///         <td style="font-family:Courier New">activeToolChanged.Operation == ToolOperation.Pop</td>
        ///     </tr>
        /// </table>
        /// </remarks>
        public ToolOperation Operation { get; set; }
    }

    /// <summary>
    /// Converts between the public ToolOperation values and the internal SetToolOperation values
    /// used when setting the active tool.
    /// </summary>
    internal static class ToolOperationHelper
    {
        public static SetToolOperation GetInternalMode(this ToolOperation operation)
        {
            switch (operation)
            {
                // Toggle has no internal counterpart, so it is sent as a plain Set; reading the
                // operation back therefore yields Set, never Toggle.
                case ToolOperation.Toggle:
                case ToolOperation.Set: return SetToolOperation.Set;
                case ToolOperation.Push: return SetToolOperation.Push;
                case ToolOperation.Pop: return SetToolOperation.Pop;

                // Any unrecognised public operation falls back to Set rather than throwing.
                default:
                    return SetToolOperation.Set;
            }
        }

        /// <summary>
        /// The reverse mapping never produces Toggle, so a Toggle request is reported to listeners
        /// as Set.
        /// </summary>
        public static ToolOperation GetExternalMode(this SetToolOperation operation)
        {
            switch (operation)
            {
                case SetToolOperation.Set: return ToolOperation.Set;
                case SetToolOperation.Push: return ToolOperation.Push;
                case SetToolOperation.Pop: return ToolOperation.Pop;

                // Internal operations with no public equivalent are reported as Set.
                default:
                    return ToolOperation.Set;
            }
        }
    }
}

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Provides the base implementation for OblaLio tools.
  /// </summary>
  public abstract class Tool : KeepAliveObject
  {
    private readonly string name;
    /// <summary>
    /// At least one mode is always given; constructors take one to three modes.
    /// </summary>
    private readonly InteractionMode[] modes;
    private InnerTool innerTool;

    private static ToolStatic factory;
    private static ToolStatic Static
    {
      // Created lazily once per domain and then shared by all tools; the creation is not guarded
      // against two threads doing it at once.
      get { return factory ?? (factory = SingleCall.Create<ToolStatic>()); }
    }

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="Tool"/> class.
    /// </summary>
    protected Tool(string name, InteractionMode mode)
    {
      this.name = name;
      modes = new[] { mode };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Tool"/> class.
    /// </summary>
    protected Tool(string name, InteractionMode modeA, InteractionMode modeB)
    {
      this.name = name;
      modes = new[] { modeA, modeB };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Tool"/> class.
    /// </summary>
    protected Tool(string name, InteractionMode modeA, InteractionMode modeB, InteractionMode modeC)
    {
      this.name = name;
      modes = new[] { modeA, modeB, modeC };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Tool"/> class.
    /// </summary>
    protected Tool(InteractionMode mode)
    {
      modes = new[] { mode };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Tool"/> class.
    /// </summary>
    protected Tool(InteractionMode modeA, InteractionMode modeB)
    {
      modes = new[] { modeA, modeB };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Tool"/> class.
    /// </summary>
    protected Tool(InteractionMode modeA, InteractionMode modeB, InteractionMode modeC)
    {
      modes = new[] { modeA, modeB, modeC };
    }

    #endregion

    #region Internal

    /// <summary>
    /// Throws until Initialize has run, so every member that reads it fails if used during
    /// construction.
    /// </summary>
    internal InnerTool InnerTool
    {
      get
      {
        if (innerTool == null)
          throw new InvalidOperationException("Initialize has not yet been called.");
        return innerTool;
      }
    }

    internal void Initialize(Window window)
    {
      // The names of overridden callbacks are sent along, so only events the subclass handles need
      // to be routed to it.
      innerTool = Static.CreateInnerTool(window, this, name, modes, GetOverriddenMethods(), OptionsXml);
      // The inner tool is kept alive explicitly so it is not collected while the application still
      // holds it.
      Api.KeepAlive(innerTool, true);
      // OnInitialize runs last, when InnerTool is already usable.
      OnInitialize();
    }

    #endregion

    /// <summary>
    /// Assigns a color map to be used in rendering a mesh object.
    /// Each tool may have one color map per mesh.
    /// </summary>
    /// <param name="mesh">The mesh design object to be colored.</param>
    /// <param name="colorMap">The color map used to color the mesh.</param>
    public void SetMeshColorMap(DesignMesh mesh, MeshColorMap colorMap)
    {
      if (colorMap != null)
      {
        // These members call the field directly and not InnerTool, so before Initialize they throw
        // a null reference error rather than the explicit error.
        innerTool.SetMeshColorMap(mesh,
                   ImageHelper.ToStream(colorMap.ColorMap),
                   colorMap.DefaultColor,
                   colorMap.VertexParams.ToArray());
      }
      else
      {
        // A null map clears the mesh coloring.
        innerTool.SetMeshColorMap(mesh, null, Color.Empty, null);
      }
    }

    /// <summary>
    /// Applies the specified layout to the tool guide.
    /// This method must be called in OnEnable(true) to have an effect.
    /// </summary>
    public void SetToolGuideLayout(ToolGuideLayout layout)
    {
      innerTool.SetToolGuideLayout(layout);
    }

    /// <summary>
    /// Modifies the toolbar layout used when specified tool situations are active
    /// Standard toolbars (Modeling, Selection Filters, Find Tool etc) will be applied
    /// </summary>
    public void SetToolbarLayout(string layoutXml)
    {
      innerTool.SetToolbarLayout(layoutXml);
    }

    /// <summary>
    /// Determines if the toolbar for a given docObject should be automatically displayed (default: true)
    /// If this function returns false, the user can still show the toolbar with hotkey (default: CTRL+SHIFT+X)
    /// </summary>
    /// <param name="docObject">The object selected by the pickbox tool</param>
    /// <returns>true to display the toolbar, false if the base window should handle the pickbox</returns>
    public virtual bool ShowObjectToolbar(IDocObject docObject)
    {
      return true;
    }

    /// <summary>
    /// Gets a string representing any persistent persistence across tool uses.
    /// The tool shall supply the UI necessary through a custom page in a descriptor.
    /// </summary>
    public virtual string OptionsXml
    {
      get { return null; }
    }

    /// <summary>
    /// Gets a Boolean flag indicating whether or not this tool is the active tool and 3D interaction is enabled.
    /// </summary>
    public bool IsEnabled
    {
      get { return InnerTool.IsEnabled; }
    }

    /// <summary>
    /// Gets a Boolean flag indicating whether or not a drag operation is in progress.
    /// </summary>
    public bool IsDragging
    {
      get { return InnerTool.IsDragging; }
    }

    /// <summary>
    /// Gets or sets the collection of selection types (see IDocObject.GetInterfaceType) that will be supported by this tool.
    /// </summary>
    public ICollection<Type> SelectionTypes
    {
      get { return InnerTool.SelectionTypes; }
      set { InnerTool.SelectionTypes = value; }
    }

    /// <summary>
    /// Gets or sets a flag indicating whether the handling of 'selected body' should be on or off in pickbox.
    /// </summary>
    public bool PickboxUpselectBodies
    {
      get { return InnerTool.PickboxUpselectBodies; }
      set { InnerTool.PickboxUpselectBodies = value; }
    }

    /// <summary>
    /// Gets or sets the subset of selection types to include in picking.
    /// </summary>
    public PickboxObjectType PickboxIncludedObjectTypes
    {
      get { return InnerTool.PickboxIncludedObjectTypes; }
      set { InnerTool.PickboxIncludedObjectTypes = value; }
    }

    /// <summary>
    /// The selection filter applies first, then this method is called to allow the tool to further adjust the rulesfor selectablity.
    /// </summary>
    /// <param name="docObject">The application determined pickbox candidate to be adjusted by the tool implementations.</param>
    /// <returns>The pickbox candidate (or another doc object, based on tool specific rules.)</returns>
    protected internal virtual IDocObject AdjustSelection(IDocObject docObject)
    {
      return docObject;
    }

    /// <summary>
    /// Gets the window this tool has been invoked from.
    /// </summary>
    public Window Window
    {
      get { return InnerTool.Window; }
    }

    /// <summary>
    /// Closes the tool and returns to the default tool.
    /// </summary>
    public void Close()
    {
      innerTool.Close();
    }

    /// <summary>
    /// Gets or sets the interaction context. The interaction context determines where snapping
    /// will work and where the transform indicator is displayed.
    /// </summary>
    public InteractionContext InteractionContext
    {
      get { return InnerTool.InteractionContext; }
      set { InnerTool.InteractionContext = value; }
    }

    /// <summary>
    /// Gets or sets tool-specific status text (e.g. "Drag to specify axis direction").
    /// </summary>
    public string StatusText
    {
      get { return InnerTool.StatusText; }
      set { InnerTool.StatusText = value; }
    }

    /// <summary>
    /// Gets or sets the cursor when this tool is active.
    /// </summary>
    public Cursor Cursor
    {
      get { return InnerTool.Cursor; }
      set { InnerTool.Cursor = value; }
    }

    /// <summary>
    /// Gets or sets a flag indicating whether this tool operation requires a 3D context.
    /// Setting this flag to true means that the tool can only be used in 3D windows, and not
    /// in Layout or Work Point editing modes or in derived windows (like Section).
    /// </summary>
    public bool Require3DContext
    {
      get { return InnerTool.Require3DContext; }
      set { InnerTool.Require3DContext = value; }
    }

    /// <summary>
    /// Gets or sets graphics to display whenever the tool is active.
    /// This graphics will be displayed below most things in the window (it will be clipped by the isosurface).
    /// </summary>
    public Graphic Rendering
    {
      get { return InnerTool.Rendering; }
      set { InnerTool.Rendering = value; }
    }

    /// <summary>
    /// Gets or sets graphics to display whenever the tool is active.
    /// This graphics will be displayed above most things in the window (it will be sorted along with selected objects). 
    /// </summary>
    public Graphic OverlayRendering
    {
      get { return InnerTool.OverlayRendering; }
      set { InnerTool.OverlayRendering = value; }
    }

    /// <summary>
    /// Called when the tool is invoked to allow allocation of resources.
    /// </summary>
    protected virtual void OnInitialize() { }

    /// <summary>
    /// Called when a drag event occurs (MouseDown then move away) over the tool specified window.
    /// Allows you to receive a OblaLio drag event (rather than a MouseDown-move-MouseUp series of events).
    /// Used for reading coordinates without attempting to control the drag events exactly.
    /// </summary>
    protected internal virtual bool OnDragEvent(Point cursorPos, Line cursorRay)
    {
      return true;
    }

    /// <summary>
    /// Called when a drag operation is detected after a MouseDown event has occured in the Window.
    /// Look at OnMouseDown and OnMouseMove for a more detailed event stream to take control over the mouse.
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse when OnDragStart was called.</param>
    /// <param name="cursorRay">
    /// The 3D ray (going from the eye through the mouse point) when OnDragStart is called.
    /// </param>
    /// <returns>
    /// True if this drag operation should continue and OnDragMove/OnDragEnd methods will be called.
    /// </returns>
    protected internal virtual bool OnDragStart(Point cursorPos, Line cursorRay)
    {
      return false;
    }

    /// <summary>
    /// Called when an existing drag operation has moved to a new position
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse when OnDragMove was called.</param>
    /// <param name="cursorRay">
    /// The 3D ray (going from the eye through the mouse point) when OnDragMove is called.
    /// </param>
    protected internal virtual void OnDragMove(Point cursorPos, Line cursorRay)
    {
    }

    /// <summary>
    /// Called when an existing drag operation has terminated 
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse when OnDragEnd was called.</param>
    /// <param name="cursorRay">
    /// The 3D ray (going from the eye through the mouse point) when OnDragEnd is called.
    /// </param>
    protected internal virtual void OnDragEnd(Point cursorPos, Line cursorRay)
    {
    }

    /// <summary>
    /// Overrideable entry point for Cancel the OnDragStart. Rollback allocations (e.g. readout instantiation and manipulation)
    /// and normal cleanup or Direct modification here -
    /// instead of on the Modeler thread (which is how OnDragEnd is invoked).
    /// also note: From thread safety perspective, you're running on the modeler thread inside of OnDragEnd,
    /// so if you don't need to make changes to the model, you can overcome threading for performance by doing
    /// so directly instead of relying on the undo callback there.
    /// </summary>
    protected internal virtual void OnDragCancel() { }

    /// <summary>
    /// Called when a pick box tool is used in the associated window.
    /// </summary>
    /// <param name="objects">
    /// The collection of pick box candidates.
    /// To change the selection based on the pick box candidates, directly change the selection in the OblaLio API and return true.
    /// If no changes are made and true is returned, the default handling is disabled,
    /// and the selection will not be changed.
    /// </param>
    /// <returns>
    /// True to disable default pickbox handling which either chooses a candidate or opens the SC pick list UI.
    /// </returns>
    protected internal virtual bool OnPickbox(ICollection<IDocObject> objects)
    {
      return false;
    }

    /// <summary>
    /// OnClickStart occurs when the initial press of the mouse button is consumed by the tool.
    /// </summary>
    /// <returns>Returns True if the event is to be handled by the tool.</returns>
    protected internal virtual bool OnClickEvent(Point cursorPos, Line cursorRay)
    {
      return true;
    }

    /// <summary>
    /// Called when a mouse click is detected
    /// Try to use OnMouseDown and OnMouseUp, which give you greater control
    /// over the stream of events preceeding a click, for tools which are not continuous.
    /// </summary>
    protected internal virtual bool OnClickStart(Point cursorPos, Line cursorRay)
    {
      return false;
    }

    /// <summary>
    /// Called for subsequent move events between a Click Start event
    /// and a Click End or Click Cancel event.
    /// This callback is not subject to the restriction which ends the event sequence
    /// upon drag.
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse.</param>
    /// <param name="cursorRay">The 3D ray going from the eye through the mouse point.</param>
    protected internal virtual void OnClickMove(Point cursorPos, Line cursorRay)
    {
    }

    /// <summary>
    /// Called when a mouse click completes
    /// </summary>
    protected internal virtual bool OnClickEnd(Point cursorPos, Line cursorRay)
    {
      return false;
    }

    /// <summary>
    /// Overrideable entry point for Cancel the OnClick event - for example, allows you to rollback allocations
    /// (e.g. readout instantiation and manipulation )
    /// and normal cleanup or direct modification here -
    /// instead of on the Modeler thread (which is how OnClickEnd is invoked).
    ///
    /// From thread safety perspective, you're running on the Modeler thread, so if you don't need to
    /// make changes to the model, you can overcome threading for performance by doing that directly in this method.
    /// </summary>
    protected internal virtual void OnClickCancel() { }

    /// <summary>
    /// Called when a mouse button is depressed in the 3D window.
    /// IMPORTANT: Unlike the lower level UI elements which use UI related coordinates (relative to the 3D window),
    /// Interactive tools in OblaLio use the full window coordinates (rather than the 3D window size relative coordinates).
    /// To mirror the lower level implementation delta the point by Window.SitePointOffset.
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse when OnMouseDown was called.</param>
    /// <param name="cursorRay">
    /// The 3D ray (going from the eye through the mouse point) when OnMouseDown is called.
    /// </param>
    /// <param name="button">The button that the user has depressed (e.g. MouseButtons.Left for Left Mouse Key.)</param>
    /// <returns>True will indicate that this is the end of the event, no default behavior will invoke.</returns>
    protected internal virtual bool OnMouseDown(Point cursorPos, Line cursorRay, MouseButtons button)
    {
      return false;
    }

    /// <summary>
    /// Called when the mouse is moved in the 3D window.
    /// At this point in the event sequence the mouse may or may not have been depressed.
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse when OnMouseMove.</param>
    /// <param name="cursorRay">The 3D ray (going from the eye through the mouse point) when OnMouseMove.</param>
    /// <param name="button">The button that the user has depressed (e.g. MouseButtons.Left for Left Mouse Key.)</param>
    /// <returns>True would indicate that this is the end of the event, no default behavior will invoke.</returns>
    protected internal virtual bool OnMouseMove(Point cursorPos, Line cursorRay, MouseButtons button)
    {
      return false;
    }

    /// <summary>
    /// Called when a mouse button is released in the 3D window.
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse when OnMouseMove was called.</param>
    /// <param name="cursorRay">
    /// The 3D ray (going from the eye through the mouse point) when OnMouseUp is called.
    /// </param>
    /// <param name="button">The button that the user has released (e.g. MouseButtons.Left for Left Mouse Key.)</param>
    /// <returns>True would indicate that this is the end of the event, no default behavior will invoke.</returns>
    protected internal virtual bool OnMouseUp(Point cursorPos, Line cursorRay, MouseButtons button)
    {
      return false;
    }

    /// <summary>
    /// Called when the center mouse wheel is scrolled in the 3D window.
    /// </summary>
    /// <param name="cursorPos">The 2D screen position of the mouse when OnMouseWheel was called.</param>
    /// <param name="delta">The distance the check wheel was scrolled in the relevant direction.</param>
    /// <returns>True would indicate that this is the end of the event, no default behavior will invoke.</returns>
    protected internal virtual bool OnMouseWheel(Point cursorPos, int delta)
    {
      return false;
    }

    /// <summary>
    /// Called when a key is pressed while the tool window has focus.
    /// </summary>
    protected internal virtual bool OnKeyDown(Keys modifiers, Keys code)
    {
      return false;
    }

    /// <summary>
    /// Called when a key is pressed while the tool window has focus.
    /// </summary>
    protected internal virtual bool OnKeyPress(char key)
    {
      return false;
    }

    /// <summary>
    /// Called when a key is released while the tool window has focus.
    /// </summary>
    protected internal virtual bool OnKeyUp(Keys modifiers, Keys code)
    {
      return false;
    }

    /// <summary>
    /// Called when the escape key is released while the tool window has focus.
    /// </summary>
    protected internal virtual bool OnEscape()
    {
      return false;
    }

    /// <summary>
    /// Handles events around tool enablement.
    /// Specifically, arrived at tool activation (OnEnable(true), or deactivation (OnEnable(false)
    /// Override to receive notifications when your tool is enabled and disabled.
    /// </summary>
    /// <remarks>Tools do not keep state across instances. If you want to keep something across instances,
    /// use the Window object to store an object.</remarks>
    protected internal virtual void OnEnable(bool enable)
    {
    }

    /// <summary>
    /// This routine is invoked if the user double clicks in the window while this tool is active.
    /// </summary>
    protected internal virtual bool OnDoubleClick()
    {
      return false;
    }

    /// <summary>
    /// This routine is invoked if the user triple clicks in the window while this tool is active.
    /// </summary>
    protected internal virtual bool OnTripleClick()
    {
      return false;
    }

    /// <summary>
    /// This rounte is invoked after the tool has painted its own graphics. Typically, coordinate translations to screen should occur here. 
    /// </summary>
    protected internal virtual void OnRender()
    {
    }

    /// <summary>
    /// This routine is invoked if the user manually edits a value in the Readout
    /// </summary>
    protected internal virtual void OnReadoutEdited(Readout readout, int field, double value)
    {
    }

    /// <summary>
    /// Callback when the user changes the selected indicators
    /// </summary>
    protected internal virtual void OnSelectedIndicatorsChanged()
    {
    }

    /// <summary>
    /// Callback when the user changes the selected handle
    /// </summary>
    protected internal virtual void OnSelectedHandleChanged()
    {
    }

    /// <summary>
    /// Gets the readouts used by this tool.
    /// </summary>
    public ICollection<Readout> Readouts
    {
      get { return InnerTool.Readouts; }
    }

    /// <summary>
    /// Creates a radius/diameter readout that is suitable for displaying around a <see cref="Circle"/>.
    /// </summary>
    /// <param name="curve">The circle being measured.</param>
    /// <param name="symmetric">True for symmetric (diameter), false for radial distance(radius).</param>
    public Readout CreateOffsetReadout(Curve curve, bool symmetric)
    {
      var readout = InnerTool.CreateOffsetReadout(curve, symmetric);
      // Each readout gets a single unnamed field whose units follow the window's length settings.
      readout.SetFields(new ReadoutField(String.Empty, new LengthConverter(Window)));
      return readout;
    }

    /// <summary>
    /// Creates a radius readout that is suitable for displaying around a point.
    /// </summary>
    /// <param name="origin">The point being measured.</param>
    public Readout CreateRadiusReadout(Geometry.Point origin)
    {
      // A point is wrapped as a point curve so that the offset readout can measure a radius from
      // it.
      var readout = InnerTool.CreateOffsetReadout(PointCurve.Create(origin), false);
      readout.SetFields(new ReadoutField("R", new LengthConverter(Window)));
      readout.UseLeader = true;
      return readout;
    }

    /// <summary>
    /// Creates a diameter readout that is suitable for displaying around a point.
    /// </summary>
    /// <param name="origin">The point being measured.</param>
    /// <param name="useLeader">Uses a leader to indicate diameter.</param>
    public Readout CreateDiameterReadout(Geometry.Point origin, bool useLeader)
    {
      var readout = InnerTool.CreateOffsetReadout(PointCurve.Create(origin), true);
      readout.SetFields(new ReadoutField("Ø", new LengthConverter(Window)));
      readout.UseLeader = useLeader;
      return readout;
    }

    /// <summary>
    /// Creates a length readout that is suitable for displaying along a given direction.
    /// </summary>
    /// <param name="origin">The origin of the distance being measured.</param>
    /// <param name="dir">The direction being measured.</param>
    /// <param name="symmetric">True for symmetric (diameter), false for radial distance (radius).</param>
    /// <param name="followTarget">True to tie this readout to the selected object.</param>
    public Readout CreateLengthReadout(Geometry.Point origin, Direction dir, bool symmetric, bool followTarget)
    {
      var readout = InnerTool.CreateLengthReadout(origin, dir, symmetric, followTarget);
      readout.SetFields(new ReadoutField(String.Empty, new LengthConverter(Window)));
      return readout;
    }

    /// <summary>
    /// Creates an angle readout that is suitable for displaying along a given direction.
    /// </summary>
    /// <param name="origin">The origin of the angle being measured.</param>
    /// <param name="baseDir">The base direction to measure from.</param>
    /// <param name="symmetric">True to measure both positive and negative angles.</param>
    /// <param name="followTarget">True to tie this readout to the selected object.</param>
    public Readout CreateAngleReadout(Geometry.Point origin, Direction baseDir, bool symmetric, bool followTarget)
    {
      var readout = InnerTool.CreateAngleReadout(origin, baseDir, symmetric, followTarget);
      readout.SetFields(new ReadoutField(String.Empty, new AngleConverter(Window)));
      return readout;
    }

    /// <summary>
    /// Creates an angle readout that is suitable for displaying along a given direction.
    /// </summary>
    /// <param name="frame">The position of the angle being measured and the reference Z axis (measurement is in X-Y plane).</param>
    /// <param name="positive">True will measure angles as positive in the positive Z direction, false otherwise.</param>
    /// <param name="followTarget">True to tie this readout to the selected object.</param>
    public Readout CreateAngleReadout(Frame frame, bool positive, bool followTarget)
    {
      var readout = InnerTool.CreateAngleReadout(frame, positive, followTarget);
      readout.SetFields(new ReadoutField(String.Empty, new AngleConverter(Window)));
      return readout;
    }

    /// <summary>
    /// Creates a length readout that is suitable for the length of a curve.
    /// </summary>
    /// <param name="curve">The curve being measured.</param>
    /// <param name="startParam">The starting parameter of the curve being measured.</param>
    public Readout CreateCurveLengthReadout(Curve curve, double startParam)
    {
      var readout = InnerTool.CreateCurveLengthReadout(curve, startParam);
      readout.SetFields(new ReadoutField(String.Empty, new LengthConverter(Window)));
      return readout;
    }

    /// <summary>
    /// Gets the indicators used by this tool.
    /// </summary>
    public ICollection<Indicator> Indicators
    {
      get { return InnerTool.Indicators; }
    }

    /// <summary>
    /// Creates an isosurface indicator which can be associated with geometry at a given position.
    /// </summary>
    /// <param name="position">The position of the indicator.</param>
    public Indicator CreateIndicator(Geometry.Point position)
    {
      return InnerTool.CreateIndicator(position);
    }

    /// <summary>
    /// Creates an isosurface indicator which can be associated with a collection of faces.
    /// </summary>
    /// <param name="desFaces">The faces to be associated with the indicator.</param>
    public Indicator CreateIndicator(ICollection<IDesignFace> desFaces)
    {
      return InnerTool.CreateIndicator(desFaces);
    }

    /// <summary>
    /// Creates an isosurface indicator which can be associated with a collection of edges
    /// </summary>
    /// <param name="desEdges">The edges to be associated with the indicator.</param>
    public Indicator CreateIndicator(ICollection<IDesignEdge> desEdges)
    {
      return InnerTool.CreateIndicator(desEdges);
    }

    /// <summary>
    /// Creates an isosurface indicator which can be associated with a collection of curves
    /// </summary>
    /// <param name="desCurves">The curves to be associated with the indicator.</param>
    public Indicator CreateIndicator(ICollection<IDesignCurve> desCurves)
    {
      return InnerTool.CreateIndicator(desCurves);
    }

    /// <summary>
    /// Gets the handles used by this tool.
    /// </summary>
    public ICollection<Handle> Handles
    {
      get { return InnerTool.Handles; }
    }

    /// <summary>
    /// Gets or sets the selected handle.
    /// </summary>
    public Handle SelectedHandle
    {
      get { return InnerTool.SelectedHandle; }
      set { InnerTool.SelectedHandle = value; }
    }

    /// <summary>
    /// Creates a direction handle which is suitable for defining a free Direction in tool UIs
    /// </summary>
    /// <param name="color">The color of the handle.</param>
    /// <param name="position">The position of the handle.</param>
    /// <param name="dir">The direction of the handle.</param>
    public Handle CreateDirectionHandle(Color color, Geometry.Point position, Direction dir)
    {
      return InnerTool.CreateDirectionHandle(color, position, dir);
    }

    /// <summary>
    /// Creates an axis handle which is suitable for defining a constrained(snaps to primary WCS axis) axis for direction selection, etc.
    /// </summary>
    /// <param name="color">The color of the handle.</param>
    /// <param name="position">The position of the handle.</param>
    /// <param name="dir">The direction of the handle.</param>
    public Handle CreateAxisHandle(Color color, Geometry.Point position, Direction dir)
    {
      return InnerTool.CreateAxisHandle(color, position, dir);
    }

    private string[] GetOverriddenMethods()
    {
      var baseType = typeof (Tool);

      // Collects the virtual methods that are overridden in a subclass of Tool and declared first
      // in Tool. Methods that Tool itself inherits or declares as new are left out.
      return GetType().GetMethods(
        BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
        .Where(info => info.IsVirtual && info.DeclaringType != baseType && info.GetBaseDefinition().DeclaringType == baseType)
        .Select(info => info.Name)
        .ToArray();
    }
  }
}
