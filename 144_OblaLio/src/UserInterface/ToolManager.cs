/*
 * Reacts to selection and active-tool changes in the active interaction window. On a selection
 * change, when every selected object has the same runtime type and an IToolActivator is registered
 * for that type, the activator is run later through JournalBeginInvoke. On a tool change, the
 * Cancel subscription moves to the new tool, and moving between two selection tools in the same
 * window clears the selection. Cancelling pops the window's tool stack or falls back to the select
 * tool. It also enables the ruler-dimension command and picks its icon from the current tool's
 * state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// ToolManager is a class that listens for state changes and apply default tool choices appropriately
  /// </summary>
  public class ToolManager
  {
    #region Instance
    /// <summary>
    /// Singleton instance
    /// </summary>
    public static ToolManager Instance { get { return Singleton<ToolManager>.Instance; } }
    #endregion
    // watches selections
    WatchSelection watchSelection;

    // provides service for mapping types to extensions
    ExtensionManager<OblaLio.IEvaluation, IToolActivator> extensionManager;

    WatchActiveTool watchTool;
    /// <summary>
    /// Latest tool reported by ActiveToolChanged; read by GetClientTool and by the ruler-dimension
    /// handlers.
    /// </summary>
    IInteractionTool currentTool;

    #region Extensions
    /// <summary>
    /// Registers one activator for each supported kind of object; GetExtension finds one by the
    /// selection's common type.
    /// </summary>
    private void InitializeExtensions()
    {
      this.extensionManager = new ExtensionManager<IEvaluation, IToolActivator>();
      AddExtension(new NoteToolActivator());
      AddExtension(new TableToolActivator());
      AddExtension(new ThreadBodyDepthDimensionActivator());
      AddExtension(new ThreadEdgeDepthDimensionActivator());
      AddExtension(new ThreadFaceDepthDimensionActivator());
      AddExtension(new SpotWeldDimensionActivator());
      AddExtension(new FaceControlPointActivator());
      AddExtension(new FaceControlCurveActivator());
      AddExtension(new HoleTableAxisLabelHandleActivator());
      AddExtension(new WeldDimensionHandleActivator());
      AddExtension(new ReferenceLineTailHandleActivator());
      AddExtension(new BrokenOutSectionDepthDimensionActivator());
    }

    void AddExtension(IToolActivator toolActivator)
    {
      this.extensionManager.AddExtension(toolActivator);
    }

    IToolActivator GetExtension(Type type)
    {
      return this.extensionManager.GetExtension(type);
    }
    #endregion

    #region SelectionChanged
    /// <summary>
    /// Returns without action when there is no window or context, the selection is empty, or the
    /// selected objects differ in type. Two objects of the same type use that type's activator only
    /// if it allows multiple selection, and a disabled activator is skipped. Activation is posted
    /// to the view's host control instead of running inside the selection event.
    /// </summary>
    protected void SelectionChanged(SelectionEventArgs eventArgs)
    {
      IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
      if (interactionWindow == null)
        return;

      IInteractionContext activeContext = interactionWindow.RootContext;
      if (activeContext == null)
        return;
      IHasSelection selection = activeContext;
      if (selection.Selection.Count == 0)
        return;

      Type extensionType;
      if (!selection.Selection.TryGetCommonValue(
        eval => eval.GetType(),
        out extensionType))
        return;

      IToolActivator activator = GetExtension(extensionType);
      if (activator != null)
      {
        if (selection.Selection.Count > 1 && !activator.AllowMultipleSelection)
          return;
        if (!activator.IsEnabled)
          return;
        JournalManager.Instance.JournalBeginInvoke(
          interactionWindow.ActiveView.Host.Control,
          new MethodInvoker(delegate { activator.Activate(eventArgs); }));
      }
    }

    private void OnSelectionChanged(object sender, SelectionEventArgs eventArgs)
    {
      SelectionChanged(eventArgs);
    }
    #endregion

    #region ActiveToolChanged
    protected void ActiveToolChanged(object sender, ToolChangedEventArgs e)
    {
      var oldTool = e.OldValue;
      var newTool = e.NewValue;
      currentTool = newTool;

      if (oldTool != null)
        oldTool.Cancel -= this.CancelTool;

      if (newTool != null)
        newTool.Cancel += this.CancelTool;

      SelectionTool oldSelectTool = oldTool as SelectionTool;
      SelectionTool newSelectTool = newTool as SelectionTool;

      // Moving from one selection tool to another in the same window starts with an empty
      // selection.
      if (oldSelectTool != null && newSelectTool != null)
      {
        IInteractionWindow window = newSelectTool.Window;
        if (oldSelectTool.Window == window)
        {
          IInteractionContext context = window.RootContext;
          context.ClearSelection();
        }
      }
    }

    /// <summary>
    /// Handler for a tool's Cancel event; it casts the sender to IInteractionTool and uses the
    /// active window, not the tool's own window.
    /// </summary>
    private void CancelTool(object sender, EventArgs e)
    {
      CancelTool((IInteractionTool)sender, InteractionWindow.ActiveWindow);
    }

    /// <summary>
    /// With more than one tool on the window's stack, it pops back to the previous tool; otherwise
    /// the only tool is replaced by the select tool.
    /// </summary>
    public void CancelTool(IInteractionTool tool, IInteractionWindow window)
    {
      if (window == null)
        return;

      if (window.ToolStack.Count > 1)
        SetToolCommand.Execute(window, null, null, SetToolOperation.Pop);
      else
        SelectionToolHelper.SetSelectTool(window);
    }
    #endregion

    #region CreateRulerDimensionCommand
    /// <summary>
    /// Runs only when the current tool implements IHasRulerDimension; it asks that tool to create a
    /// ruler dimension with the argument true.
    /// </summary>
    private void createRulerDimensionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (currentTool == null || InteractionWindow.ActiveWindow == null)
        return;

      IHasRulerDimension createPlaneDimensionTool = currentTool as IHasRulerDimension;
      if (createPlaneDimensionTool == null)
        return;

      createPlaneDimensionTool.CreateRulerDimension(true);
    }

    /// <summary>
    /// Marker objects stored in Image.Tag so SetImage can tell which icon the command already
    /// shows.
    /// </summary>
    object AnnotationPlaneDimensionTag = new object();
    object DimensionAngleTag = new object();

    /// <summary>
    /// Leaves the command alone when its image already carries imageTag. Otherwise it fetches and
    /// tags the new image, assigns it, and disposes the old image when the using block ends, so the
    /// image is swapped only when the icon kind changes.
    /// </summary>
    private static void SetImage(UICommand command, GetValue<Image> GetImage, object imageTag)
    {
      if (command == null)
        return;

      Image currentImage = command.Image;
      if (currentImage != null && currentImage.Tag == imageTag)
        return;

      using (currentImage)
      {
        Image newImage = GetImage();
        if (newImage != null)
          newImage.Tag = imageTag;
        command.Image = newImage;
      }
    }

    private Image GetAnnotationPlaneDimensionImage()
    {
      return ImageResources.AnnotationPlaneDimension;
    }

    private Image GetDimensionAngleImage()
    {
      return ImageResources.DimensionAngle;
    }

    /// <summary>
    /// Enabled only when there is an active window and root context and the current Tool isn't
    /// dragging a handle. A PullTool with an active handle defers to CanCreateRulerDimension and
    /// uses the plane-dimension icon. Other tools need an active handle and either a selection or
    /// TransformTool section-plane mode, and a rotate handle switches to the angle icon. Tag is set
    /// to false in the angle case, and in the plane case it goes back to true only if it was false.
    /// </summary>
    private void createRulerDimensionCommand_Update(object sender, EventArgs e)
    {
      var command = sender as UICommand;
      if (InteractionWindow.ActiveWindow == null)
      {
        command.Enabled = false;
        return;
      }

      // Return if we're not actively selecting
      var tool = currentTool as Tool;
      if (tool == null)
      {
        command.Enabled = false;
        return;
      }

      // Return if dragging a handle
      if (tool.IsDragging)
      {
        command.Enabled = false;
        return;
      }

      IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
      if (context == null)
      {
        command.Enabled = false;
        return;
      }
      var pullTool = tool as PullTool;
      if (pullTool != null && tool.ActiveHandle != null)
      {
        command.Enabled = pullTool.CanCreateRulerDimension();
        SetImage(command, GetAnnotationPlaneDimensionImage, AnnotationPlaneDimensionTag);
      }
      else
      {
        var tTool = tool as TransformTool;
        bool isRotationHandle = false;
        if (tool is TransformTool && tool.ActiveHandle != null && tool.ActiveHandle is RotateHandle)
          isRotationHandle = true;

        bool isSectionPlaneTool = tTool != null && (tTool.Mode == TransformToolMode.SectionPlane);
        command.Enabled = tool.ActiveHandle != null && (context.Selection.Count > 0 || isSectionPlaneTool);
        //When editing a rotation handle, the icon should change to Angle
        if (command.Enabled && isRotationHandle)
        {
          SetImage(command, GetDimensionAngleImage, DimensionAngleTag);
          if (command.Tag == null || (bool)command.Tag == true)
          {
            command.Tag = false;
          }
        }
        else if (command.Enabled && !isRotationHandle)
        {
          SetImage(command, GetAnnotationPlaneDimensionImage, AnnotationPlaneDimensionTag);
          if (command.Tag != null && (bool)command.Tag == false)
          {
            command.Tag = true;
          }
        }

      }
    }
    #endregion

    /// <summary>
    /// The active tool when it is a T, else null.
    /// </summary>
    public T GetClientTool<T>() where T : class
    {
      return currentTool as T;
    }
  }
}
