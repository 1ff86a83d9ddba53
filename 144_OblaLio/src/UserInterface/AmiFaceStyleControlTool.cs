/*
 * Provides an interactive mapped-mesh control tool. A pickbox plugin collects bodies, faces, block
 * faces and block volumes and passes their targets to the handler. The handler's select mode and
 * selection filter drive the tool's cursor and picking. Enabling the tool first calculates default
 * root mesh settings, except while undo is rolling. Cursor images are loaded once into static
 * fields that every instance shares.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
  internal class AmiFaceStyleControlTool : BaseTool<AmiFaceStyleControlToolHandler>, ICustomCursor, IMiniToolbar, ICustomSortSelectionPostFilter, ISelectionPostFilter, IAmiBaseMeshTool
  {
    public AmiFaceStyleControlTool(IInteractionWindow window)
      : base(window)
    {
      // Handler is set before the plugin is registered, because the plugin reads tool.Handler
      // every time it previews or applies a pick.
      Handler = new AmiFaceStyleControlToolHandler(window);
      // The filter flags and the null show delegate here are only the starting values; the plugin
      // swaps in the handler's MappedMeshSelectionFilter before each preview and each apply.
      RegisterPlugin(new AddMapFaceControlPickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.BlockFaces | PickBoxFilter.BlockVolumes, null));
      InitializeCursors();
    }

    #region Member Classes
    /// <summary>
    /// Routes pickbox results to the owning tool and keeps the pick filter in step with the
    /// handler's current mode.
    /// </summary>
    private class AddMapFaceControlPickboxPlugin : PickboxPlugin
    {
      private readonly AmiFaceStyleControlTool tool;

      public AddMapFaceControlPickboxPlugin(AmiFaceStyleControlTool tool, PickBoxFilter pickBoxFilter,
                                            ShowPickboxDelegate showDelegate)
        : base(tool, pickBoxFilter, showDelegate, true)
      {

        this.tool = tool;
      }

      /// <summary>
      /// originalSelection is ignored; only each picked point's Target is forwarded, as a new list.
      /// </summary>
      protected override void Select(IPickBox pickBox,
        ICollection<SelectionPoint> originalSelection,
        ICollection<SelectionPoint> pickboxSelection)
      {
        tool.OnPickBoxSelect(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());
      }

      protected override void UpdatePreview(IPickBox pickBox)
      {
        // The filter is read again on each preview, so a mode change in the handler takes effect
        // on the next hover with no need to re-register the plugin.
        this.Filter = tool.Handler.MappedMeshSelectionFilter;

        base.UpdatePreview(pickBox);
      }

      protected override void ApplyPickbox(IPickBox pickBox)
      {
        Filter = tool.Handler.MappedMeshSelectionFilter;

        base.ApplyPickbox(pickBox);
      }
    }
    #endregion

    /// <summary>
    /// The three cursors are always assigned together, so checking bodyCursor alone is enough to
    /// load them once for every tool instance.
    /// </summary>
    private static void InitializeCursors()
    {
      if (null != bodyCursor) return;

      Assembly assembly = Assembly.GetExecutingAssembly();

      bodyCursor = new ColorCursor(assembly, @"OblaLio.Resources.AmiSelectBody.cur");
      sourceTargetCursor = new ColorCursor(assembly, @"OblaLio.Resources.AmiFaceTarget.cur");
      vertexCursor = new ColorCursor(assembly, @"OblaLio.Resources.AmiSelectPoint.cur");
    }

    static ColorCursor bodyCursor;
    static ColorCursor sourceTargetCursor;
    static ColorCursor vertexCursor;

    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }

      set
      {
        // Setting the current value again does nothing, so the defaults are not calculated again.
        if (value == IsEnabled) return;

        if (value == true)
        {
          // The defaults are skipped while the undo manager is rolling.
          if (UndoManagerBase.Instance.IsRolling == false)
          {
            AmiMeshSettingsHelper.CalculateDefaultsAndInitializeRootSettings(Window);
          }
        }
        base.IsEnabled = value;
      }
    }

    #region ICustomCursor Members

    /// <summary>
    /// Dynamic plane mode comes first. After it the handler's SelectMode picks the body, vertex or
    /// face cursor (Face and SweepFaces share one), and any other mode gets the default cursor.
    /// </summary>
    public Cursor Cursor
    {
      get
      {
        if (DynamicPlaneMode) return DynamicPlanePlugin.Cursor;

        if(Handler.SelectMode == MappedMeshControlSelectMode.Body)
          return bodyCursor.Cursor;

        if(Handler.SelectMode == MappedMeshControlSelectMode.Vertex)
        {
          return vertexCursor.Cursor;
        }

        if (Handler.SelectMode == MappedMeshControlSelectMode.Face || Handler.SelectMode == MappedMeshControlSelectMode.SweepFaces)
        {
          return sourceTargetCursor.Cursor;
        }

        return Cursors.Default;
      }
    }

    #endregion

    protected override string CompleteCommandNameInternal
    {
      get { return "ToolGuideFaceStyleControlComplete"; }
    }

    /// <summary>
    /// Forwards the pickbox targets unchanged to the handler's shared pickbox/keyboard selection
    /// path.
    /// </summary>
    public void OnPickBoxSelect(ICollection<IEvaluation> selection)
    {
      Handler.HandlePickboxOrKeyboardSelection(selection);
    }
    
    /// <summary>
    /// Wraps the one face in a new collection and returns the flag that checkForAutoMesh writes
    /// out, which is false unless that call sets it.
    /// </summary>
    public bool AutoMeshUnitTest(INominalFace nomFace)
    {
      bool automeshIsOn = false;
      ICollection<IEvaluation> selection = new Collection<IEvaluation>();
      selection.Add(nomFace);

      Handler.checkForAutoMesh(selection,out automeshIsOn);

      return automeshIsOn;
    }
    
    #region IMiniToolbar Members

    /// <summary>
    /// Every read builds a new toolbar bound to the current handler.
    /// </summary>
    public MiniToolbarBase MiniToolbarInstance
    {
      get { return new MappedMeshControlMiniToolbar(Handler); }
    }

    #endregion

    #region Commom mini toolbar controls

    /// <summary>
    /// The mini toolbar appears only when the selected object is an edge point or a block vertex.
    /// </summary>
    public bool DisplayedOnSelection(object selectedObject)
    {
      return selectedObject is IEdgePoint || selectedObject is IBlockVertex;
    }

    #endregion

    #region ICustomSortSelectionPostFilter Members

    /// <summary>
    /// The custom selection sort order comes entirely from the handler.
    /// </summary>
    public bool TryGetComparer(out IComparer<SelectionHit> comparer)
    {
      return Handler.TryGetComparer(out comparer);
    }

    #endregion

    #region IBaseMeshTool Members

    /// <summary>
    /// The selection argument is ignored; context.Selection is passed in its place.
    /// </summary>
    public void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
    {
      AmiToolRibbonHelper.SelectAll(window, context, context.Selection);
    }

    public void ResetCurrentSettings(IInteractionWindow window)
    {
    }

    /// <summary>
    /// Always false, so this tool never reports that its enhanced properties need an update.
    /// </summary>
    public bool GetEnhancedPropertiesNeedsUpdateStatus()
    {
      return false;
    }

    public void ResetEnhancedPropertiesNeedsUpdateStatus(bool value)
    {
    }

    #endregion
  }
}
