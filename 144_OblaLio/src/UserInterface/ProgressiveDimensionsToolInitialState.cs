namespace OblaLio.UserInterface
{
  using System.Windows.Forms;

  using Geometry;
  using Annotations;
  using Collections;
  using Commands;
  using Drawing;
  using Sketch;

  /// <summary>
  /// State for the initial execution of the dimension classic tool
  /// </summary>
  public class ProgressiveDimensionsToolInitialState : AbstractMouseInteractionHandler, IProgressiveDimensionsStateHandle, ICustomRender, ISelectionPostFilter
  {
    #region Methods

    /// <summary>
    /// Initializes a new instance of the <see cref="ProgressiveDimensionsToolInitialState"/> class.
    /// </summary>
    /// <param name="window">The window this state instance should be created for.</param>
    public ProgressiveDimensionsToolInitialState(IInteractionWindow window) : base(window) { }

    /// <summary>
    /// Allows preselection while dragging.
    /// </summary>
    public bool? PreselectionWhileDragging => true;

    /// <summary>
    /// Called when dynamic dimension workflow enters the initial stateThis method should be called when activating the initial workflow state
    /// </summary>
    /// <param name="manager"></param>
    public void Enter(IProgressiveDimensionsWorkflowManager manager)
    {
      // Save the manager
      Manager = manager;

      // Clear everything
      CurrentContext.SingleSelection = null;
      // Selection state is cleared before the manager data, so a previous workflow run leaves no
      // preselected item to drive the first click.
      CurrentContext.Preselection = null;

      // These resets return the manager to an empty network: no references, no transfer
      // candidates, no measurement direction and no baseline.
      manager.StableReferencesPool.Clear();
      manager.TransferCandidates.Clear();
      manager.CurrentMeasurementDirection = null;
      manager.BaseLine = default(DerivedGeometryPickResult);
      manager.BaseOrdinateDimensionPresentation = null;

      // The filter pushed here must be popped in Exit with the same arguments, otherwise IsValid
      // keeps filtering after the state is left.
      Window.PushSelectionPostFilter(this, true);
      Window.PreselectionChanged += Window_PreselectionChanged;
    }

    /// <summary>
    /// Called when dynamic dimension workflow exits the initial stateThis method should be called when exiting the initial workflow state
    /// </summary>
    /// <param name="manager"></param>
    public void Exit(IProgressiveDimensionsWorkflowManager manager)
    {
      // Exit undoes Enter in the same pairs; a second Exit without an Enter would pop a filter and
      // remove a handler that were never added.
      Window.PopSelectionPostFilter(this, true);
      Window.PreselectionChanged -= Window_PreselectionChanged;
      NominalHoleDef.EnableCache(false);
    }

    /// <summary>
    /// Handles mouse down events.
    /// </summary>
    /// <param name="eventArgs">Event args.</param>
    /// <param name="cursorRay">Ray projected to mouse position.</param>
    public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      if (eventArgs.Button == MouseButtons.Left)
      {
        // Only the left button tries to flip arrows; other buttons do nothing here.
        DimensionUIHelper.TryFlipDimensionArrows(Window, CurrentContext, 1);
      }
    }

    private void Window_PreselectionChanged(object sender, System.EventArgs e)
    {
      var hostWindow = Window;
      var activeWindow = InteractionWindow.ActiveWindow;
    }

    /// <summary>
    /// This method is called when the mouse drag action ends.
    /// </summary>
    /// <param name="cursorRay">Ray projected to mouse position.</param>
    public override void EndDrag(ILine cursorRay)
    {
    }

    /// <summary>
    /// This method is called after a new current point has been retrieved.
    /// </summary>
    /// <param name="cursorRay">Ray projected to the mouse position.</param>
    public override void MouseDown(ILine cursorRay)
    {
      Refresh(cursorRay);
    }

    /// <summary>
    /// Mouse move is the same operation as mouse down when the current operation is mouse draw. Return true to avoid the next interaction handler to do also a mouse move action.
    /// </summary>
    /// <param name="cursorRay">Ray projected to the mouse position.</param>
    /// <returns>True to avoid to call interaction handle after this one.</returns>
    public override bool MouseMoved(ILine cursorRay)
    {
      Refresh(cursorRay);
      // Returning false lets later interaction handlers also process the move.
      return false;
    }

    private void Refresh(ILine cursorRay)
    {
      UpdateCursorPoint(cursorRay);
    }

    private void UpdateCursorPoint(ILine ray)
    {
      // TryGetAnnotationPlane falls back to the XY plane, so the plane is never null here; if the
      // ray misses the plane, m_CursorPosition takes whatever the out call assigns.
      Manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out m_CursorPosition);
    }

    /// <summary>
    /// Maps the first determinant of each base ordinate's item to its presentations; entries with
    /// no ItemA or no determinants are skipped, and several presentations may share one key.
    /// </summary>
    private static IMultiValueDictionary<IEvaluation, IDimensionPresentation> CreateGeometryToBaselineDictionary(
      IEvaluation parent)
    {
      var result = new MultiValueDictionary<IEvaluation, IDimensionPresentation>();
      foreach (var presentation in parent.GetChildren<IDimensionPresentation>())
      {
        if (presentation.Dimension is IBaseOrdinateDimension baseOrdinate && baseOrdinate.ItemA != null)
        {
          IDerivedGeometry geometry = baseOrdinate.ItemA;
          // The item is inverse-remapped before resolving determinants so the key is the
          // underlying geometry, not the remapped item.
          DimensionUIHelper.TryInvertRemapDimensionItem(baseOrdinate, ref geometry);
          var determinants = geometry.Determinants(presentation.Context);
          if (determinants.Count > 0)
          {
            result.Add(determinants.GetFirstMember(), presentation);
          }
        }
      }

      return result;
    }

    private void ProcessClick(ILine cursorRay)
    {
      if (CurrentContext.Preselection != null)
      {
        // A note takes only the preselection point as the selection and never starts a dimension
        // command.
        if (CurrentContext.Preselection != null && CurrentContext.Preselection is INote)
        {
          CurrentContext.SelectionPoints = new[] {CurrentContext.PreselectionPoint};
          return;
        }

        var projectionPlane = Manager.TryGetAnnotationPlane();

        // Prepare the pick result variable.
        DerivedGeometryPickResult? pickResult;
        // Try to apply a dimension command. At this point, the preselection points always to an anchor point. If it points to a dimension presentation,
        // this means that we have to check for a default baseline.
        var preselectionCandidate = CurrentContext.Preselection;
        IDimensionPresentation timeStampedBaselinePresentation = null;

        // Hovering an extension line of an existing ordinate dimension reuses that dimension's
        // baseline instead of the hovered handle itself.
        if (preselectionCandidate is IDimensionExtensionCurveHandle)
        {
          var presentation = (preselectionCandidate as IDimensionExtensionCurveHandle).Parent.Parent;
          if (presentation.Dimension != null && presentation.Dimension is IBaseOrdinateDimension)
          {
            timeStampedBaselinePresentation = presentation;
            var baseLineOrdinate = presentation.Dimension as IBaseOrdinateDimension;

            // Applying the inverse remapping on the dimension item, to avoid having a customized GetDimensionItem or DrawDimensions for the extension line of the dynamic dimension tool
            IDerivedGeometry dimItem = baseLineOrdinate.ItemA;
            DimensionUIHelper.TryInvertRemapDimensionItem(baseLineOrdinate, ref dimItem);

            // Now we resolve our determinants to obtain the reference edge
            IDrawingView drawingView = presentation.Views[0] as IDrawingView;
            // For presentations on a drawing view, determinants resolve in the root part master's
            // context; otherwise the presentation's own context is used.
            IEvalContext evaluationContext = drawingView != null ? drawingView.RootPartMaster.Context : presentation.Context;
            preselectionCandidate = dimItem.Determinants(evaluationContext).GetFirstMember();

            // In a dynamic dimension, the edges are sitting on a top assembly rooted at a drawing view.
            if (drawingView != null && !(preselectionCandidate is ICenterLine))
            {
              preselectionCandidate = drawingView.GetOccurrence(preselectionCandidate);
            }
          }
          else if (presentation.Dimension != null && presentation.Dimension is IOffsetOrdinateDimension)
          {
            // For offset ordinate dimensions, as we never hover them in the classic dimension tool, we can restrict here the baseline search algorithm to work on its base
            // dimension. It has a good chance that this base dimension is still on the view.            
            var offsetOrdinate = presentation.Dimension as IOffsetOrdinateDimension;
            var basePresentations = DimensionHelper.FindPresentationsOfDimension(offsetOrdinate.BaseDimension, presentation.Parent);

            // If no presentation of the base dimension is found, the hovered handle stays the
            // candidate and no baseline presentation is recorded.
            if (basePresentations.Count > 0)
            {
              timeStampedBaselinePresentation = basePresentations.GetFirstMember();
              if (timeStampedBaselinePresentation != null)
              {
                var baseOrdinate = timeStampedBaselinePresentation.Dimension as IBaseOrdinateDimension;
                IDerivedGeometry baseItem = baseOrdinate.ItemA;
                DimensionUIHelper.TryInvertRemapDimensionItem(baseOrdinate, ref baseItem);
                preselectionCandidate = baseItem.Determinants(presentation.Context).GetFirstMember();

                // In all cases, we should treat the time-stamped baselines as if they are drawn on the view.
                if (presentation.Views.Count > 0)
                {
                  if (presentation.Views[0] is IDrawingView drawingView)
                  {
                    preselectionCandidate = drawingView.GetOccurrence(preselectionCandidate);
                  }
                }
              }
            }
          }
        }

        // The state changes only when the command yields a first reference; otherwise the tool
        // stays in this state with its data unchanged.
        if (ApplyCommand(preselectionCandidate, out pickResult))
        {
          Manager.BaseLine = pickResult.Value;
          Manager.BaseOrdinateDimensionPresentation = timeStampedBaselinePresentation;
          // The first pick point is the preselection hit projected onto the annotation plane,
          // which later states measure from.
          Manager.FirstProjectedPickPoint =
            Manager.TryGetAnnotationPlane().ProjectPoint(CurrentContext.PreselectionHit.ApproximatePoint).Point;
          var nextState = new ProgressiveDimensionsToolSelectReferencesState(Window);
          Manager.MoveToState(nextState);
        }
      }
    }

    // if the dimension could be applied, the picked reference is returned in pickResult
    private bool ApplyCommand(IEvaluation preselectionCandidate, out DerivedGeometryPickResult? pickResult)
    {
      pickResult = null;
      if (!Manager.AnnotationPlaneAndParentAvailable)
      {
        return false;
      }

      var framedEval = Manager.TryGetAnnotationParent();
      var plane = Manager.TryGetAnnotationPlane();
      var command = new AddOrdinateDimensionsCommand(
        true,
        Window,
        preselectionCandidate,
        Manager.DimensionContext,
        framedEval,
        plane,
        null,
        Manager.StableReferencesPool,
        Manager.TransferCandidates,
        m_CursorPosition,
        Manager,
        false);

      Window.Session.ApplyCommand(command);
      pickResult = command.FirstReference;
      // Success is taken from the command's first reference, not from whether ApplyCommand ran.
      return pickResult.HasValue;
    }

    #endregion

    #region IInteractionHandler Members

    /// <summary>
    /// This method is called after a new current point has been retrieved.
    /// </summary>
    /// <param name="cursorRay">Ray projected to the mouse position.</param>
    public override void StartClick(ILine cursorRay)
    {
      // Both StartClick and Click run the same processing, so one physical click can trigger it
      // twice if both are raised.
      ProcessClick(cursorRay);
    }

    /// <summary>
    /// This method is called when a click is triggered.
    /// </summary>
    /// <param name="cursorRay">Ray projected to the mouse position.</param>
    public override void Click(ILine cursorRay)
    {
      ProcessClick(cursorRay);
    }

    /// <summary>
    /// Defines if the target can euse the handle messages to be refreshed.
    /// </summary>
    public bool CanAcceptHandleMessages => false;

    #endregion

    #region ISelectionPostFilter Members

    /// <summary>
    /// Defines if bodies are allowed to be selected when launching the command from the object.
    /// </summary>
    public bool AllowBodySelection => false;

    /// <summary>
    /// Defines if sketch shapes are allowed to be selected when launching the command from the object.
    /// </summary>
    public bool AllowSketchSelection => false;

    /// <summary>
    /// Allow only certain kinds of objects to be dimensioned
    /// </summary>
    /// <param name="target"></param>
    /// <param name="preselection"></param>
    /// <returns></returns>
    public bool IsValid(IEvaluation target, bool preselection)
    {
      // A null target is accepted and is not rejected by this filter.
      if (target == null)
      {
        return true;
      }

      // The order of checks matters: these type rules apply before the deleted and plane checks
      // below.
      if (target is IDatumLine)
      {
        // A datum line can never be dimensioned. It is used solely to drive a workaround algorithm for building 
        // more robust projection systems in the dimension tool.
        return false;
      }

      // Car grid lines are always valid
      if (target is ICarGridPresentationLineHandle)
      {
        return true;
      }

      // Notes are not dimensionable
      if (target is INoteHandleBox)
      {
        return false;
      }

      IDatum plane = Window.ActiveDatum;


      // No dimension of planes
      if (target == plane)
      {
        return false;
      }

      // No dimension of deleted objects
      if (target.IsDeleted)
      {
        return false;
      }

      if (target is IDimensionExtensionCurveHandle)
      {
        IDimensionPresentation presentation = (target as IDimensionExtensionCurveHandle).Parent.Parent;
        if (presentation != null)
        {
          var fromDatum = presentation.Parent as IDatum;
          // An extension line is rejected only when its datum's plane is not coincident with the
          // current annotation plane; it is accepted when there is no datum or no plane.
          if (fromDatum != null && Manager.AnnotationPlaneAndParentAvailable)
          {
            if (!Geometry.Plane.Coincident(fromDatum.Plane, Manager.TryGetAnnotationPlane()))
            {
              return false;
            }
          }

          return true;
        }

        return false;
      }

      var parentSketchCurve = target.GetParentOrSelf<ISketchCurve>();
      // Curves generated inside a sketch are not offered for dimensioning.
      if (parentSketchCurve != null && parentSketchCurve.IsGeneratedCurve)
      {
        return false;
      }

      // Projectability is checked only when a datum is active; with no active datum every
      // remaining target is accepted.
      if (plane != null)
      {
        var projectionPlane = Manager.TryGetAnnotationPlane();
        return DerivedGeometryFactory.HasProjectibleGeometry(target, projectionPlane, true);
      }

      return true;
    }

    #endregion

    #region ICustomRender Members

    /// <summary>
    /// Renders custom graphics in the active window
    /// </summary>
    /// <param name="render">Graphics render instance to use for the drawing.</param>
    /// <param name="pixelSize">Size in modeling units of a pixel in the window where we render.</param>
    /// <param name="highLight"></param>
    /// <returns></returns>
    public bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      return true;
    }

    #endregion

    #region Data

    private IProgressiveDimensionsWorkflowManager Manager;

    private Point3D m_CursorPosition;

    #endregion
  }
}
