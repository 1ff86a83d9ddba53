namespace OblaLio.UserInterface
{
  using System.Collections.Generic;
  using System.Windows.Forms;

  using Annotations;
  using Commands;
  using Geometry;

  #region ProgressiveDimensionsWorkflowManager

  /// <summary>
  /// Dynamic Dimension manager.
  /// </summary>
  public class ProgressiveDimensionsWorkflowManager : AbstractMouseInteractionHandler, ICustomRender,
                                                                                       IProgressiveDimensionsWorkflowManager
  {
    #region Methods

    /// <summary>
    /// The BaseOrdinateDimensionPresentation is the parent of a base ordinate dimension, which was used to 
    /// perform offset ordinate dimensions. If this dimension presentation is set, the dynamic dimension instance
    /// can build this dimension network.
    /// </summary>
    IDimensionPresentation baseOrdinateDimensionPresentation;

    /// <summary>
    /// Set by the initial state when the baseline came from an existing base ordinate dimension;
    /// null starts a new network.
    /// </summary>
    public IDimensionPresentation BaseOrdinateDimensionPresentation
    {
      get { return baseOrdinateDimensionPresentation; }
      set { baseOrdinateDimensionPresentation = value; }
    }

    #endregion
    #region Fields

    /// <summary>
    /// Cache of base geometry for the transfer operation
    /// </summary>
    private List<DerivedGeometryPickResult> transferCandidate;

    /// <summary>
    /// Saves the current part for restoring after creating dimensions
    /// </summary>
    private IPart saveCurrentPart;

    /// <summary>
    /// Created lazily on first access, so the list is never null and the same instance is always
    /// returned; callers clear it rather than replace it.
    /// </summary>
    private List<DerivedGeometryPickResult> GetTransferCandidates()
    {
      if (transferCandidate == null)
      {
        transferCandidate = new List<DerivedGeometryPickResult>();
      }

      return transferCandidate;
    }

    /// <summary>
    /// Gets a list of dimension results that are transfer candidates
    /// </summary>
    public List<DerivedGeometryPickResult> TransferCandidates
    {
      get
      {
        return GetTransferCandidates();
      }
    }

    /// <summary>
    /// Sets the current part to the root of the assembly, so that observers such as the VTK interface don't see these objects.
    /// </summary>
    public void SetActivePartRootPart()
    {
      // Because dimensions are always 2D, just worry about the top level part
      CurrentPartHelper.TrySetCurrentPartRootPart(Window, out saveCurrentPart);
    }

    /// <summary>
    /// Restores the part that was active before SetCurrentPartRootPart was called
    /// </summary>
    public void RestoreActivePart()
    {
      // Nothing is restored if SetActivePartRootPart did not save a part; the saved part is also
      // kept after restoring.
      if (saveCurrentPart != null)
      {
        CurrentPartHelper.SetCurrentPart(Window, saveCurrentPart);
      }
    }

    /// <summary>
    /// Get the dimension context.
    /// </summary>
    /// <value>The dimension context.</value>
    public DimensionUIContext DimensionContext
    {
      get
      {
        // Created on first access and then reused, so the pick points below live in this shared
        // context.
        if (dimensionContext == null)
        {
          dimensionContext = new DimensionUIContext();
        }
        return dimensionContext;
      }
    }

    /// <summary>
    /// Does the active window have a non-null dynamic dimension plane?
    /// Any further dynamic dimension operations depend on this being non-null.
    /// </summary>
    /// <value>True if the annotation plane and the parent are available.</value>
    public bool AnnotationPlaneAndParentAvailable
    {
      get
      {
        IFramedEvaluation parent;
        IPlane plane;
        // Queried fresh on every read; the result is not cached.
        return DynamicDatumTool.TryGetAnnotationPlaneAndParent(Window, out parent, out plane);
      }
    }

    /// <summary>
    /// The first picked point of the dimension, projected onto the XY plane of the most recently retrieved dynamic dimension plane.
    /// </summary>
    /// <value>Projected first picked point.</value>
    public Point3D FirstProjectedPickPoint
    {
      get { return DimensionContext.FirstProjectedPickPoint; }
      set
      {
        DimensionContext.FirstProjectedPickPoint = value;
      }
    }

    /// <summary>
    /// The second picked point of the dimension, projected onto the XY plane of the most recently retrieved dynamic dimension plane.
    /// </summary>
    /// <value>Projected second picked point.</value>
    public Point3D SecondProjectedPickPoint
    {
      get { return DimensionContext.SecondProjectedPickPoint; }
      set
      {
        DimensionContext.SecondProjectedPickPoint = value;
      }
    }

    /// <summary>
    /// The current direction of measurement in the annotation plane.
    /// </summary>
    /// <value>Current Measurement direction.</value>
    public Direction? CurrentMeasurementDirection
    {
      get { return currentMeasurementDirection; }
      set { currentMeasurementDirection = value; }
    }

    /// <summary>
    /// The current benchmark (or base-line) of the dimension network.
    /// </summary>
    /// <value>Base-line.</value>
    public DerivedGeometryPickResult BaseLine
    {
      get { return baseLine; }
      set { baseLine = value; }
    }

    /// <summary>
    /// Creates the list of stable references if necessary and returns the list
    /// </summary>
    /// <returns>A list of stable references</returns>
    private List<DerivedGeometryPickResult> GetStableReferencesPool()
    {
      // Created lazily, like the transfer candidates list, so the list is never null and the same
      // instance is always returned.
      if (referencePool == null)
      {
        referencePool = new List<DerivedGeometryPickResult>();
      }

      return referencePool;
    }

    /// <summary>
    /// Allows the existing dimensions currently being rendered as reference secondary edges to be 
    /// tracked between mouse move events. 
    /// </summary>
    /// <value>The stable references pool.</value>
    public List<DerivedGeometryPickResult> StableReferencesPool
    {
      get
      {
        return GetStableReferencesPool();
      }
    }

    public ProgressiveDimensionsWorkflowManager(IInteractionWindow window, ProgressiveDimensionsTool tool)
      : base(window)
    {
      this.tool = tool;
      // The workflow always starts in the initial state; MoveToState calls Enter on it, which
      // needs the window given to the base constructor.
      MoveToState(new ProgressiveDimensionsToolInitialState(window));
    }

    private ProgressiveDimensionsTool tool;

    public ProgressiveDimensionsTool Tool
    {
      get { return tool; }
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }
      set
      {
        base.IsEnabled = value;
        // Disabling the manager exits the current state but keeps it as CurrentState; re-enabling
        // does not call Enter again.
        if (value == false)
        {
          CurrentState.Exit(this);
        }
      }
    }

    OblaLio.Geometry.Point3D pickPoint;

    public Point3D PickPoint
    {
      get { return pickPoint; }
      set { pickPoint = value; }
    }

    public IFramedEvaluation TryGetAnnotationParent()
    {
      // The second argument is passed as true, unlike the plane lookup below, which takes only the
      // window.
      return DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
    }

    public IPlane TryGetAnnotationPlane()
    {
      var result = DynamicDatumTool.GetAnnotationPlane(Window);
      // Return the XY plane in case no annotation plane was returned.
      return result == null ? Plane.PlaneXY : result;
    }

    #endregion

    #region IClickInteractionHandler Members

    /// <summary>
    /// Handles click events.
    /// </summary>
    /// <param name="cursorRay">Ray projected to mouse position.</param>
    public override void Click(ILine cursorRay)
    {
      CurrentState.Click(cursorRay);
    }

    #endregion
    #region IInteractionHandler Members

    /// <summary>
    /// This method is called after a new current point has been retrieved.
    /// </summary>
    /// <param name="cursorRay">Ray projected to the mouse position.</param>
    public override void MouseDown(ILine cursorRay)
    {
      CurrentState.MouseDown(cursorRay);
    }

    /// <summary>
    /// This method is called when a start or a mouse move has been completed.
    /// </summary>
    /// <param name="cursorRay">Ray projected to the mouse position.</param>
    /// <returns>The result of the current state's MouseMoved.</returns>
    public override bool MouseMoved(ILine cursorRay)
    {
      return CurrentState.MouseMoved(cursorRay);
    }

    /// <summary>
    /// This method allows the interaction operation to be aborted (using esc for example).
    /// </summary>
    /// <returns>True if the called method returns True to indicates that the operation has to be aborted.</returns>
    public override bool AbortMouseOperation()
    {
      return CurrentState.AbortMouseOperation();
    }

    /// <summary>
    /// Notifies of a double click event.
    /// </summary>
    /// <returns>True if the called method returns True to indicates that the operation has to be aborted.</returns>
    public override bool DoubleClick(MouseEventArgs e)
    {
      return CurrentState.DoubleClick(e);
    }

    /// <summary>
    /// This method is called when the mouse drag action ends.
    /// </summary>
    /// <param name="cursorRay">Ray projected to mouse position.</param>
    public override void EndDrag(ILine cursorRay)
    {
      CurrentState.EndDrag(cursorRay);
    }

    /// <summary>
    /// This method is called after a new current point has been retrieved.
    /// </summary>
    /// <param name="cursorRay">Ray projected to the mouse position.</param>
    public override void StartClick(ILine cursorRay)
    {
      CurrentState.StartClick(cursorRay);
    }

    /// <summary>
    /// Handles mouse move events.
    /// </summary>
    /// <param name="eventArgs">Event args.</param>
    /// <param name="cursorRay">Ray projected to mouse position.</param>
    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      // Ignore the middle mouse button
      if (eventArgs != null && eventArgs.Button == System.Windows.Forms.MouseButtons.Middle)
        return;
      CurrentState.OnMouseMove(eventArgs, cursorRay);
    }

    /// <summary>
    /// A graphics container which contains some rendering, that will be rendered simultaneously to other active interaction handlers.
    /// </summary>
    /// <param name="render">Graphics render instance to use for the drawing.</param>
    /// <param name="pixelSize">Size in modeling units of a pixel in the window where the graphics container will be rendered.</param>
    /// <returns>The Graphics container which contains some rendering.</returns>
    public override System.Collections.Generic.ICollection<Point3D[]> GetRendering(IGraphics render,
      double pixelSize)
    {
      return CurrentState.GetRendering(render, pixelSize);
    }

    /// <summary>
    /// A graphics container which contains some rendering, that will be rendered simultaneously to other active interaction handlers.
    /// </summary>
    /// <param name="render">Graphics render instance to use for the drawing.</param>
    /// <param name="pixelSize">Size in modeling units of a pixel in the window where the graphics container will be rendered.</param>
    /// <param name="renderingType">Line rendering type to use to render all the points.</param>
    /// <returns>The Graphics container which contains some rendering.</returns>
    public override System.Collections.Generic.ICollection<Point3D[]> GetRendering(IGraphics render,
      double pixelSize, out LineAppearance renderingType)
    {
      return CurrentState.GetRendering(render, pixelSize, out renderingType);
    }

    #endregion
    #region ISelectionPostFilter

    /// <summary>
    /// Defines if bodies are allowed to be selected when launching the command from the object.
    /// </summary>
    public bool AllowBodySelection
    {
      get { return CurrentState.AllowBodySelection; }
    }

    /// <summary>
    /// Defines if sketch shapes are allowed to be selected when launching the command from the object.
    /// </summary>
    public bool AllowSketchSelection
    {
      get { return CurrentState.AllowSketchSelection; }
    }

    #endregion
    #region IProgressiveDimensionsWorkflowManager Members

    private IProgressiveDimensionsStateHandle currentState;

    /// <summary>
    /// Gets and sets the current state of the object.
    /// </summary>
    public IProgressiveDimensionsStateHandle CurrentState
    {
      get { return currentState; }
      set { currentState = value; }
    }

    private IProgressiveDimensionsStateHandle previousState;

    /// <summary>
    /// Gets and sets the previous state of the object.
    /// </summary>
    public IProgressiveDimensionsStateHandle PreviousState
    {
      get { return previousState; }
      set { previousState = value; }
    }

    /// <summary>
    /// Exits the current state, and switches to the new state.
    /// </summary>
    /// <param name="newState">The new state.</param>
    public void MoveToState(IProgressiveDimensionsStateHandle newState)
    {
      // The first transition has no current state to exit; PreviousState then becomes null.
      if (CurrentState != null)
      {
        CurrentState.Exit(this);
      }

      // Since the state is changed we should store the existing one so we can return to it in the future
      PreviousState = CurrentState;

      // The new state is made current before Enter, so code run during Enter sees it as
      // CurrentState; only one previous state is kept.
      CurrentState = newState;
      // A null newState would throw here after the old state has already been exited.
      newState.Enter(this);
    }

    /// <summary>
    /// Forwards the escape handling to the current workflow state.
    /// </summary>
    /// <returns>The result of the current state's escape handling.</returns>
    public override bool ProcessEscape()
    {
      return CurrentState.ProcessEscape();
    }

    #endregion
    #region ICustomRender Members

    /// <summary>
    /// Renders custom graphics in the active window
    /// </summary>
    /// <param name="render">Graphics render instance to use for the drawing.</param>
    /// <param name="pixelSize">Size in modeling units of a pixel in the window where we render.</param>
    /// <returns></returns>
    public bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      return CurrentState.Render(render, pixelSize, highLight);
    }

    private OblaLio.Geometry.Direction? currentMeasurementDirection;

    private DerivedGeometryPickResult baseLine;

    private DimensionUIContext dimensionContext;

    private List<DerivedGeometryPickResult> referencePool;

    #endregion
  }

  #endregion
}
