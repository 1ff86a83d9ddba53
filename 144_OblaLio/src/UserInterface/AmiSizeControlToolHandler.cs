namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Melmedex.HistoryTracking;
  using BriveVik.MeshModeler;
  using BlockModeler;
  using Collections;
  using Commands;
  using Geometry;
  using Modeler;
  using Properties;
  using SessionCore;
  using Sketch;
  using UICommands;
  using OblaLio.Collections;

  /// <summary>
  /// Handler for the control size tool.
  /// </summary>
  internal partial class AmiSizeControlToolHandler : BaseToolHandler, ISizeControlOptionsGroupAdapter, IHasIsActive,
    IMouseWheelHandler, IComparer<SelectionHit>
  {
    #region MemberData

    /// <summary>
    /// Set by InitializeToolOptions on enable and cleared on disable; UpdateOptionsPanel checks it
    /// for null before asking the panel to realign.
    /// </summary>
    private IDynamicToolOptionsPanel sizeOptionsPanel;
    /// <summary>
    /// Created in InitializeToolOptions. IsEnabled, IsValidEdgeInputs, dimScheme_ValueChanged,
    /// OnMouseWheel and the complete command use it without a null check, so they need that
    /// initialization to have happened first.
    /// </summary>
    private SizeControlOptionsGroup sizeToolOptionsGroup;
    /// <summary>
    /// Holds the bias type, bias method, bias factor and per-side inputs that Render passes to the
    /// edge preview and that CreateBiasDirectionHandles reads to decide which handles to place.
    /// </summary>
    private EdgeSizeControlToolOptions edgeBiasToolOptionsGroup;

    /// <summary>
    /// The owning tool; it answers HasExistingMeshSizingGroupForSelection, which switches the size
    /// options group to read-only in several places, and exposes SelectedHandle, which StartClick
    /// inspects for bias direction handles.
    /// </summary>
    private AmiSizeControlTool tool;

    /// <summary>
    /// Assigned only through the DirectionBiasLeft and DirectionBiasRight properties, whose setters
    /// take a replaced handle out of the window's root UI object before storing the new one.
    /// </summary>
    private AmiSizeBiasDirectionHandle directionBiasLeft;
    private AmiSizeBiasDirectionHandle directionBiasRight;

    /// <summary>
    /// Parameter types whose values differ across the current selection. UpdateOptionsPanel clears
    /// and refills it, MarkPropertyConflictAsResolved removes single entries after the user edits
    /// that parameter, and HasConflicts, IsValidEdgeInputs and the options groups read it to hide,
    /// clear or block values.
    /// </summary>
    private ICollection<AnalysisSizeControlParameterType> conflictsList;

    /// <summary>
    /// Only stores the tool and starts an empty conflict list; the options groups, the dimension
    /// scheme and the previews are built later, in InitializeToolOptions and the IsEnabled setter.
    /// </summary>
    public AmiSizeControlToolHandler(IInteractionWindow window, AmiSizeControlTool tool)
      : base(window)
    {
      this.tool = tool;
      conflictsList = new List<AnalysisSizeControlParameterType>();
    }

    /// <summary>
    /// The refined point of the window's current hit, recorded in Window_SelectionChanged when the
    /// hit is not empty, and passed to the dimension scheme as the place to show the dimension.
    /// </summary>
    private Point3D selectionPoint;

    // show the dimension based on the position of the selection point
    private AmiSizeControlDimensioningScheme dimScheme;

    /// <summary>
    /// Governs which targets IsValid accepts, which types ClearSelectionBasedOnSelectionMode
    /// strips, and which objects GetSavedOrCalculatedMeshControlDataForSelection reads. The tool
    /// guide commands set it, and the IsEnabled setter derives it from the selection.
    /// </summary>
    private SizeToolMode selectionMode;
    /// <summary>
    /// Chooses between sizing by element size and by number of divisions; UpdateDimensions,
    /// GetSizeOrNumDivisions, OnMouseWheel, dimScheme_ValueChanged and HasConflicts all branch on
    /// it.
    /// </summary>
    private AnalysisEdgeControlSizeMode elementSizeMode;
    /// <summary>
    /// Handle to the preview shapes that Render passes by ref to the scene drawing calls;
    /// ResetPreviewGraphics disposes it so the next Render starts afresh.
    /// </summary>
    private IDisposable previewGraphics;

    /// <summary>
    /// Selected objects that are drawn as a size preview. Each one is marked with
    /// SetSkipDrawSelection, and Render only draws when the list has at least one entry.
    /// </summary>
    private List<IEvaluation> preview = new List<IEvaluation>();
    /// <summary>
    /// Null or zero means no size is cached; UpdateDimensions then asks AmiMeshControlHelper for a
    /// calculated size. UpdateValuesFromGroup sets it to null unless the user edited the size
    /// field.
    /// </summary>
    private double? cachedSize;
    private bool divisionDefaultSetting;
    /// <summary>
    /// Zero means no division count is cached; UpdateDimensions and GetSizeOrNumDivisions then
    /// compute one from the selection and keep it.
    /// </summary>
    private int cachedDivision;
    private SizeFunctionType? sizeFunction;
    private ProximityDirectionType? proximityDirection;
    private ProximitySizeFunctionSourcesType? proximitySizeFunctionSources;
    /// <summary>
    /// Reset to defaults by InitBlockingSizeInput, then filled from the first selected block edge
    /// and block face in Window_SelectionChanged. The block branches of
    /// GetSavedOrCalculatedMeshControlDataForSelection use its size and division when an edge or
    /// face reports none of its own.
    /// </summary>
    private SizeControlInputs cachedBlockingSizeInput;

    // Copy to parallel
    private List<IEvaluation> parallelEdges = new List<IEvaluation>();

    // Source edge bunching
    private List<IEvaluation> allSourceEdges = new List<IEvaluation>();

    /// <summary>
    /// Display edges of the selected edge mesh controls, rebuilt by UpdateEdgeMeshControlPreview
    /// after each selection change and drawn as an extra edge preview in Render.
    /// </summary>
    private List<IEvaluation> edgeMeshControlPreview = new List<IEvaluation>();

    #endregion MemberData

    #region Define Size Tool Modes

    /// <summary>
    /// The mode gates which targets IsValid accepts and which object types
    /// ClearSelectionBasedOnSelectionMode removes from the selection; the tool guide commands
    /// switch between faces, edges and source edges.
    /// </summary>
    public enum SizeToolMode
    {
      /// <summary>
      /// Select faces to create an element size controls on faces of bodies.
      /// </summary>
      SelectFaces,
      /// <summary>
      /// Select edges to create an element size controls on edges of bodies.
      /// </summary>
      SelectEdges,
      /// <summary>
      /// Select bodies to create an element size controls on bodies.
      /// </summary>
      SelectBodies,
      /// <summary>
      /// Select source edges for block edge bunching.
      /// </summary>
      SelectSourceEdge,
      /// <summary>
      /// Select edges and faces together (the size control options group's advanced sizing).
      /// </summary>
      SelectEdgesAndFaces,
    }

    #endregion

    public IDynamicToolOptionsPanel SizeOptionsPanel 
    { 
      get 
      { 
          return this.sizeOptionsPanel; 
      } 
    }

    public SizeControlOptionsGroup SizeToolOptionsGroup 
    { 
      get 
      { 
          return this.sizeToolOptionsGroup; 
      } 
    }
    public EdgeSizeControlToolOptions EdgeBiasToolOptionsGroup
    {
      get
      {
        return this.edgeBiasToolOptionsGroup;
      }
    }

    /// <summary>
    /// Called when the user edits a parameter, so HasConflicts and IsValidEdgeInputs stop blocking
    /// on it. The removal lasts only until the next UpdateOptionsPanel, which clears the list and
    /// computes the conflicts again from the selection.
    /// </summary>
    public void MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType paramType)
    {
      if (conflictsList.Contains(paramType))
        conflictsList.Remove(paramType);
    }

    /// <summary>
    /// On enable, builds both option groups against the panel, brings them in line with the tool's
    /// state and stores the panel. On disable, disposes both groups, and the edge group's Dispose
    /// unbinds its commands. The disable branch assumes an earlier enable, because it calls Dispose
    /// on the stored groups directly.
    /// </summary>
    public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
      if (enable)
      {
        /* Instantiate panel containing size options */
        this.sizeToolOptionsGroup = new SizeControlOptionsGroup(optionsPanel, this.Window, this);
        this.edgeBiasToolOptionsGroup = new EdgeSizeControlToolOptions(optionsPanel, this);

        /* Update the panel based on initial state of the tool */
        this.sizeToolOptionsGroup.UpdateSizeOptionsGroupPanel(false);
        this.edgeBiasToolOptionsGroup.UpdateEdgeBiasOptionsGroupPanel();
        

        this.sizeOptionsPanel = optionsPanel;

        // An existing sizing group for the selection makes the size options read-only;
        // UpdateOptionsPanel and dimScheme_ValueChanged repeat this check after each refresh,
        // because the refresh can enable the fields again.
        if (this.tool.HasExistingMeshSizingGroupForSelection())
          this.sizeToolOptionsGroup.MakeSizeOptionsGroupReadOnly();
      }
      else
      {
        this.sizeToolOptionsGroup.Dispose();
        this.edgeBiasToolOptionsGroup.Dispose();
        this.sizeOptionsPanel = null;
      }
    }

    // util for validity test
    public bool IsValidEdgeInputs()
    {
      // Returns false at the first problem found: a size-mode conflict; in ElementSize mode a size
      // conflict or a size of zero or less; in Divisions mode a division conflict or a count of
      // zero or less; a bias-type conflict; or, for a biased edge using a bias factor, a factor
      // conflict or a factor below 1. For example, a Left bias with factor 0.5 fails, while factor
      // 1 passes.
      ICollection<AnalysisSizeControlParameterType> ampcList = this.GetPropertiesWithConflict();
      if (ampcList.Contains(AnalysisSizeControlParameterType.EdgeControlSizeMode))
      {
        return false;
      }
      if (this.ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize)
      {
        if (ampcList.Contains(AnalysisSizeControlParameterType.ElementSize)
          || this.sizeToolOptionsGroup.ElementSize.Value <= 0)
        {
          return false;
        }
      }
      if (this.ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions)
      {
        if (ampcList.Contains(AnalysisSizeControlParameterType.EdgeDivision)
          || this.sizeToolOptionsGroup.EdgeDivision.GetIntegerValue() <= 0)
        {
          return false;
        }
      }
      if (ampcList.Contains(AnalysisSizeControlParameterType.EdgeBiasType))
      {
        return false;
      }
      // The bias factor is only checked when a bias is set and the method is BiasFactor; the
      // HeightAndRatio inputs are not checked here.
      if ((this.edgeBiasToolOptionsGroup.BiasType != AnalysisMeshControlBiasType.None)
        && (this.edgeBiasToolOptionsGroup.BiasOptions == BiasOptions.BiasFactor))
      {
        if (ampcList.Contains(AnalysisSizeControlParameterType.EdgeBiasFactor)
          || this.edgeBiasToolOptionsGroup.BiasFactor.Value < 1)
        {
          return false;
        }
      }

        return true;
    }

    /// <summary>
    /// Returns the handler's own list rather than a copy, so anything a caller adds or removes
    /// changes the conflicts that HasConflicts and the panels see.
    /// </summary>
    public ICollection<AnalysisSizeControlParameterType> GetPropertiesWithConflict()
    {
      return conflictsList;
    }

    private AmiSizeBiasDirectionHandle DirectionBiasLeft 
    { 
      get 
      {
          return this.directionBiasLeft; 
      } 
      // Setting a different handle removes the old one from the root UI object first; setting the
      // same handle does nothing, and setting null takes the current handle off the scene.
      set
      {
        if ((value != this.directionBiasLeft) && this.directionBiasLeft != null)
        {
          this.Window.RootUIObject.Remove(this.directionBiasLeft);
          this.directionBiasLeft = null;
        }
        this.directionBiasLeft = value;
      }
    }

    private AmiSizeBiasDirectionHandle DirectionBiasRight 
    { 
      get 
      {
          return this.directionBiasRight; 
      } 
      // Same replacement rule as DirectionBiasLeft, for the right-hand handle.
      set
      {
        if ((value != this.directionBiasRight) && this.directionBiasRight != null)
        {
          this.Window.RootUIObject.Remove(this.directionBiasRight);
          this.directionBiasRight = null;
        }
        this.directionBiasRight = value;
      }
    }

    public AmiSizeControlDimensioningScheme DimScheme 
    { 
      get 
      { 
          return this.dimScheme; 
      } 
    }

    public SizeToolMode SizeToolSelectionMode 
    {
        get 
        {
            return this.selectionMode; 
        }
    }

    public AnalysisEdgeControlSizeMode ElementSizeMode
    {
      get { return this.elementSizeMode; }
      set { this.elementSizeMode = value; }
    }

    public AnalysisSizeControlBehavior Behavior { get; set; }

    # region IHasSelection

    /// <summary>
    /// Read again from the current context on each access; a non-empty selection is passed through
    /// AmiToolHelper.GetValidMeshSelection, and an empty one is returned as it is. Loops that call
    /// this property repeatedly therefore filter the selection again each time.
    /// </summary>
    public ICollection<IEvaluation> SelectedObjects
    {
      get 
      {
        return ((IHasSelection)this.CurrentContext).Selection.Any()
          ? AmiToolHelper.GetValidMeshSelection(((IHasSelection)this.CurrentContext).Selection)
          : ((IHasSelection)this.CurrentContext).Selection;
      }
    }

    /// <summary>
    /// Same filtering as SelectedObjects, applied to the secondary selection; source edge rendering
    /// and the complete command read it.
    /// </summary>
    public ICollection<IEvaluation> SelectedSecondaryObjects
    {
      get
      { 
        return ((IHasSelection)this.CurrentContext).SecondarySelection.Any()
          ? AmiToolHelper.GetValidMeshSelection(((IHasSelection)this.CurrentContext).SecondarySelection)
          : ((IHasSelection)this.CurrentContext).SecondarySelection;
      }
    }

    #endregion IHasSelection

    #region Public properties

    public List<IEvaluation> Preview
    {
      get { return this.preview; }
    }

    public double? CachedElementSize
    {
      get { return this.cachedSize; }
      set { this.cachedSize = value; }
    }

    /// <summary>
    /// Used by GetSavedOrCalculatedMeshControlDataForSelection when no selected edge carries a size
    /// mode: true picks Divisions and false picks ElementSize.
    /// </summary>
    public bool DivisionDefaultSetting
    {
      get { return this.divisionDefaultSetting; }
      set { this.divisionDefaultSetting = value; }
    }

    public int CachedDivision
    {
      get { return this.cachedDivision; }
      set { this.cachedDivision = value; }
    }

    public SizeFunctionType? SizeFunction
    {
      get => this.sizeFunction;
      set => this.sizeFunction = value;
    }

    public ProximityDirectionType? ProximityDirection
    {
      get => this.proximityDirection;
      set => this.proximityDirection = value;
    }

    public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources
    {
      get => this.proximitySizeFunctionSources;
      set => this.proximitySizeFunctionSources = value;
    }

    public bool MeshControlOptionsPanelNeedsUpdate { get; set; }

    #endregion Public properties


    #region Public methods

    public bool HasExistingMeshSizingGroupForSelection()
    {
      return this.tool.HasExistingMeshSizingGroupForSelection();
    }

    /// <summary>
    /// Set the dimension type based on current object selection.
    /// </summary>
    public void SetSelectionModeBasedOnCurrentSelection()
    {
      // Any face-like object, whether a face mesh control, nominal face or block face, switches to
      // face mode; everything else, including an empty selection, gives edge mode. This method
      // never picks bodies or source edges.
      if (this.SelectedObjects.Any(item => item is IAnalysisMeshFaceControl || item is INominalFace || item is IBlockFace))
      {
        selectionMode = SizeToolMode.SelectFaces;
      }
      else { selectionMode = SizeToolMode.SelectEdges; }
    }

    /// <summary>
    /// Updates the state of options panel controls based
    /// on current tool mode and selection.
    /// </summary>
    public void UpdateOptionsPanel()
    {
      // Returns early without a window or root context, because the selection reads below go
      // through the root context.
      if (this.Window == null || this.Window.RootContext == null)
        return;

      // In source edge mode the panel and the conflict list are left as they were for the seed
      // edges.
      if (this.selectionMode == SizeToolMode.SelectSourceEdge) { return; }

      // Cleared before recomputing, so conflicts from an earlier selection do not survive into
      // this one.
      this.conflictsList.Clear();
      
      // Faces and bodies are only sized by element size, so the mode is forced before the saved
      // data is read.
      if (this.SizeToolSelectionMode == SizeToolMode.SelectFaces || SizeToolSelectionMode == SizeToolMode.SelectBodies)
      {
        ElementSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
      }

      // The recompute below only runs when at least one object of a sizable type remains after
      // filtering.
      var selections = AmiToolHelper.GetValidMeshSelection(SelectedObjects);

      if (selections.Any(item => item is INominalBody
                              || item is INominalFace
                              || item is INominalEdge
                              || item is IBlockEdge
                              || item is IBlockFace
                              || item is IAnalysisMeshFaceControl
                              || item is IAnalysisMeshEdgeControl
                              || item is IBeam
                              || item is IAnalysisMeshBeamSizeControl))
      {
        // Besides returning conflicts, this call writes common values into ElementSizeMode,
        // Behavior, the caches and both option groups.
        CollectionHelper.AddUnique(conflictsList, GetSavedOrCalculatedMeshControlDataForSelection());
      }

      //handle resuming
      IAnalysisMeshFaceControl meshFaceSizeControlObject
        = selections.FirstOrDefault(t => t is IAnalysisMeshFaceControl)
          as IAnalysisMeshFaceControl;
      // When a face mesh control is among the selection, its stored settings are loaded into the
      // size options group, so the first such control found drives the panel.
      if (meshFaceSizeControlObject != null)
      {
        this.SizeToolOptionsGroup.ResumeExistingSizeControl(meshFaceSizeControlObject);
      }

      if (this.SizeToolOptionsGroup != null)
      {
        this.SizeToolOptionsGroup.Visible = true;
        this.SizeToolOptionsGroup.UpdateSizeOptionsGroupPanel(false);

        // This check comes after the panel refresh, because the refresh can make the fields
        // editable again.
        if (this.tool.HasExistingMeshSizingGroupForSelection())
          this.SizeToolOptionsGroup.MakeSizeOptionsGroupReadOnly();
      }

      if (this.EdgeBiasToolOptionsGroup != null)
      {
        this.EdgeBiasToolOptionsGroup.UpdateEdgeBiasOptionsGroupPanel();
      }

      if (this.SizeOptionsPanel != null)
      {
        this.SizeOptionsPanel.UpdateAlignment();
      }
    }

    /// <summary>
    /// Show dimensions in dimensioning scheme.
    /// </summary>
    /// <param name="setFocus">If true, set focus to dimension value editing textbox.</param>
    public void UpdateDimensions(bool setFocus)
    {
      // The dimension scheme only exists between enabling and disabling the tool.
      if (this.dimScheme == null)
        return;

      // Source edge picking shows no dimension.
      if (this.selectionMode == SizeToolMode.SelectSourceEdge) { return; }

      // Empty selection or conflicting size modes
      if (!this.SelectedObjects.Any() || this.conflictsList.Contains(AnalysisSizeControlParameterType.EdgeControlSizeMode))
      {
        dimScheme.Reset();
        return;
      }

      // Last element of a target list will be chosen as an anchor
      var evaluation = this.SelectedObjects.LastOrDefault();
      double? elementSize = null;
      // In ElementSize mode the cached size is used, or computed when it is null or zero; in
      // Divisions mode the cached count is used and computed when it is zero. For example, with no
      // cached count and a computed 8, the scheme shows 8 with the divisions flag set.
      if (ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize)
      {
        if (!this.CachedElementSize.HasValue || this.CachedElementSize.Value == 0)
        {
          this.CachedElementSize = AmiMeshControlHelper.GetCalculatedElementSize(this.SelectedObjects);
        }
        elementSize = this.CachedElementSize;
      }
      else
      {
        if (this.CachedDivision == 0)
        {
          this.CachedDivision = AmiMeshControlHelper.GetCalculatedEdgeDivision(this.SelectedObjects);
        }
        elementSize = CachedDivision;
      }

      // The same double carries either a length or a division count, and the boolean tells the
      // scheme which; the last argument puts the scheme into its read-only state when a sizing
      // group already exists.
      this.dimScheme.Update(evaluation, elementSize, ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions,
        this.selectionPoint, setFocus, this.tool.HasExistingMeshSizingGroupForSelection());
    }

    /// <summary>
    /// Updates values in tool from group.
    /// </summary>
    public void UpdateValuesFromGroup()
    {
      // The cached size follows the panel only when the user changed the field; otherwise it
      // becomes null, so UpdateDimensions falls back to the calculated size.
      if (this.ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize)
      {
        cachedSize = this.sizeToolOptionsGroup.ElementSize.IsUserModified 
          ? (double?)this.sizeToolOptionsGroup.ElementSize.Value : null;
      }
      else
      {
        cachedDivision = this.sizeToolOptionsGroup.EdgeDivision.GetIntegerValue();
      }

      // Reads the unfiltered root selection; focus moves to the dimension editor only when a
      // nominal edge or an edge mesh control is selected.
      bool firstPairSelected = ((IHasSelection)this.Window.RootContext).Selection.Any(t => t is INominalEdge || t is IAnalysisMeshEdgeControl) 
        ? true : false;

      this.UpdateDimensions(firstPairSelected);

    }

    private void ClearSelectionBasedOnSelectionMode()
    {
      // Works on a copy, so the root selection is only written back once, after all removals.
      var selection = new List<IEvaluation>(((IHasSelection)this.Window.RootContext).Selection);
      if (!selection.Any())
      {
        this.UpdateOptionsPanel();
        if (this.DimScheme != null)
          this.DimScheme.Reset();
        this.Window.UpdateScenes(UpdateSceneType.Visibility, false, true);
        return;
      }

      // Bodies mode drops faces, edges and their controls; faces mode drops bodies and edge types;
      // edge and source modes drop bodies, face types, beams and sketch curves. For example, a
      // face and an edge picked in face mode leave only the face.
      switch (this.selectionMode)
      {
        case SizeToolMode.SelectBodies:
          selection.RemoveItems(eval => eval is IAnalysisMeshFaceControl);
          selection.RemoveItems(eval => eval is INominalFace);
          selection.RemoveItems(eval => eval is IAnalysisMeshEdgeControl);
          selection.RemoveItems(eval => eval is INominalEdge);
          selection.RemoveItems(eval => eval is IBlockEdge);
          selection.RemoveItems(eval => eval is IBlockFace);
          break;
        case SizeToolMode.SelectFaces:
          selection.RemoveItems(eval => eval is INominalBody);
          selection.RemoveItems(eval => eval is IAnalysisMeshEdgeControl);
          selection.RemoveItems(eval => eval is INominalEdge);
          selection.RemoveItems(eval => eval is IBlockEdge);
          break;
        case SizeToolMode.SelectEdges: // or source
        case SizeToolMode.SelectSourceEdge:
          selection.RemoveItems(eval => eval is INominalBody);
          selection.RemoveItems(eval => eval is IAnalysisMeshFaceControl);
          selection.RemoveItems(eval => eval is INominalFace);
          selection.RemoveItems(eval => eval is IBlockFace);
          selection.RemoveItems(eval => eval is IBeam);
          selection.RemoveItems(eval => eval is ISketchCurve);
          break;
      }

      // The selection is reassigned only when the removals changed it, so a selection that already
      // fits the mode stays untouched.
      if (!CollectionHelper.Equals(
        ((IHasSelection)this.Window.RootContext).Selection, selection))
      {
        ((IHasSelection)this.Window.RootContext).Selection = selection;
      }

      // With nothing left, or while picking source edges, the mini toolbar is closed and the
      // dimension is cleared instead of being shown.
      if (!selection.Any() || this.selectionMode == SizeToolMode.SelectSourceEdge)
      {
        InteractionWindow.ActiveWindow.CloseMiniToolbar(null);
        this.DimScheme.Reset();
      }
      else
      {
        this.UpdateDimensions(true);
      }
      
      this.UpdateOptionsPanel();
      this.Window.UpdateScenes(UpdateSceneType.Visibility, false, true);
    }

    #endregion Public methods

    #region Private methods.

    // base override
    public override bool IsEnabled
    {
      get
      {
        return base.IsEnabled;
      }
      set
      {
        // Returning on an unchanged value keeps the event handlers below from being subscribed
        // twice.
        if (value == this.IsEnabled)
          return;

        base.IsEnabled = value;
        // Both the handler's and the size group's tool guide commands are bound or unbound with
        // the same flag, so enabling and disabling stay paired.
        this.SetCommandHandlers(value);
        this.sizeToolOptionsGroup.SetCommandHandlers(value);

        if (value)
        {
          // Selection, preselection and hit list changes, plus session command completion, reach
          // this handler only while it is enabled.
          this.Window.SelectionChanged += this.Window_SelectionChanged;
          this.Window.PreselectionChanged += this.Window_PreselectionChanged;
          this.Window.PreselectionHitListChanged += this.Window_PreselectionHitListChanged;

          Session.Current.CommandCompleted += Current_CommandCompleted;
        }
        else
        {
          this.Window.SelectionChanged -= this.Window_SelectionChanged;
          this.Window.PreselectionChanged -= this.Window_PreselectionChanged;
          this.Window.PreselectionHitListChanged -= this.Window_PreselectionHitListChanged;

          Session.Current.CommandCompleted -= Current_CommandCompleted;
        }


        // Mesh connection selection handling
        if (value)
        {
          // The preview starts from the current selection's edge, face, block face, beam, sketch
          // curve and control objects, so a tool opened on an existing selection shows its preview
          // at once.
          this.preview.Clear();
          foreach (IEvaluation eval in this.SelectedObjects)
          {
            if (eval is INominalEdge || eval is INominalFace || eval is IAnalysisMeshEdgeControl
                || eval is IAnalysisMeshFaceControl || eval is IBlockFace || eval is IBeam || eval is ISketchCurve
                || eval is IAnalysisMeshBeamSizeControl)
            {
              this.preview.Add(eval);
            }
          }
          foreach (IEvaluation evaluation in this.preview)
          {
            // The disable branch undoes this marking for the same list, so the preview list has to
            // stay unchanged between enabling and disabling.
            this.Window.SetSkipDrawSelection(evaluation, true);
          }
          // Set selection mode based on the selected targets
          selectionMode = (this.SelectedObjects.Any(item => item is IAnalysisMeshFaceControl
                                                     || item is INominalFace
                                                     || item is IBlockFace))
            ? SizeToolMode.SelectFaces : SizeToolMode.SelectEdges;

          // The scheme must exist before ClearSelectionBasedOnSelectionMode runs, because that
          // call resets it or shows a dimension through it.
          this.dimScheme = new AmiSizeControlDimensioningScheme(this.Window.RootUIObject);
          this.dimScheme.ValueChanged += this.dimScheme_ValueChanged;

          this.ClearSelectionBasedOnSelectionMode();

          // Marking the size control as changed on a fresh selection without an existing sizing
          // group is what lets the complete command become enabled.
          if (this.SelectedObjects.Any() && !this.tool.HasExistingMeshSizingGroupForSelection())
          {
            this.sizeToolOptionsGroup.SizeControlChanged = true;
          }
        }
        else
        {
          // Show Preselection Highlights
          this.Window.DrawPreselection = true;

          // The teardown disposes preview shapes, removes bias handles, restores normal selection
          // drawing for the preview objects, and disposes the dimension scheme after detaching
          // from its event.
          this.ResetPreviewGraphics();
          this.RemoveBiasDirectionHandles();
          foreach (IEvaluation evaluation in this.preview)
          {
            this.Window.SetSkipDrawSelection(evaluation, false);
          }
          this.dimScheme.ValueChanged -= this.dimScheme_ValueChanged;
          this.dimScheme.Dispose();
        }
      }
    }

    /// <summary>
    /// Typically underlying types of reported selections don't match the tool types so
    /// this function converts them to a proper type for the tool usage: selected bodies
    /// are replaced by their faces.
    /// </summary>
    /// <param name="selection">The reported selection.</param>
    public void HandlePickboxOrKeyboardSelection(ICollection<IEvaluation> selection)
    {
      // An empty selection leaves the context selection as it is. Otherwise each body is replaced
      // by its faces, appended with AddUnique, and other objects are appended as they are; for
      // example, a six-faced body plus one edge becomes those six faces and the edge.
      if (!selection.Any())
      {
        return;
      }
      List<IEvaluation> newSelection = new List<IEvaluation>();
      foreach (IEvaluation selEval in selection)
      {
        if (selEval is INominalBody)
        {
          INominalBody nombody = selEval as INominalBody;
          newSelection.AddUnique(nombody.Faces);
        }
        else
        {
          newSelection.Add(selEval); 
        }
      }
      ((IHasSelection)this.CurrentContext).Selection = newSelection;
    }

    /// <summary>
    /// Destroys preview shapes (if any) and preserves the object.
    /// </summary>
    private void ResetPreviewGraphics()
    {
      // Nulling the field after disposal makes a second call do nothing and lets Render create new
      // shapes.
      if (this.previewGraphics != null)
      {
        this.previewGraphics.Dispose();
        this.previewGraphics = null;
      }
    }
    #endregion Private methods.

    #region event handlers

    /// <summary>
    /// Only edges and faces are valid and the last recieved nominal type
    /// component or body will be SELECTED as a pre-selection.
    /// </summary>
    public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
    {
      // Null, suppressed targets, targets inside a suppressed body, and objects that
      // BlockingHelper rejects are refused before any mode check.
      if (target == null)
        return false;

      if (target.IsSuppressed())
        return false;

      if (target.GetParentOrSelf<INominalBody>().IsSuppressed())
          return false;

      if (BlockingHelper.IsValidSelection(target) == false)
          return false;

      // The type checks below use the master evaluation, while the source-edge check compares the
      // target as it came in against allSourceEdges.
      IEvaluation targetEval = target.GetMaster();

      // Bodies only
      if (this.selectionMode == SizeToolMode.SelectBodies && targetEval is INominalBody)
        return true;

      // Only faces
      if (this.selectionMode == SizeToolMode.SelectFaces 
        && (targetEval is INominalFace || targetEval is IBlockFace || targetEval is IAnalysisMeshFaceControl))
      {
        return true;
      }

      // Only edges
      if (this.selectionMode == SizeToolMode.SelectEdges 
        && (targetEval is INominalEdge || targetEval is IBlockEdge || targetEval is IAnalysisMeshEdgeControl))
      {
        return true;
      }

      // Only section and sketch curves for the Edit Size Control ribbon
      if (this.selectionMode == SizeToolMode.SelectEdges 
        && (targetEval is IBeam || targetEval is ISketchCurve || targetEval is IAnalysisMeshBeamSizeControl))
      {
        return true;
      }

      // While picking source edges, any block edge is allowed until CollectAllSourceEdges has
      // filled the candidate list; after that, only edges in that list are accepted.
      if (selectionMode == SizeToolMode.SelectSourceEdge && targetEval is IBlockEdge)
      {
        if (allSourceEdges.Count == 0 || allSourceEdges.Contains(target))
        {
          return true;
        }
      }

      // In face mode a body also counts as valid, so it can be picked and later turned into its
      // faces.
      if (selectionMode == SizeToolMode.SelectFaces && targetEval is INominalBody)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Preselection highlighting is switched off while the preselected object is already selected,
    /// and back on otherwise.
    /// </summary>
    private void Window_PreselectionChanged(object sender, EventArgs e)
    {
      if (this.Window.IsSelected(((IHasSelection)this.CurrentContext).Preselection))
      {
        this.Window.DrawPreselection = false;
      }
      else
      {
        this.Window.DrawPreselection = true;
      }
    }

    /// <summary>
    /// In source edge mode only the preview shapes are dropped; the preview list, the panel and the
    /// handles keep the state of the seed selection.
    /// </summary>
    private void Window_SelectionChanged(object sender, SelectionEventArgs e)
    {

      if (selectionMode == SizeToolMode.SelectSourceEdge)
      {
        this.ResetPreviewGraphics();
        return;
      }

      // Preview shapes and the preview list are rebuilt from scratch on each selection change.
      this.ResetPreviewGraphics();
      preview.Clear();
      if (((IHasSelection)this.Window.RootContext).Selection.Any())
      {
        foreach (IEvaluation evaluation in ((IHasSelection)this.Window.RootContext).Selection)
        {
          if (evaluation is INominalEdge || evaluation is INominalFace || evaluation is IAnalysisMeshEdgeControl || evaluation is IAnalysisMeshFaceControl 
            || evaluation is IBlockEdge || evaluation is IBeam || evaluation is ISketchCurve) 
          { 
            preview.Add(evaluation); 
          }
        }

        foreach (IEvaluation evaluation in this.preview)
        {
          this.Window.SetSkipDrawSelection(evaluation, true);
        }

        // Both extra previews are derived from the preview list, so they have to run after it is
        // filled.
        this.UpdateParallelEdgePreview();
        this.UpdateEdgeMeshControlPreview();

        // The cached block inputs are reset to defaults, then filled from the first block edge;
        // for a block face, the cached element size is copied in before GetFaceMeshParams receives
        // the inputs by ref.
        if (this.SelectedObjects.OfType<IBlockEdge>().Any() || this.SelectedObjects.OfType<IBlockFace>().Any())
        {
            this.InitBlockingSizeInput();
            if (this.SelectedObjects.OfType<IBlockEdge>().Any())
            {
                BlockingHelper.GetEdgeMeshParams(this.SelectedObjects.OfType<IBlockEdge>().FirstOrDefault(), ref this.cachedBlockingSizeInput);
            }

            if (this.SelectedObjects.OfType<IBlockFace>().Any())
            {
                if (this.CachedElementSize.HasValue)
                {
                    this.cachedBlockingSizeInput.ElementSize = this.CachedElementSize;
                }
                BlockingHelper.GetFaceMeshParams(this.SelectedObjects.OfType<IBlockFace>().FirstOrDefault(), ref this.cachedBlockingSizeInput);
            }
        }

        // The dimension is placed at the point where the user clicked, when the window has a hit.
        if (!this.Window.CurrentHit.IsEmpty)
          { this.selectionPoint = this.Window.CurrentHit.RefinedPoint; }
        // UpdateOptionsPanel sets ElementSizeMode and the caches that UpdateDimensions then reads,
        // so the order of these two calls matters.
        this.UpdateOptionsPanel();
        this.UpdateDimensions(true);

        // Handles are built for one object, chosen in this order: the first nominal edge, the
        // first block edge, the first beam, the first beam of a beam size control, and finally the
        // first edge of an edge mesh control.
        if (this.SelectedObjects.OfType<INominalEdge>().Any())
        {
          INominalEdge target = this.SelectedObjects.OfType<INominalEdge>().FirstOrDefault();
          CreateBiasDirectionHandles(target);
        }
        else if (this.SelectedObjects.OfType<IBlockEdge>().Any())
        {
          IBlockEdge target = this.SelectedObjects.OfType<IBlockEdge>().FirstOrDefault();
          CreateBiasDirectionHandles(target);
        }
        else if (this.SelectedObjects.OfType<IBeam>().Any() || this.SelectedObjects.OfType<ISketchCurve>().Any())
        {
          // When only sketch curves are selected, target is null; CreateBiasDirectionHandles then
          // just removes any existing handles, and it places none for beams either.
          IBeam target = this.SelectedObjects.OfType<IBeam>().FirstOrDefault();
          CreateBiasDirectionHandles(target);
        }
        // Select the first edge which will show the dirHandles
        else if (this.SelectedObjects.OfType<IAnalysisMeshBeamSizeControl>().Any())
        {
          var beamList = this.SelectedObjects.OfType<IAnalysisMeshBeamSizeControl>().ToList().
                       SelectMany(m => m.Beams).ToList();
          if (!beamList.IsEmpty())
          {
            var target = beamList.FirstOrDefault();
            CreateBiasDirectionHandles(target);
          }
        }
        else
        {
          var edgelist = this.SelectedObjects.OfType<IAnalysisMeshEdgeControl>()
                                               .ToList().SelectMany(m => m.Edges).ToList();
          if (!edgelist.IsEmpty())
          {
            var target = edgelist.FirstOrDefault();
            CreateBiasDirectionHandles(target);
          }
        }

        // Runs after UpdateOptionsPanel, so the behavior chosen here from the selection types
        // replaces the common behavior that the saved-data pass copied in.
        SetControlBehavior();
      }
      else
      {
        // Clearing SizeControlChanged on an empty selection keeps the complete command disabled
        // until something is picked again.
        this.DimScheme.Reset();
        this.RemoveBiasDirectionHandles();
        this.sizeToolOptionsGroup.SizeControlChanged = false;
        this.UpdateOptionsPanel();
        this.Window.UpdateScenes(UpdateSceneType.Visibility, false, true);
      }
    }

    /// <summary>
    /// There are modes of picking up certain selection types, which
    /// requires knowledge about the target.
    /// </summary>
    private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
    {
      // The lists are filled per mode from the hit list; the only action taken afterwards is the
      // body upselection at the end.
      var screenBodyFaces = new SelectionHitList();
      var screenBodies    = new SelectionHitList();
      var screenEdges     = new SelectionHitList();
      var screenEdgesX    = new SelectionHitList();

      switch (this.selectionMode)
      {
        case SizeToolMode.SelectEdges:
          screenEdgesX.AddRange(e.Hitlist.Where(h => h.TargetEvaluation.IsType<IAnalysisMeshEdgeControl>()));
          if (screenEdgesX.Any())
            screenEdges.AddRange(e.Hitlist.Where(h => h.TargetEvaluation.IsType<INominalEdge>()));

          break;

        case SizeToolMode.SelectFaces:
          screenBodyFaces.AddRange(e.Hitlist.Where(h => h.TargetEvaluation.IsType<IAnalysisMeshFaceControl>()));
          if (screenBodyFaces.Any())
            screenBodies.AddRange(e.Hitlist.Where(h => h.TargetEvaluation.IsType<INominalFace>()));

          break;

        case SizeToolMode.SelectBodies:
          break;

      }


      // screenBodyFaces is only filled in face mode, so in bodies mode this condition always holds
      // and each hit list change is upselected from faces to bodies.
      if (!screenBodyFaces.Any() && this.selectionMode == SizeToolMode.SelectBodies)
      {
          ToolHelper.UpselectFacesToBodies(e);
      }

    }
    #endregion event handlers

    /// <summary>
    /// A negative result orders a before b. A block edge goes ahead of a nominal edge, a loop edge
    /// proxy or an edge mesh control, and a block face goes ahead of a nominal face or a face mesh
    /// control. Then, with Control held, a nominal edge or face goes ahead of its mesh control.
    /// Without Control, the mesh control goes ahead. Other pairs compare equal. For example, a
    /// block edge against a nominal edge gives -1.
    /// </summary>
    int IComparer<SelectionHit>.Compare(SelectionHit a, SelectionHit b)
    {
      var blockEdge1 = a.Target as IBlockEdge;
      var  nomEdge  = b.Target as INominalEdge;
      var loopEdge  = b.Target as ILoopEdgesProxy;
      if (blockEdge1 != null && nomEdge != null) // choose the block edge
        return -1;
      if (blockEdge1 != null && loopEdge != null) // choose the block edge
        return -1;

      var IblockEdge2 = b.Target as IBlockEdge;
      var IdEdge1 = a.Target as INominalEdge;
      var IloopEdge1 = a.Target as ILoopEdgesProxy;
      if (IblockEdge2 != null && IdEdge1 != null) // choose the block edge
        return 1;
      if (IblockEdge2 != null && IloopEdge1 != null) // choose the block edge
        return 1;
      var IblockEdge3 = a.Target as IBlockEdge;
      var cmesh = b.Target as IAnalysisMeshEdgeControl;
      if (IblockEdge3 != null && cmesh != null) // choose the block edge
        return -1;
      var IblockEdge4 = b.Target as IBlockEdge;
      var amesh = a.Target as IAnalysisMeshEdgeControl;
      if (IblockEdge4 != null && amesh != null) // choose the block edge
        return 1;

      var blockFace1 = b.Target as IBlockFace;

      var  dFace  = a.Target as INominalFace;
      var  dmesh  = a.Target as IAnalysisMeshFaceControl;
      if (dFace != null && blockFace1 != null) // choose the block face
        return 1;
      if (dmesh != null && blockFace1 != null) // choose the block face
        return 1;
      var blockFace2 = a.Target as IBlockFace;
      var nFace = b.Target as INominalFace;
      var mFace = b.Target as IAnalysisMeshFaceControl;
      if (nFace != null && blockFace2 != null) // choose the block face
        return -1;
      if (mFace != null && blockFace2 != null) // choose the block face
        return -1;

      // Each pair is tested in both argument orders, so swapping a and b flips the sign of the
      // result.
      if (ModifierKeyHelper.IsPressed(Keys.Control)) // dnode from the geom (hover highlight), prefer the mesh
      {
        var meshEdge = b.Target as IAnalysisMeshEdgeControl;
        var  nomEdge1  = a.Target as INominalEdge;
        if (meshEdge != null && nomEdge1 != null) // choose the mesh attr
          return -1;

        var a_meshEdge = a.Target as IAnalysisMeshEdgeControl;
        var  b_edge  = b.Target as INominalEdge;
        if (a_meshEdge != null && b_edge != null) // choose the mesh attr
          return 1;

        var meshFace = b.Target as IAnalysisMeshFaceControl;
        var aFace = a.Target as INominalFace;
        if (aFace != null && meshFace != null) // choose the mesh attr
          return -1;

        var bFace = b.Target as INominalFace;
        var aMeshFace = a.Target as IAnalysisMeshFaceControl;
        if (bFace != null && aMeshFace != null) // choose the mesh attr
          return 1;
      }

      else
      {

        // Without Control the signs are the reverse of the Control branch, putting edge and face
        // mesh controls ahead of the nominal geometry.
        var aMeshEdge = a.Target as IAnalysisMeshEdgeControl;
        var bEdge = b.Target as INominalEdge;
        if (aMeshEdge != null && bEdge != null) // choose the mesh attr
          return -1;

        var nomEdge1 = a.Target as INominalEdge;
        var meshEdge = b.Target as IAnalysisMeshEdgeControl;
        if (nomEdge1 != null && meshEdge != null) // choose the mesh attr
          return 1;

        var aMeshFace = a.Target as IAnalysisMeshFaceControl;
        if (b.Target is INominalFace && aMeshFace != null) // choose the mesh attr
          return -1;

        var aFace = a.Target as INominalFace;
        var bMeshFace = b.Target as IAnalysisMeshFaceControl;
        if (aFace != null && bMeshFace != null) // choose the mesh attr
          return 1;
      }
      // Equal results leave the relative order to whatever sorting uses this comparer.
      return 0;
    }

    /// <summary>
    /// Hands out this handler's Compare as the SelectionHit ordering.
    /// </summary>
    public bool TryGetComparer(out IComparer<SelectionHit> comparer)
    {
      comparer = this;

      // UIs indicator. Set always, because if there are no hits this type must be removed.
      return true;
    }

    /// <summary>
    /// Edits made in the dimension editor go back into the caches and the size group, and are
    /// ignored when nothing is selected.
    /// </summary>
    private void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
    {
      if (!this.SelectedObjects.Any())
        return;
      double newSize = e.NewValue;
      // The edited value is truncated for divisions, so 7.9 becomes 7. When the group's update
      // reports false, the control is marked as changed; when it reports true, the division
      // conflict is treated as resolved. The element size branch below uses the same pattern.
      if (ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions)
      {
        CachedDivision = (int)newSize;
        if (!this.sizeToolOptionsGroup.UpdateEdgeDivision((int)newSize))
        {
          this.sizeToolOptionsGroup.SizeControlChanged = true;
        }

        else
          MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.EdgeDivision);
      }
      if (ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize)
      {
        CachedElementSize = newSize;
        if (!this.sizeToolOptionsGroup.UpdateElementSize(newSize))
        {
          this.sizeToolOptionsGroup.SizeControlChanged = true;
        }
        else
          MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.ElementSize);
      }
      // The panel refresh comes before the read-only check, and the dimension is redrawn without
      // taking focus away from the editor.
      this.sizeToolOptionsGroup.UpdateSizeOptionsGroupPanel(false);
      this.UpdateDimensions(false);

      if (this.tool.HasExistingMeshSizingGroupForSelection())
        this.sizeToolOptionsGroup.MakeSizeOptionsGroupReadOnly();
    }

    /// <summary>
    /// Clicking a bias direction handle flips the bias, rebuilds the handles on the same edge, and
    /// marks the control changed when that edge alone is a valid edge selection; it never falls
    /// through to normal selection.
    /// </summary>
    public override void StartClick(ILine cursorRay)
    {
      if (this.tool.SelectedHandle is AmiSizeBiasDirectionHandle)
      {
        AmiSizeBiasDirectionHandle dirBias = this.tool.SelectedHandle as AmiSizeBiasDirectionHandle;

        // A handle without an edge falls through to the ordinary click handling below.
        if (dirBias.Edge != null)
        {
          this.EdgeBiasToolOptionsGroup.FlipBiasDirection();
          this.EdgeBiasToolOptionsGroup.UpdateEdgeBiasOptionsGroupPanel();
          this.CreateBiasDirectionHandles(dirBias.Edge);
          IEvaluation[] validEdges = { dirBias.Edge };
          var validEdgesList = validEdges.ToList();
          if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
          {
            this.EdgeBiasToolOptionsGroup.ApplyEdgeSizeControl();
            return;
          }
          return;
        }
      }

      // Without a preselected object, a click on empty space clears the selection and all sizing
      // state, including the size function and proximity settings; a click over an object that has
      // no preselection does nothing.
      if (((IHasSelection)this.CurrentContext).Preselection == null)
      {
        if (!this.IsOverObject())
        {
          ((IHasSelection)this.CurrentContext).ClearSelection();
          this.SizeFunction = null;
          this.ProximityDirection = null;
          this.ProximitySizeFunctionSources = null;
          this.RemoveBiasDirectionHandles();
          this.SizeToolOptionsGroup.ClearSizingValues();
          this.SizeToolOptionsGroup.UpdateSizeOptionsGroupPanel(true);
        }
        return;
      }
      else if (selectionMode == SizeToolMode.SelectSourceEdge)
      {
        this.Window.CloseMiniToolbar(null);
        List<IBlockEdge> seedBlockEdge = this.SelectedObjects.OfType<IBlockEdge>().ToList();
        // While picking source edges with seed block edges selected, NextSelectionAlt routes the
        // click to the alternate selection. If no block edge remains afterwards, the tool drops
        // back to edge mode and turns alternate selection off.
        if (seedBlockEdge != null && seedBlockEdge.Any())
        {
          ((IHostWindow)this.Window).NextSelectionAlt = true;
          this.Window.HandleSelection(this.CurrentContext);
          if (!this.SelectedObjects.OfType<IBlockEdge>().Any())
          {
            this.selectionMode = SizeToolMode.SelectEdges;
            ((IHostWindow)this.Window).NextSelectionAlt = false;
          }
          return;
        }
      }
      // An ordinary pick: selection handling first, then the dimension and the panel refreshed for
      // the new selection.
      this.Window.HandleSelection(this.CurrentContext);
      this.UpdateDimensions(true);
      this.UpdateOptionsPanel();
      return;
    }

    /// <summary>
    /// Get the number of divisions or element size.
    /// </summary>
    /// <returns>Number of divisions or element size.</returns>
    public double GetSizeOrNumDivisions()
    {
      // Division counts are returned negated, so the sign tells callers which mode the value
      // belongs to: 12 divisions give -12, while a size of 2.5 gives 2.5.
      if (ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions)
      {
        if (this.CachedDivision == 0)
        {
          this.CachedDivision = AmiMeshControlHelper.GetCalculatedEdgeDivision(this.SelectedObjects);
        }
        // A missing count is computed and cached, while a missing element size below is computed
        // on each call without being cached.
        return -CachedDivision;
      }

      // A size that cannot be computed gives 0, which Render treats as nothing to draw.
      if (this.CachedElementSize.HasValue)
        return this.CachedElementSize.Value;
      else
      {
        double? elementSize = AmiMeshControlHelper.GetCalculatedElementSize(this.SelectedObjects);

        if (elementSize.HasValue)
          return elementSize.Value;
        else { return 0; }
      }
    }

    public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
    {
      // Nothing is drawn without preview objects, and every path returns true.
      if (this.preview.Count > 0)
      {
        double size = this.GetSizeOrNumDivisions();
        // A zero result skips all size previews and source edge drawing; parallel edges below are
        // drawn even then.
        if (!Accuracy.EqualDoubles(size, 0))
        {
          GraphicsScene scene = (GraphicsScene)graphics.OriginalScene;
          // A face preview is chosen when the preview holds a nominal face or the selection holds
          // a face mesh control; otherwise an edge preview with the current bias settings is drawn
          // for nominal edges, block edges or edge mesh controls.
          if (this.preview.OfType<INominalFace>().Any() || this.SelectedObjects.OfType<IAnalysisMeshFaceControl>().Any())
          {
            scene.DrawMeshFaceSizeControlPreview(((IHasSelection)this.CurrentContext).Preselection, this.preview,
              ref this.previewGraphics, size);
          }
          else if (this.preview.OfType<INominalEdge>().Any())
          {
            scene.DrawMeshEdgeSizeControlPreview(((IHasSelection)this.CurrentContext).Preselection, this.preview,
              ref this.previewGraphics, edgeBiasToolOptionsGroup.BiasOptions,
              edgeBiasToolOptionsGroup.BiasType, size,
              this.edgeBiasToolOptionsGroup.BiasFactor.Value,
              this.edgeBiasToolOptionsGroup.LeftHeight.Value,
              this.edgeBiasToolOptionsGroup.RightHeight.Value,
              this.edgeBiasToolOptionsGroup.LeftGrowthRatio.Value,
              this.edgeBiasToolOptionsGroup.RightGrowthRatio.Value,
              this.sizeToolOptionsGroup.SizeControlChanged);
          }
          else if (this.preview.OfType<IBlockEdge>().Any() || this.preview.OfType<IAnalysisMeshEdgeControl>().Any())
          {
            scene.DrawMeshEdgeSizeControlPreview(((IHasSelection)this.CurrentContext).Preselection, this.preview,
            ref this.previewGraphics, edgeBiasToolOptionsGroup.BiasOptions,
            edgeBiasToolOptionsGroup.BiasType, size,
            this.edgeBiasToolOptionsGroup.BiasFactor.Value,
            this.edgeBiasToolOptionsGroup.LeftHeight.Value,
            this.edgeBiasToolOptionsGroup.RightHeight.Value,
            this.edgeBiasToolOptionsGroup.LeftGrowthRatio.Value,
            this.edgeBiasToolOptionsGroup.RightGrowthRatio.Value,
            this.sizeToolOptionsGroup.SizeControlChanged);
          }
          // Display edges of selected edge mesh controls get their own edge preview, drawn into
          // the same preview graphics handle.
          if (this.edgeMeshControlPreview.Any())
          {
            scene.DrawMeshEdgeSizeControlPreview(((IHasSelection)this.CurrentContext).Preselection, this.edgeMeshControlPreview,
            ref this.previewGraphics, edgeBiasToolOptionsGroup.BiasOptions,
            edgeBiasToolOptionsGroup.BiasType, size,
            this.edgeBiasToolOptionsGroup.BiasFactor.Value,
            this.edgeBiasToolOptionsGroup.LeftHeight.Value,
            this.edgeBiasToolOptionsGroup.RightHeight.Value,
            this.edgeBiasToolOptionsGroup.LeftGrowthRatio.Value,
            this.edgeBiasToolOptionsGroup.RightGrowthRatio.Value,
            this.sizeToolOptionsGroup.SizeControlChanged);
          }

          // In source edge mode, picked source edges in the secondary selection are drawn as
          // bunching; before any are picked, all candidate source edges are prehighlighted.
          if (selectionMode == SizeToolMode.SelectSourceEdge)
          {
            if (this.SelectedSecondaryObjects.OfType<IBlockEdge>().Any())
            {
              scene.DrawSourceBlockEdgeBunchung(((IHasSelection)this.CurrentContext).Preselection, this.SelectedSecondaryObjects);
            }
            else if (this.allSourceEdges.Any())
            {
              foreach (IEvaluation eval in this.allSourceEdges)
              {
                graphics.DrawObject(eval, SelectionStyle.Prehighlight);
              }
            }
          }

        }


        // Parallel edges collected by UpdateParallelEdgePreview are prehighlighted whenever the
        // preview is not empty.
        if (this.parallelEdges.Any())
        {
          foreach (IEvaluation eval in this.parallelEdges)
          {
            graphics.DrawObject(eval, SelectionStyle.Prehighlight);
          }
        }
        return true;
      }
      return true;
    }

    public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
    {
      // Edge and face selection share a left-aligned group; source edge picking and the complete
      // button are added on their own.
      dialog.AddButtonGroup(new[]
      {
        UICommandManager.Instance.GetUICommand("ToolGuideSelectEdges"),
        UICommandManager.Instance.GetUICommand("ToolGuideSelectFaces"),
      }, ButtonGroupAlignment.Left);

      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideLinkEdgeSelectSource"));
      dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSizeControlComplete"));
    }

    private void SetCommandHandlers(bool add)
    {
      // Passing add as false unbinds the same five command handlers, which the IsEnabled setter
      // does when the tool is switched off.
      UICommandHelper.SetCommandHandlers("ToolGuideBodyInfluenceSelect",
        this.ToolGuideBodyInfluenceSelect_Execute, this.ToolGuideBodyInfluenceSelect_Update, add);

      UICommandHelper.SetCommandHandlers("ToolGuideSelectFaces",
        this.ToolGuideSelectFaces_Execute, this.ToolGuideSelectFaces_Update, add);

      UICommandHelper.SetCommandHandlers("ToolGuideSelectEdges",
        this.ToolGuideSelectEdges_Execute, this.ToolGuideSelectEdges_Update, add);

      UICommandHelper.SetCommandHandlers("ToolGuideLinkEdgeSelectSource",
        this.ToolGuideSizeSelectSourceEdge_Execute, this.ToolGuideSizeSelectSourceEdge_Update, add);

      UICommandHelper.SetCommandHandlers("ToolGuideSizeControlComplete",
        this.ToolGuideSizeControlComplete_Execute, this.ToolGuideSizeControlComplete_Update, add);

    }

    /// <summary>
    /// Each mode command ignores calls while the tool is inactive, sets the mode, and then strips
    /// the selection, which reads the new mode.
    /// </summary>
    private void ToolGuideSelectFaces_Execute(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      // The advanced sizing module's visibility is adjusted for the new mode before the selection
      // is trimmed to it.
      this.selectionMode = SizeToolMode.SelectFaces;
      this.SizeToolOptionsGroup.ChangeAdvancedSizingModuleVisibility(this);

      this.ClearSelectionBasedOnSelectionMode();
    }

    private void ToolGuideSelectFaces_Update(object sender, EventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      ((UICommand)sender).Checked = this.selectionMode == SizeToolMode.SelectFaces;
    }

    private void ToolGuideSelectEdges_Execute(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      this.selectionMode = SizeToolMode.SelectEdges;
      this.SizeToolOptionsGroup.ChangeAdvancedSizingModuleVisibility(this);
      this.ClearSelectionBasedOnSelectionMode();
    }

    private void ToolGuideSelectEdges_Update(object sender, EventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      ((UICommand)sender).Checked = this.selectionMode == SizeToolMode.SelectEdges;
    }

    private void ToolGuideSizeSelectSourceEdge_Execute(object sender, UICommandEventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      // Switching to source edges also turns on alternate selection, so the following picks go
      // through the alternate path that StartClick handles.
      this.selectionMode = SizeToolMode.SelectSourceEdge;
      ((IHostWindow)this.Window).NextSelectionAlt = true;
      this.SizeToolOptionsGroup.ChangeAdvancedSizingModuleVisibility(this);

      this.ClearSelectionBasedOnSelectionMode();
      // Runs after the mode change because CollectAllSourceEdges only collects in source edge
      // mode; it uses the preview built from the seed selection.
      this.CollectAllSourceEdges();
    }

    private void ToolGuideSizeSelectSourceEdge_Update(object sender, EventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      var command = (UICommand)sender;
      // Source edge picking is only offered when the preview holds a block edge to act as seed.
      command.Enabled = this.preview.OfType<IBlockEdge>().Any();
      command.Checked = this.selectionMode == SizeToolMode.SelectSourceEdge;
    }

    private void ToolGuideBodyInfluenceSelect_Execute(object sender, UICommandEventArgs e)
    {
    }

    /// <summary>
    /// Enabled only when the root selection holds a body; it returns early when the tool is
    /// inactive or the window has no root context.
    /// </summary>
    private void ToolGuideBodyInfluenceSelect_Update(object sender, EventArgs e)
    {
      if (!this.IsActive || this.Window == null || this.Window.RootContext == null)
      {
        return;
      }

      ((UICommand)sender).Enabled = ((IHasSelection)this.Window.RootContext).Selection.OfType<INominalBody>().Any();
    }

    private void ToolGuideSizeControlComplete_Execute(object sender, UICommandEventArgs e)
    {
      // Completing needs an active tool and at least one selected object.
      if (!this.IsActive || this.SelectedObjects.Count == 0)
      {
        return;
      }

      // The size group creates the control; afterwards the handles are removed, alternate
      // selection is turned off, and source edge mode goes back to edge mode.
      this.sizeToolOptionsGroup.CreateLocalSizeControl();

      this.RemoveBiasDirectionHandles();
      ((IHostWindow)this.Window).NextSelectionAlt = false;
      if (this.selectionMode == SizeToolMode.SelectSourceEdge)
      {
        this.selectionMode = SizeToolMode.SelectEdges; 
      }

    }

    private void ToolGuideSizeControlComplete_Update(object sender, EventArgs e)
    {
      if (!this.IsActive)
      {
        return;
      }

      var command = (UICommand)sender;
      // Enabled either for a changed, conflict-free selection without an existing sizing group, or
      // whenever secondary objects such as picked source edges exist; the command is never shown
      // as checked.
      command.Enabled = (this.SelectedObjects.Any() && this.sizeToolOptionsGroup.SizeControlChanged && !HasConflicts() && !this.tool.HasExistingMeshSizingGroupForSelection())
        || this.SelectedSecondaryObjects.Any();
      command.Checked = false; 
    }

    /// <summary>
    /// Mouse wheel data received, change the edge divison the selection references.
    /// </summary>
    /// <param name="e">The mouse event data.</param>
    /// <returns>True if message handled. Input message will be marked so it is not used again.</returns>
    public bool OnMouseWheel(MouseEventArgs e)
    {
      // The wheel only changes divisions; in ElementSize mode it is ignored.
      if (ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions)
      {
        // Delta is divided by 120 with integer division, so one notch of +120 adds 1, -240 removes
        // 2, and a partial delta such as 60 adds nothing.
        int NewEdgeDiv = sizeToolOptionsGroup.EdgeDivision.GetIntegerValue() + e.Delta / 120;
        sizeToolOptionsGroup.EdgeDivision.SetValue(NewEdgeDiv);
        sizeToolOptionsGroup.Refresh();

        // The type test is against the AnalysisMeshEdgeControl class, not the interface, so only
        // objects of that class mark the control changed here.
        if (this.SelectedObjects.Any(t => t is AnalysisMeshEdgeControl))
        {
          SizeToolOptionsGroup.SizeControlChanged = true;
        }

        UpdateValuesFromGroup();
      }
      // Always returns false, so the wheel message is not marked as handled.
      return false;
    }

    /// <summary>
    /// Gets a collection of mesh control values that are unique to each object selected in the selection mode.
    /// </summary>
    private IEnumerable<AnalysisSizeControlParameterType> GetSavedOrCalculatedMeshControlDataForSelection()
    {
      // Walks the selected objects that fit the mode and keeps the first value seen for each
      // parameter. When a later object's value differs, it records that parameter type as a
      // conflict. At the end it pushes the common values into the handler and both option groups
      // and returns the conflicts.
      List<AnalysisSizeControlParameterType> parameterConflicts = new List<AnalysisSizeControlParameterType>();
      // A null value here means no selected object has supplied that parameter yet.
      AnalysisEdgeControlSizeMode? commonSizeMode = null;
      double? commonElementSize = null;
      int? commonEdgeDivision = null;
      AnalysisSizeControlBehavior? commonBehavior = null;
      AnalysisMeshControlBiasType? commonBiasType = null;
      BiasOptions? commonBiasOption = null;
      double? commonBiasFactor = null;
      double? commonBiasGrowthRate = null;
      SizeFunctionType? commonSizingMethod = null;
      ProximitySizeFunctionSourcesType? commonCrsSelection = null;
      ProximityDirectionType? commonDirection = null;
      double? commonLeftSpacing = null;
      double? commonRightSpacing = null;
      double? commonLeftGrowthRate = null;
      double? commonRightGrowthRate = null;
      double? commonFaceGrowthRate = null;
      double? commonFaceGrowthHeight = null;

      List<IEvaluation> evals = new List<IEvaluation>();

      // Bodies, faces and edges each collect their own types; source edge mode and the combined
      // mode leave the list empty, so only the defaults after the loop apply.
      switch (selectionMode)
      {
        case SizeToolMode.SelectBodies:
          evals = this.SelectedObjects.Where(eval => eval is INominalBody).ToList();
          break;
        case SizeToolMode.SelectFaces:
          evals = this.SelectedObjects.Where(eval => eval is IAnalysisMeshFaceControl || eval is INominalFace).ToList();
          break;
        case SizeToolMode.SelectEdges:
          evals = AmiToolHelper.GetValidMeshSelection(this.SelectedObjects)
            .Where(eval => eval is IAnalysisMeshEdgeControl || eval is INominalEdge || eval is IBlockEdge
                        || eval is IAnalysisMeshBeamSizeControl || eval is IBeam).ToList();
          break;
      }

      // The two slicedeal flags start true and are cleared when a later block edge differs from
      // the first reference in size, or in division count; -1 marks a reference not yet taken.
      bool AreSlicedealBlockEdgesMirrored = true;
      bool AreSlicedealBlockEdgesUnEqualDiv = true;
      double slicedealBlockEdgesCommonElementSize = -1;
      double slicedealBlockEdgesCommonDiv = -1;
      foreach (var selObject in evals)
      {
        if (selObject is INominalFace || selObject is IAnalysisMeshFaceControl)
        {
          // Face data is only gathered in face mode, and the continue skips the later branches for
          // this object.
          if (selectionMode != SizeToolMode.SelectFaces)
          {
            continue; // Only collect face data if the designated mode is face control.
          }

          // Each source is only looked up when the one before it is missing: the face's mesh
          // control, then a face style control, then face settings, then the parent body's
          // settings. A face with none of them is skipped.
          var meshControl = selObject as IAnalysisMeshFaceControl ?? AnalysisMeshFaceControl.GetControl(selObject as INominalFace);
          var faceStyle = (meshControl == null && selObject is INominalFace) ? AnalysisMeshFaceStyleControl.GetControl(selObject as INominalFace) : null;
          var faceSettings = (faceStyle == null && selObject is INominalFace) ? AnalysisMeshFaceSettings.GetSettings(selObject as INominalFace) : null;
          var bodySettings = (faceSettings == null && selObject is INominalFace) ? AnalysisMeshBodySettings.GetSettings((selObject as INominalFace).Parent) : null;

          // Need at least one option per face to have data for this face, so check those first. If no
          // face level options then this face has no mesh control.
          if (meshControl == null && faceStyle == null && faceSettings == null && bodySettings == null)
            continue;

          // If we have not selected yet, we know there is no data in common, so just fill the current
          // values in and move on to the next target.
          double? elementSize = null;

          // The size comes from the control, from the style only when its active size is Max, then
          // from face or body maximum size.
          if (meshControl?.ElementSize != null)
            elementSize = meshControl.ElementSize;
          else if (faceStyle?.SizeActive == ActiveMapSize.Max && faceStyle?.ElementSize != null)
            elementSize = faceStyle.ElementSize;
          else if (faceSettings?.MaximumSize != null)
            elementSize = faceSettings.MaximumSize;
          else if (bodySettings?.MaximumSize != null)
            elementSize = bodySettings.MaximumSize;

          // Faces are always sized by element size, so only a differing mode from an earlier
          // object could clash.
          if (commonSizeMode == null)
            commonSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
          else if (commonSizeMode != AnalysisEdgeControlSizeMode.ElementSize)
            conflictsList.AddUnique(AnalysisSizeControlParameterType.EdgeControlSizeMode);

          // A null first size is replaced by the next face's size, and later sizes are compared
          // with EqualLengths. For example, sizes 2, 2.0 and 3 give one ElementSize conflict.
          if (commonElementSize == null)
            commonElementSize = elementSize;
          else if (elementSize != null && !Accuracy.EqualLengths((double)commonElementSize, (double)elementSize))
            parameterConflicts.AddUnique(AnalysisSizeControlParameterType.ElementSize);

          // For the size function, proximity source and direction, the first value found is kept
          // and later faces are never compared.
          SizeFunctionType? faceSizeFunction = null;
          if (meshControl?.SizeFunction != null)
            faceSizeFunction = meshControl.SizeFunction;
          else if (faceSettings?.SizeFunction != null)
            faceSizeFunction = faceSettings.SizeFunction;
          else if (bodySettings?.SizeFunction != null)
            faceSizeFunction = bodySettings.SizeFunction;

          if (commonSizingMethod == null)
            commonSizingMethod = faceSizeFunction;

          ProximitySizeFunctionSourcesType? faceProximitySource = null;
          if (meshControl?.ProximitySizeFunctionSource != null)
            faceProximitySource = meshControl.ProximitySizeFunctionSource;
          else if (faceSettings?.ProximitySizeFunctionSources != null)
            faceProximitySource = faceSettings.ProximitySizeFunctionSources;
          else if (bodySettings?.ProximitySizeFunctionSources != null)
            faceProximitySource = bodySettings.ProximitySizeFunctionSources;

          if (commonCrsSelection == null)
            commonCrsSelection = faceProximitySource;


          ProximityDirectionType? faceProximityDirection = null;
          if (meshControl?.ProximityDirection != null)
            faceProximityDirection = meshControl.ProximityDirection;
          else if (faceSettings?.ProximitySizeFunctionSources != null)
            faceProximityDirection = faceSettings.ProximityDirection;
          else if (bodySettings?.ProximitySizeFunctionSources != null)
            faceProximityDirection = bodySettings.ProximityDirection;

          if (commonDirection == null)
            commonDirection = faceProximityDirection;
        }

        if (selObject is INominalEdge || selObject is IAnalysisMeshEdgeControl)
        {
          // Edge data is only gathered in edge mode; a nominal edge without a control adds
          // nothing.
          if (selectionMode != SizeToolMode.SelectEdges)
          {
            continue; // Only collect edge data if the designated mode is edge control.
          }

          // An edge mesh control is used as it is, and a nominal edge is looked up for its
          // control.
          var meshControl = (selObject as IAnalysisMeshEdgeControl)
            ?? ((selObject as INominalEdge) == null ? null : AnalysisMeshEdgeControl.GetControl(selObject as INominalEdge));

          if (meshControl != null)
          {
            // if no attr, or if it's the 1st attr, set values
            // (= at this stage, the attr are all the same)
            // otherwise, check the values against the values found
            // if there's a conflict, indicate it and set no values
            if (commonSizeMode == null)
              commonSizeMode = meshControl.SizeMode;
            else if (commonSizeMode != meshControl.SizeMode)
              parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeControlSizeMode);

            // Sizes are only compared between controls that size by element size, and division
            // counts only between controls that size by divisions, so a mix reports a mode
            // conflict without also reporting a size conflict.
            if (meshControl.SizeMode == AnalysisEdgeControlSizeMode.ElementSize)
            {
              if (commonElementSize == null)
                commonElementSize = meshControl.ElementSize;
              else if (meshControl.ElementSize != null && !Accuracy.EqualLengths((double)commonElementSize, (double)meshControl.ElementSize))
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.ElementSize);
            }

            // Behavior and bias type are compared for every edge control, whatever its size mode.
            if (commonBehavior == null)
              commonBehavior = meshControl.Behavior;
            else if (commonBehavior != meshControl.Behavior)
              parameterConflicts.AddUnique(AnalysisSizeControlParameterType.Behavior);

            if (meshControl.SizeMode == AnalysisEdgeControlSizeMode.Divisions)
            {
              if (commonEdgeDivision == null)
                commonEdgeDivision = meshControl.EdgeDivision;
              else if (meshControl.EdgeDivision != null && meshControl.EdgeDivision != commonEdgeDivision)
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeDivision);
            }

            if (commonBiasType == null)
              commonBiasType = meshControl.BiasType;
            else if (commonBiasType != meshControl.BiasType)
              parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasType);

            // The bias method only counts for controls that have a bias; factors and growth rates
            // count whenever present, and they are compared with EqualDoubles rather than
            // EqualLengths.
            if (meshControl.BiasType != AnalysisMeshControlBiasType.None)
            {
              if (commonBiasOption == null)
                commonBiasOption = meshControl.BiasOption;
              else if (commonBiasOption != meshControl.BiasOption)
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasMethods);
            }

            if (meshControl.BiasFactor != null)
            {
              if (commonBiasFactor == null)
                commonBiasFactor = meshControl.BiasFactor;
              else if (!Accuracy.EqualDoubles((double)commonBiasFactor, (double)meshControl.BiasFactor))
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasFactor);
            }

            if (meshControl.BiasGrowthRate != null)
            {
              if (commonBiasGrowthRate == null)
                commonBiasGrowthRate = meshControl.BiasGrowthRate;
              else if (!Accuracy.EqualDoubles((double)commonBiasGrowthRate, (double)meshControl.BiasGrowthRate))
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasGrowthRate);
            }
          }
        }

        // Handle beam selection too
        var beam = selObject as IBeam ?? (selObject is ISketchCurve ? AmiToolHelper.GetBeamFromCurve(selObject as ISketchCurve) : null);
        // A beam comes from an IBeam or from the beam behind a sketch curve, and a beam size
        // control is read directly; both follow the same compare rules as edge controls.
        var beamMeshControl = selObject as IAnalysisMeshBeamSizeControl;

        if (beam != null || beamMeshControl != null)
        {
          if (selectionMode != SizeToolMode.SelectEdges)
          {
            continue; // Only collect edge data if the designated mode is edge control.
          }

          // The control is taken from the selected beam size control, or looked up from the beam;
          // a beam without one adds nothing.
          var bodyMeshControl = beamMeshControl ?? (beam == null ? null : AnalysisMeshBeamSizeControl.GetControl(beam));

          if (bodyMeshControl != null)
          {
            // if no attr, or if it's the 1st attr, set values
            // (= at this stage, the attr are all the same)
            // otherwise, check the values against the values found
            // if there's a conflict, indicate it and set no values
            if (commonSizeMode == null)
              commonSizeMode = bodyMeshControl.SizeMode;
            else if (commonSizeMode != bodyMeshControl.SizeMode)
              parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeControlSizeMode);

            if (bodyMeshControl.SizeMode == AnalysisEdgeControlSizeMode.ElementSize)
            {
              if (commonElementSize == null)
                commonElementSize = bodyMeshControl.ElementSize;
              else if (bodyMeshControl.ElementSize != null && !Accuracy.EqualLengths((double)commonElementSize, (double)bodyMeshControl.ElementSize))
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.ElementSize);
            }

            if (commonBehavior == null)
              commonBehavior = bodyMeshControl.Behavior;
            else if (commonBehavior != bodyMeshControl.Behavior)
              parameterConflicts.AddUnique(AnalysisSizeControlParameterType.Behavior);

            if (bodyMeshControl.SizeMode == AnalysisEdgeControlSizeMode.Divisions)
            {
              if (commonEdgeDivision == null)
                commonEdgeDivision = bodyMeshControl.EdgeDivision;
              else if (bodyMeshControl.EdgeDivision != null && bodyMeshControl.EdgeDivision != commonEdgeDivision)
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeDivision);
            }

            if (commonBiasType == null)
              commonBiasType = bodyMeshControl.BiasType;
            else if (commonBiasType != bodyMeshControl.BiasType)
              parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasType);

            if (bodyMeshControl.BiasType != AnalysisMeshControlBiasType.None)
            {
              if (commonBiasOption == null)
                commonBiasOption = bodyMeshControl.BiasOption;
              else if (commonBiasOption != bodyMeshControl.BiasOption)
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasMethods);
            }

            if (bodyMeshControl.BiasFactor != null)
            {
              if (commonBiasFactor == null)
                commonBiasFactor = bodyMeshControl.BiasFactor;
              else if (!Accuracy.EqualDoubles((double)commonBiasFactor, (double)bodyMeshControl.BiasFactor))
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasFactor);
            }

            if (bodyMeshControl.BiasGrowthRate != null)
            {
              if (commonBiasGrowthRate == null)
                commonBiasGrowthRate = bodyMeshControl.BiasGrowthRate;
              else if (!Accuracy.EqualDoubles((double)commonBiasGrowthRate, (double)bodyMeshControl.BiasGrowthRate))
                parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeBiasGrowthRate);
            }
          }
        } // beam and beamsizecontrol

        var bodyBlockEdge = selObject as IBlockEdge;
        // Block edges are only read in edge mode. Their inputs start with the handler's current
        // behavior and are filled by BlockingHelper, with no per-parameter conflicts except the
        // division rule below.
        if (bodyBlockEdge != null)
        {
          if (selectionMode != SizeToolMode.SelectEdges)
          {
            continue; // Only collect edge data if the designated mode is edge control.
          }

          SizeControlInputs bodyMeshControl = new SizeControlInputs()
          {
            Behavior = this.Behavior
          };

          BlockingHelper.GetEdgeMeshParams(bodyBlockEdge, ref bodyMeshControl);

          // The first positive size becomes the reference, and any other size that differs clears
          // the mirrored flag. An edge reporting size 0 before any positive size is compared
          // against -1, so it also clears the flag.
          if (slicedealBlockEdgesCommonElementSize < 0 && bodyMeshControl.ElementSize > 0)
          {
            slicedealBlockEdgesCommonElementSize = (double)bodyMeshControl.ElementSize;
          }
          else if (!Accuracy.EqualLengths((double)bodyMeshControl.ElementSize, slicedealBlockEdgesCommonElementSize))
            AreSlicedealBlockEdgesMirrored = false;

          // The same rule is applied to division counts, with an exact comparison; for example,
          // counts 4, 4, 6 clear the flag on the third edge.
          if (slicedealBlockEdgesCommonDiv < 0 && bodyMeshControl.NumberDivision > 0)
          {
            slicedealBlockEdgesCommonDiv = bodyMeshControl.NumberDivision;
          }
          else if (slicedealBlockEdgesCommonDiv != bodyMeshControl.NumberDivision)
            AreSlicedealBlockEdgesUnEqualDiv = false;

          // Mode, size and behavior only take the first value; later block edges never conflict on
          // them.
          if (commonSizeMode == null)
            commonSizeMode = bodyMeshControl.SizeMode;

          // A size of zero or less, or a count of one or less, counts as unset, and the cached
          // blocking input from the first selected block edge is used instead.
          double? elemSize = (bodyMeshControl.ElementSize > 0) ? bodyMeshControl.ElementSize : this.cachedBlockingSizeInput.ElementSize;
          if (commonElementSize == null)
            commonElementSize = elemSize;

          if (commonBehavior == null)
            commonBehavior = bodyMeshControl.Behavior;

          int edgeDiv = (bodyMeshControl.NumberDivision > 1) ? bodyMeshControl.NumberDivision : this.cachedBlockingSizeInput.NumberDivision;

          // A division conflict needs both flags cleared: edges (2, 4 divisions) and (3, 6
          // divisions) conflict, while (2, 4) and (3, 4) do not.
          if (commonEdgeDivision == null)
            commonEdgeDivision = edgeDiv;

          else if (!AreSlicedealBlockEdgesMirrored && !AreSlicedealBlockEdgesUnEqualDiv)
            parameterConflicts.AddUnique(AnalysisSizeControlParameterType.EdgeDivision);

          // The bias values and per-side spacings and growth rates come from the first block edge
          // only.
          if (commonBiasType == null)
            commonBiasType = bodyMeshControl.Bias;

          if (commonBiasOption == null)
            commonBiasOption = bodyMeshControl.BiasOption;

          if (commonBiasFactor == null)
            commonBiasFactor = bodyMeshControl.BiasFactor;

          if (commonBiasGrowthRate == null)
            commonBiasGrowthRate = bodyMeshControl.BiasGrowthRate;

          if (commonLeftSpacing == null)
            commonLeftSpacing = bodyMeshControl.LeftSpacing;

          if (commonRightSpacing == null)
            commonRightSpacing = bodyMeshControl.RightSpacing;

          if (commonLeftGrowthRate == null)
            commonLeftGrowthRate = bodyMeshControl.LeftGrowthRate;

          if (commonRightGrowthRate == null)
            commonRightGrowthRate = bodyMeshControl.RightGrowthRate;
        } // blockedge

        var bodyBlockFace = selObject as IBlockFace;
        // Block faces are only read in face mode, where they supply the first element size and the
        // face growth rate and height.
        if (bodyBlockFace != null && selectionMode == SizeToolMode.SelectFaces)
        {

          SizeControlInputs bodyMeshControl = new SizeControlInputs()
          {
            Behavior = this.Behavior
          };

          BlockingHelper.GetFaceMeshParams(bodyBlockFace, ref bodyMeshControl);

          var elemSize = (bodyMeshControl.ElementSize > 0) ? bodyMeshControl.ElementSize : this.cachedBlockingSizeInput.ElementSize;
          if (commonElementSize == null)
            commonElementSize = elemSize;

          if (commonFaceGrowthRate == null)
            commonFaceGrowthRate = bodyMeshControl.GrowthRate;

          if (commonFaceGrowthHeight == null)
            commonFaceGrowthHeight = bodyMeshControl.GrowthHeight;

        } // blockface
      }
    // end of evals

      if (commonSizeMode == AnalysisEdgeControlSizeMode.Divisions && !AreSlicedealBlockEdgesUnEqualDiv && AreSlicedealBlockEdgesMirrored)
      {
        commonSizeMode = AnalysisEdgeControlSizeMode.Divisions;
      } else if (commonSizeMode == AnalysisEdgeControlSizeMode.ElementSize && !AreSlicedealBlockEdgesMirrored && AreSlicedealBlockEdgesUnEqualDiv)
      {
        commonSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
      }

      // A common mode wins. Without one, faces and bodies use element size, and edges follow
      // DivisionDefaultSetting; for example, unsized edges with that setting true switch to
      // Divisions.
      if (commonSizeMode != null)
      {
        ElementSizeMode = (AnalysisEdgeControlSizeMode)commonSizeMode;
      }
      else
      {
        // The default mode is chosen from the tool's selection mode, not from the types actually
        // selected.
        if (this.SizeToolSelectionMode == SizeToolMode.SelectFaces || this.SizeToolSelectionMode == SizeToolMode.SelectBodies)
        {
          ElementSizeMode = AnalysisEdgeControlSizeMode.ElementSize;
        }
        else
        {
          ElementSizeMode = this.DivisionDefaultSetting
          ? AnalysisEdgeControlSizeMode.Divisions : AnalysisEdgeControlSizeMode.ElementSize;
        }
      }

      // Without any biased object, the bias method defaults to BiasFactor.
      if (commonBiasOption == null)
      {
        commonBiasOption = BiasOptions.BiasFactor;
      }

      if (this.sizeToolOptionsGroup != null)
      {
        bool updateSizingModelView = false;
        // Each size function setting is copied only when one was found and it differs, and the two
        // function views are refreshed once if any changed.
        if (commonCrsSelection != null && commonCrsSelection != this.ProximitySizeFunctionSources)
        {
          this.ProximitySizeFunctionSources = commonCrsSelection;
          updateSizingModelView = true;
        }

        if (commonDirection != null && commonDirection != this.ProximityDirection)
        {
          this.ProximityDirection = commonDirection;
          updateSizingModelView = true;
        }

        if (commonSizingMethod != null && commonSizingMethod != this.SizeFunction)
        {
          this.SizeFunction = commonSizingMethod;
          updateSizingModelView = true;
        }

        if (updateSizingModelView)
        {
          this.sizeToolOptionsGroup.UpdateCurvatureSizeFunctionValues();
          this.sizeToolOptionsGroup.UpdateProximitySizeFunctionValues();
        }

        // The size field is set when a common size exists and either nothing is cached or there is
        // no size conflict and the size differs. For example, cache null and common 5 sets 5,
        // cache 5 and common 5 does nothing, and cache 4 with a size conflict does nothing.
        if (commonElementSize != null && (this.CachedElementSize == null || (!parameterConflicts.Contains(AnalysisSizeControlParameterType.ElementSize)
                                                                      && !Accuracy.EqualLengths((double)commonElementSize, (double)this.CachedElementSize))))
        {
          this.sizeToolOptionsGroup.ElementSize.SetValue(((double)commonElementSize));
          sizeToolOptionsGroup.ElementSize.ShowDefaultWatermark = false;
          this.CachedElementSize = ((double)commonElementSize);
        }
      }

      if (commonBehavior != null)
      {
        this.Behavior = (AnalysisSizeControlBehavior)commonBehavior;
      }

      // Division and bias values are only pushed when AmiMeshControlHelper accepts the selection
      // as an edge size control selection.
      bool validEdgeSelection = AmiMeshControlHelper.IsValidEdgeSizeControlSelection(this.SelectedObjects);

      if (validEdgeSelection)
      {
        // A differing common division count takes precedence: when it is pushed, the element size
        // branch is skipped, even if the size differs too.
        if (commonEdgeDivision != null && this.CachedDivision != (int)commonEdgeDivision)
        {
          if (this.sizeToolOptionsGroup != null)
          {
            this.sizeToolOptionsGroup.EdgeDivision.SetValue((int)commonEdgeDivision);
          }
          this.CachedDivision = (int)commonEdgeDivision;
        }
        else if (commonElementSize != null && this.CachedElementSize != (double)commonElementSize)
        {
          if (this.sizeToolOptionsGroup != null)
          {
            this.sizeToolOptionsGroup.ElementSize.SetValue(((double)commonElementSize));
          }
          this.CachedElementSize = ((double)commonElementSize);
        }

        // Bias settings are only pushed when the edge group exists, and a missing value leaves the
        // current setting as it is.
        if (this.EdgeBiasToolOptionsGroup != null)
        {
          if (commonBiasType != null)
            this.EdgeBiasToolOptionsGroup.BiasType = (AnalysisMeshControlBiasType)commonBiasType;
          // The common bias method is only used when a block edge is selected; otherwise the
          // method is forced to BiasFactor.
          if (commonBiasOption != null)
            this.EdgeBiasToolOptionsGroup.BiasOptions = 
                    this.SelectedObjects.OfType<IBlockEdge>().Any() 
                    ? (BiasOptions)commonBiasOption
                    : BiasOptions.BiasFactor;
          // Factors, heights and growth ratios are set as default values rather than as entered
          // values.
          if (commonBiasFactor != null)
            this.EdgeBiasToolOptionsGroup.BiasFactor.DefaultValue = (double)commonBiasFactor;
          if (commonLeftSpacing != null)
            this.edgeBiasToolOptionsGroup.LeftHeight.DefaultValue = (double)commonLeftSpacing;
          if (commonLeftGrowthRate != null)
            this.edgeBiasToolOptionsGroup.LeftGrowthRatio.DefaultValue = (double)commonLeftGrowthRate;
          if (commonRightSpacing != null)
            this.edgeBiasToolOptionsGroup.RightHeight.DefaultValue = (double)commonRightSpacing;
          if (commonRightGrowthRate != null)
            this.edgeBiasToolOptionsGroup.RightGrowthRatio.DefaultValue = (double)commonRightGrowthRate;
        }
      }

      return parameterConflicts;
    }

    /// <summary>
    /// Resets the cached blocking item input to its default values.
    /// </summary>
    private void InitBlockingSizeInput()
    {
        // Size 0 and one division are the values that the block branches treat as unset, so an
        // edge without data falls back to these defaults.
        this.cachedBlockingSizeInput.SizeMode = AnalysisEdgeControlSizeMode.Divisions;
        this.cachedBlockingSizeInput.ElementSize = 0;
        this.cachedBlockingSizeInput.NumberDivision = 1;
        this.cachedBlockingSizeInput.Behavior = AnalysisSizeControlBehavior.Hard;
        this.cachedBlockingSizeInput.Bias = AnalysisMeshControlBiasType.None;
        this.cachedBlockingSizeInput.BiasOption = BiasOptions.BiasFactor;
        this.cachedBlockingSizeInput.BiasFactor = 1.0;
        this.cachedBlockingSizeInput.BiasGrowthRate = 1.0;
    }

    /// <summary>
    /// Every enabled UI object that is a handle, or sits inside one, is removed from the root;
    /// disabled objects are skipped.
    /// </summary>
    private void RemoveBiasDirectionHandles()
    {
      foreach (UIObject o in this.Window.RootUIObject.WalkObjects())
      {
          if (!o.IsEnabled)
          {
              continue;
          }

          if (o.GetParentOrSelf<AmiSizeBiasDirectionHandle>() != null)
          {
              this.Window.RootUIObject.Remove(o);
          }
      }
      // Clearing both properties removes the handles they still hold, and the preselection scene
      // is redrawn so the handles disappear.
      this.DirectionBiasRight = null;
      this.DirectionBiasLeft = null;
      this.Window.UpdateScenes(UpdateSceneType.Preselection, false, true);
    }

    /// <summary>
    /// Plain geometry, meaning a nominal edge, beam, sketch curve or block edge, is Hard in
    /// Divisions mode and Soft otherwise. An edge mesh control, or failing that a beam size
    /// control, is Hard when it stores a division count. Anything else is Soft. For example, a
    /// nominal edge in ElementSize mode becomes Soft.
    /// </summary>
    public void SetControlBehavior()
    {
      var nomEdge = this.SelectedObjects.OfType<INominalEdge>().FirstOrDefault();
      var beam = this.SelectedObjects.OfType<IBeam>().FirstOrDefault();
      var sketchCurve = this.SelectedObjects.OfType<ISketchCurve>().FirstOrDefault();
      var meshEdge = this.SelectedObjects.OfType<IAnalysisMeshEdgeControl>().FirstOrDefault();
      var beamMesh = this.SelectedObjects.OfType<IAnalysisMeshBeamSizeControl>().FirstOrDefault();
      var blockEdge = this.SelectedObjects.OfType<IBlockEdge>().FirstOrDefault();

      // The first matching group decides, so a nominal edge outranks an edge mesh control selected
      // alongside it.
      if (nomEdge != null || beam != null || sketchCurve != null || blockEdge != null)
      {
        this.Behavior = ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions ? AnalysisSizeControlBehavior.Hard : AnalysisSizeControlBehavior.Soft;
      }
      else if (meshEdge != null)
      {
        // Only the control's stored division count matters here, not the handler's current size
        // mode.
        if (meshEdge.EdgeDivision != null)
        {
          this.Behavior = AnalysisSizeControlBehavior.Hard;
        }
        else
        {
          this.Behavior = AnalysisSizeControlBehavior.Soft;
        }
      }
      else if (beamMesh != null)
      {
        if (beamMesh.EdgeDivision != null)
        {
          this.Behavior = AnalysisSizeControlBehavior.Hard;
        }
        else
        {
          this.Behavior = AnalysisSizeControlBehavior.Soft;
        }
      }
      else { this.Behavior = AnalysisSizeControlBehavior.Soft; }
    }
    public void CreateBiasDirectionHandles(IEvaluation eval)
    {
      // Existing handles are removed first, so calling this with a non-edge object, or with null,
      // leaves no handles at all.
      this.RemoveBiasDirectionHandles();

      // Cancel creating the direction handles if the selected object is not the edge type
      if (!(eval is INominalEdge) && !(eval is IAnalysisMeshEdgeControl) && !(eval is IBlockEdge))
      {
        return;
      }
      INominalEdge dEdge;
      Point3D upperPoint, lowerPoint, centerPoint;
      Direction? direction1;
      Direction? direction2;
      Direction? directionc;

      // Gathering the end positions and directions of curve for edge types
      if (eval is INominalEdge || eval is IAnalysisMeshEdgeControl)
      {
        // For an edge mesh control, its first edge carries the handles; a control without edges
        // gets none.
        dEdge = eval as INominalEdge;
        if (eval is IAnalysisMeshEdgeControl)
        {
          dEdge = (eval as IAnalysisMeshEdgeControl).Edges.FirstOrDefault();
        }
        if (dEdge == null)
        {
          return;
        }
        // upperPoint ends up as the point at 25 percent of the edge and lowerPoint as the point at
        // 75 percent, with the midpoint kept for the exponential case.
        Modeler.IEdge mE = dEdge.ModelerEdge;
        upperPoint = mE.StartVertexPoint;
        upperPoint = mE.EvalProportion(0.25).Point;
        lowerPoint = mE.EndVertexPoint;
        lowerPoint = mE.EvalProportion(0.75).Point;
        centerPoint = mE.MidPoint;
        // TryGetCurveDirection returns null for an edge mesh control, so the second call, on the
        // underlying edge, supplies the direction in that case.
        direction1 = TryGetCurveDirection(eval, upperPoint) ?? TryGetCurveDirection(dEdge, upperPoint);
        direction2 = TryGetCurveDirection(eval, lowerPoint) ?? TryGetCurveDirection(dEdge, lowerPoint);
        directionc = TryGetCurveDirection(eval, centerPoint) ?? TryGetCurveDirection(dEdge, centerPoint);
        // Right bias places one handle at the 75 percent point, pointing back toward the start,
        // and Left places one at the 25 percent point, pointing forward. No bias places none.
        switch (this.edgeBiasToolOptionsGroup.BiasType)
        {
          case AnalysisMeshControlBiasType.Right:
            if (direction1 != null)
              DirectionBiasRight = new AmiSizeBiasDirectionHandle(
              this.Window.RootUIObject,
              dEdge,
              new Line(lowerPoint, -(Direction)direction1),
              false);
            break;
          case AnalysisMeshControlBiasType.Left:
            if (direction2 != null)
              DirectionBiasLeft = new AmiSizeBiasDirectionHandle(
              this.Window.RootUIObject,
              dEdge,
              new Line(upperPoint, (Direction)direction1),
              false);
            break;
          // Exponential handles point toward each other, toward the middle, while bell curve
          // handles below point outward, toward the ends.
          case AnalysisMeshControlBiasType.Exponential:
            if (directionc != null)
            {
              DirectionBiasRight = new AmiSizeBiasDirectionHandle(
                this.Window.RootUIObject,
                dEdge,
                new Line(upperPoint, (Direction)direction1),
                false);
              DirectionBiasLeft = new AmiSizeBiasDirectionHandle(
                this.Window.RootUIObject,
                dEdge,
                new Line(lowerPoint, -(Direction)direction1),
                false);
            }
            break;
          case AnalysisMeshControlBiasType.BellCurve:
            if (direction1 != null && direction2 != null)
            {
              DirectionBiasRight = new AmiSizeBiasDirectionHandle(
                this.Window.RootUIObject,
                dEdge,
                new Line(upperPoint, -(Direction)direction1),
                false);
              DirectionBiasLeft = new AmiSizeBiasDirectionHandle(
                this.Window.RootUIObject,
                dEdge,
                new Line(lowerPoint, (Direction)direction2),
                false);
            }
            break;
        }
      }
      else if (eval is IBlockEdge)
      {
        // Block edges start from their vertices, and BlockingHelper then moves both points to 25
        // and 75 percent along the edge.
        IBlockEdge bEdge = eval as IBlockEdge;
        Point3D upper = bEdge.StartVertex.Position;
        Point3D lower = bEdge.EndVertex.Position;
        Point3D dirUpper = upper;
        Point3D dirLower = lower;
        Vector normal = default(Vector);

        BlockingHelper.GetBlockEdgePoint(bEdge, 0.25, ref dirUpper, ref normal);
        BlockingHelper.GetBlockEdgePoint(bEdge, 0.75, ref dirLower, ref normal);

        Direction? dirDirUpper = TryGetCurveDirection(eval, dirUpper);
        // The lower direction is negated so it points back toward the start; a null direction
        // stays null.
        Direction? dirDirLower = -TryGetCurveDirection(eval, dirLower);
        
        if (!BlockingVisibility.UseProjectedShape)
        {
            // With three segment points and no projected shape, the directions run from each end
            // toward the middle point.
            if (bEdge.SegmentPoints.Length == 3)
            {
                upper = bEdge.SegmentPoints[1]; // middle point
                dirDirUpper = new Direction(bEdge.SegmentPoints[0], bEdge.SegmentPoints[1]); // from 1 to middle
                dirDirLower = new Direction(bEdge.SegmentPoints[2], bEdge.SegmentPoints[1]); // from end to middle
            }
        }

        // Curve direction should be gotten
        if (dirDirUpper == null || dirDirLower == null)
          return;

        // Left handles sit at the upper point and right handles at the lower point. Symmetric,
        // non-factor bias modes drop the right handle for exponential and bell curve.
        switch (this.edgeBiasToolOptionsGroup.BiasType)
        {
          case AnalysisMeshControlBiasType.Right:
            DirectionBiasRight = new AmiSizeBiasDirectionHandle(
              this.Window.RootUIObject, eval,
              new Line(dirLower, (Direction)dirDirLower),
              false);
            break;
          case AnalysisMeshControlBiasType.Left:
            DirectionBiasLeft = new AmiSizeBiasDirectionHandle(
              this.Window.RootUIObject,
              eval,
              new Line(dirUpper, (Direction)dirDirUpper),
              false);
            break;
          case AnalysisMeshControlBiasType.Exponential:
            DirectionBiasLeft = new AmiSizeBiasDirectionHandle(
              this.Window.RootUIObject,
              eval,
              new Line(dirUpper, (Direction)dirDirUpper),
              false);
            // !! Note: exponential symmetric mode ignores added direction handles
            if (this.edgeBiasToolOptionsGroup.BiasOptions == BiasOptions.BiasFactor)
              DirectionBiasRight = new AmiSizeBiasDirectionHandle(
                this.Window.RootUIObject,
                eval,
                new Line(dirLower, (Direction)dirDirLower),
                false);
            break;
          case AnalysisMeshControlBiasType.BellCurve:
            if (this.edgeBiasToolOptionsGroup.BiasOptions == BiasOptions.BiasFactor)
            {
              DirectionBiasLeft = new AmiSizeBiasDirectionHandle(
              this.Window.RootUIObject, eval,
              new Line(dirUpper, -(Direction)dirDirUpper), false);

              DirectionBiasRight = new AmiSizeBiasDirectionHandle(
              this.Window.RootUIObject, eval,
              new Line(dirLower, -(Direction)dirDirLower), false);
            }
            else
            {
              DirectionBiasLeft = new AmiSizeBiasDirectionHandle(
                this.Window.RootUIObject, eval,
                new Line(dirUpper, (Direction)dirDirUpper), false);

              // !! Note: bell curve symmetric does not have a right direction handle
              DirectionBiasRight = null;
            }
            break;

        }
      }

      // The preselection scene is redrawn so the new handles appear.
      this.Window.UpdateScenes(UpdateSceneType.Preselection, false, true);

    }

    /// <summary>
    /// Returns a direction of a curve related to an eval.
    /// </summary>
    /// <param name="eval">the target</param>
    /// <param name="location">the location of the preselection</param>
    /// <returns>The curve direction closest to the location, or null if the curve has no points.</returns>
    private static Direction? TryGetCurveDirection(IEvaluation eval, Point3D location)
    {
      // A straight nominal edge returns its line direction, flipped when the edge is reversed.
      // Curved edges use a low-accuracy polyline, reversed to match the edge, and block edges use
      // their polyline. Any other type gives no points and returns null.
      List<Point3D> pointList = new List<Point3D>();

      if (eval is INominalEdge)
      {
        var edge = eval as INominalEdge;
        var line = edge.TrimmedCurve.GetCurve<ILine>();
        if (line != null)
        {
          return edge.IsReversed
            ? new Direction(line.Direction.X * -1, line.Direction.Y * -1, line.Direction.Z * -1)
            : line.Direction;
        }
        var mEdge = edge.ModelerEdge;
        Point3D[] polyline = mEdge.Curve.GetPolyline(mEdge.Interval, PolylineAccuracy.Low);

        if (edge.IsReversed)
        {
          foreach (Point3D t in polyline.InReverse())
          {
            pointList.Add(t);
          }
        }
        else
        {
          pointList.AddRange(polyline);
        }

      }
      else if (eval is IBlockEdge)
      {
        var edge = eval as IBlockEdge;
        pointList.AddRange(edge.EdgePolyline);
      }

      int pointCount = pointList.Count;

      // Without points there is no direction, which lets callers fall back with ??.
      if (pointCount == 0)
      {
        return null;
      }

      double minDistance = double.MaxValue;
      // The chord from the first point to the last is the fallback when every segment has zero
      // length; with a single point it is built from that point to itself.
      Direction bestDirection = new Direction(pointList[0], pointList[pointCount - 1]);

      for (int i = 1; i < pointCount; i++)
      {
        Direction direction = new Direction(pointList[i - 1], pointList[i]);
        if (direction.IsZero)
          continue; // can't help here

        // The segment whose line passes closest to location wins. For example, for points A, B and
        // C with location nearest the line through B and C, the result is B to C.
        double distance = location.GetDistanceToLine(new Line(pointList[i - 1], direction));
        if (distance < minDistance)
        {
          minDistance = distance;
          bestDirection = direction;
        }
      }

      return bestDirection;
    }

    /// <summary>
    /// The list is cleared first and only refilled while CopyToParallel is On, with the parallel
    /// edges of each block edge in the preview.
    /// </summary>
    public void UpdateParallelEdgePreview()
    {
      this.parallelEdges.Clear();
      if (this.preview.Any())
      {
        if (this.EdgeBiasToolOptionsGroup.CopyToParallel != BlockEdgeCopyToParallel.On)
        {
          return;
        }

        foreach (var eval in this.preview)
        {
          if (eval is IBlockEdge)
          {
            var edges = BlockingHelper.GetParallelEdges(eval as IBlockEdge, false);
            this.parallelEdges.AddRange(edges);
          }
        }
      }
    }

    /// <summary>
    /// The candidate list is only filled in source edge mode with bunching On; IsValid then
    /// restricts source picks to these edges, and Render prehighlights them.
    /// </summary>
    public void CollectAllSourceEdges()
    {
      this.allSourceEdges.Clear();
      if (this.preview.Any())
      {
        // The preview used here is the one built from the seed selection, because selection
        // changes in source edge mode leave the preview untouched.
        if (this.selectionMode != SizeToolMode.SelectSourceEdge || this.EdgeBiasToolOptionsGroup.SourceEdgeBunching != SourceEdgeBunchingOptions.On)
        {
          return;
        }

        foreach (var eval in this.preview)
        {
          if (eval is IBlockEdge)
          {
            var edges = BlockingHelper.GetParallelEdges(eval as IBlockEdge, true);
            this.allSourceEdges.AddRange(edges);
          }
        }
      }
    }

    /// <summary>
    /// Collects the display edges of every edge mesh control in the preview, adding them without
    /// duplicates.
    /// </summary>
    public void UpdateEdgeMeshControlPreview()
    {
      this.edgeMeshControlPreview.Clear();

      if (!this.preview.Any())
      {
        return;
      }

      foreach (var eval in this.preview)
      {
        if (eval is IAnalysisMeshEdgeControl)
        {
          var meshControl = eval as IAnalysisMeshEdgeControl;
          var edges = AmiMeshHelper.GetDisplayEdges(InteractionWindow.ActiveWindow, meshControl.Edges);
          CollectionHelper.AddUnique(this.edgeMeshControlPreview, edges);
        }

      }
    }


    #region Tool Guide Commands

    /// <summary>
    /// After each session command, the size panel is refreshed while the tool is active, the
    /// integration option is on, and neither helper has disabled command completion handling.
    /// </summary>
    private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
    {
      if (!this.IsActive || !IncubatorOptions.MelmedexMeshingIntegration || AmiMeshHelper.DisableCommandCompleted || MelmedexModelingModule.DisableCommandCompleted)
        return;
      this.SizeToolOptionsGroup.UpdateSizeOptionsGroupPanel(false);
    }

    #endregion Tool Guide Commands

    /// <summary>
    /// Shadows SelectedObjects.
    /// </summary>
    /// <param name="window">The window.</param>
    /// <returns>TRUE if possible conflict has been found.
    /// Conflict here is that either nominal or mesh
    /// attributes exist (include inherited ones).</returns>
    public static bool DoesSelectionOrAssociatedEntitiesHaveMeshData(IInteractionWindow window)
    {
      // Returns true at the first selected object with mesh data, and false for an empty selection
      // or when nothing matches; types not listed are skipped.
      if (!((IHasSelection)window.RootContext).Selection.Any())
        return false;

      foreach (IEvaluation eval in AmiToolHelper.GetValidMeshSelection(((IHasSelection)window.RootContext).Selection).ToList())
      {
        // Edges and faces count when an adjacent face is meshed, or when its parent body's
        // blocking mesh state is anything but UnMeshed.
        if (eval is INominalEdge)
        {
          INominalEdge dEdge = eval as INominalEdge;
          if (dEdge.Faces.Any(face => !AmiMeshHelper.IsTopologyNotMeshed(face)))
            return true;
          if (dEdge.Faces.Any(face => AmiMeshSettingsHelper.GetBlockingTopologyMeshState(face.Parent) != MelmedexMeshState.UnMeshed))
            return true;
          continue;
        }
        // Block edges and block faces return true without checking any mesh state.
        if (eval is IBlockEdge)
        {
          return true;
        }
        if (eval is IBlockFace)
        {
          return true;
        }

        if (eval is IAnalysisMeshEdgeControl)
        {
          IAnalysisMeshEdgeControl meshEdge = eval as IAnalysisMeshEdgeControl;
          if (meshEdge.Edges.SelectMany(edge => edge.Faces).Any(face => !AmiMeshHelper.IsTopologyNotMeshed(face)))
            return true;
          if (meshEdge.Edges.SelectMany(edge => edge.Faces)
            .Any(face => AmiMeshSettingsHelper.GetBlockingTopologyMeshState(face.Parent) != MelmedexMeshState.UnMeshed))
            return true;
          continue;
        }

        if (eval is INominalFace)
        {
          INominalFace dFace = eval as INominalFace;
          if (!AmiMeshHelper.IsTopologyNotMeshed(dFace))
            return true;
          if (AmiMeshSettingsHelper.GetBlockingTopologyMeshState(dFace.Parent) != MelmedexMeshState.UnMeshed)
            return true;
          continue;
        }

        if (eval is IAnalysisMeshFaceControl)
        {
          IAnalysisMeshFaceControl meshFace = eval as IAnalysisMeshFaceControl;
          if (meshFace.Faces.Any(face => !AmiMeshHelper.IsTopologyNotMeshed(face)))
            return true;
          if (meshFace.Faces.Any(face => AmiMeshSettingsHelper.GetBlockingTopologyMeshState(face.Parent) != MelmedexMeshState.UnMeshed))
            return true;
          continue;
        }

        // Bodies, beams and beam size controls are checked by their own mesh state against
        // UnMeshed.
        if (eval is INominalBody)
        {
          INominalBody dBody = eval as INominalBody;
          if (AmiMeshHelper.GetMeshStateOnBody(dBody) != MelmedexMeshState.UnMeshed)
            return true;
          if (AmiMeshSettingsHelper.GetBlockingTopologyMeshState(dBody) != MelmedexMeshState.UnMeshed)
            return true;
          continue;
        }

        if (eval is IBeam)
        {
          IBeam beam = eval as IBeam;
          if (AmiMeshHelper.GetMeshStateOnBeam(beam) != MelmedexMeshState.UnMeshed)
            return true;
          continue;
        }

        if (eval is IAnalysisMeshBeamSizeControl)
        {
          IAnalysisMeshBeamSizeControl meshBeam = eval as IAnalysisMeshBeamSizeControl;
          if (meshBeam.Beams.Any(bm => AmiMeshHelper.GetMeshStateOnBeam(bm) != MelmedexMeshState.UnMeshed))
            return true;
          continue;
        }

      }
      return false;
    }

    /// <summary>
    /// Simulates behavior of the last check for conflicts described here,
    /// moved to separate relatively-more-convenient function for optmization purposes.
    /// </summary>
    public bool HasConflicts()
    {
      if (!conflictsList.Any())
        return false;

      // A size conflict does not matter in Divisions mode, so only the other conflicts count. For
      // example, {ElementSize} gives false, while {ElementSize, Behavior} gives true.
      if (conflictsList.Contains(AnalysisSizeControlParameterType.ElementSize) 
              && ElementSizeMode == AnalysisEdgeControlSizeMode.Divisions)
      {
        return conflictsList.Any(c => c != AnalysisSizeControlParameterType.ElementSize);
      }
      // Likewise a division conflict is ignored in ElementSize mode; any other non-empty
      // combination counts as a conflict.
      if (conflictsList.Contains(AnalysisSizeControlParameterType.EdgeDivision) 
              && ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize)
      {
        return conflictsList.Any(c => c != AnalysisSizeControlParameterType.EdgeDivision);
      }

      return true;
    }

    /// <summary>
    /// Contains controls for block edge source bunching and copy to parallel, as well as control of bias options and its related options.
    /// </summary>
    public sealed partial class EdgeSizeControlToolOptions : DynamicToolOptionsPanelGroupBuilder
    {
      /// <summary>
      /// The group reaches into the handler's private state, such as selectionMode and
      /// sizeToolOptionsGroup, as well as its selection and conflict list.
      /// </summary>
      private AmiSizeControlToolHandler handler;
      private IOptionGroup biasTypeContainer;
      private IOptionGroup biasMethodContainer;
      private IOptionGroup biasFactorContainer;
      private IOptionGroup biasInputsContainer;
      private IOptionGroup blockEdgeInputContainer;
      private IOptionGroup sourceEdgeInputContainer;
      private IButtonOption noneButton;
      private IButtonOption linearButton;
      private IButtonOption linearLeftButton;
      private IButtonOption exponentialButton;
      private IButtonOption bellCurveButton;
      private IComboOption<string> biasMethod;

      private INumericInputOptionWithDefault biasFactorInput;
      private INumericInputOptionWithDefault rightHeightInput;
      private INumericInputOptionWithDefault leftHeightInput;
      private INumericInputOptionWithDefault rightGrowthRatioInput;
      private INumericInputOptionWithDefault leftGrowthRatioInput;

      /// <summary>
      /// These remember the last linear and exponential orientation, which FlipBiasDirection
      /// restores when a bias type conflict is present.
      /// </summary>
      private bool linearBiasLeft = false;
      private bool exponentialBiasIn = false;

      /// <summary>
      /// Bias type buttons, the bias method combo (the two strings BiasMethodConverter reads), the
      /// bias factor, the per-side heights and growth ratios, then the block edge and source edge
      /// buttons; each button is a command SetCommandHandlers binds while the group lives.
      /// </summary>
      public EdgeSizeControlToolOptions(IDynamicToolOptionsPanel panel, AmiSizeControlToolHandler handler)
        : base(panel)
      {
        this.handler = handler;
        // The index numbers the inputs in creation order: 0 for the method combo, 1 for the
        // factor, and 2 to 5 for the right and left heights and ratios.
        int index = 0;

        this.biasTypeContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
        this.noneButton = CreateButton("Ami.BiasNone");
        this.linearButton = CreateButton("Ami.BiasLinear");
        this.linearLeftButton = CreateButton("Ami.BiasLinearReverse");
        this.exponentialButton = CreateButton("Ami.BiasExponential");
        this.bellCurveButton = CreateButton("Ami.BiasBellCurve");
        this.biasTypeContainer.SubItems.AddRange(new IOption[] { this.noneButton, this.linearButton, this.linearLeftButton, this.exponentialButton, this.bellCurveButton });
        SubItems.Add(this.biasTypeContainer);

        this.biasMethodContainer = CreateItemContainer();
        // The two combo entries are the strings that BiasMethodConverter and
        // BiasMethodToStringConverter map to and from BiasOptions.
        this.biasMethod = CreateComboInput(this.biasMethodContainer.SubItems, () => Resources.AmiSizeBiasMethod, new[] { Resources.AmiSizeByFactor, Resources.AmiSizeByHeightAndRatio }, handler, index++);
        SubItems.Add(this.biasMethodContainer);

        this.biasFactorContainer = CreateItemContainer();
        this.biasFactorInput = CreateTextInputWithDefault(this.biasFactorContainer.SubItems, OptionValueType.PositiveDouble, () => Resources.AmiSizeControlBiasFactorLabel, handler, index++);
        SubItems.Add(this.biasFactorContainer);

        this.biasInputsContainer = CreateItemContainer();
        this.rightHeightInput = CreateTextInputWithDefault(this.biasInputsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.AmiSizeRightHeightLabel, handler, index++);
        this.rightGrowthRatioInput = CreateTextInputWithDefault(this.biasInputsContainer.SubItems, OptionValueType.PositiveDouble, () => Resources.AmiSizeRightGrowthRatioLabel, handler, index++);
        this.leftHeightInput = CreateTextInputWithDefault(this.biasInputsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.AmiSizeLeftHeightLabel, handler, index++);
        this.leftGrowthRatioInput = CreateTextInputWithDefault(this.biasInputsContainer.SubItems, OptionValueType.PositiveDouble, () => Resources.AmiSizeLeftGrowthRatioLabel, handler, index++);
        SubItems.Add(this.biasInputsContainer);

        this.blockEdgeInputContainer = CreateItemContainer();
        this.blockEdgeInputContainer.SubItems.Add(CreateButton("BlockEdgeCopyToParallel"));
        SubItems.Add(this.blockEdgeInputContainer);

        this.sourceEdgeInputContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);
        this.sourceEdgeInputContainer.SubItems.AddRange(new IOption[] { CreateButton("BlockEdgeLinkSourcePars"), CreateButton("BlockEdgeCopySourcePars") });
        SubItems.Add(this.sourceEdgeInputContainer);

        // Handlers are bound here and unbound in Dispose, so the group's commands work only while
        // the group exists.
        SetCommandHandlers(true);
      }

      /// <summary>
      /// Unbinds the commands before the base class disposes the panel items.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        SetCommandHandlers(false);
        base.Dispose(disposing);
      }


      /// <summary>
      /// Apply settings when controls change value.
      /// </summary>
      /// <param name="source">Options panel source.</param>
      public override void OnValueChanged(IOption source)
      {
        // Changes are ignored after disposal and while UndoManager reports IsRolling, so changes
        // coming from an undo are not treated as user edits.
        if (this.IsDisposed)
        {
          return;
        }

        if (UndoManager.Instance.IsRolling)
        {
          return;
        }

        if (!this.handler.SelectedObjects.Any())
        {
          return; // while editing something is selected?
        }

        // Any value change marks the size control as changed, which the complete command needs.
        this.handler.sizeToolOptionsGroup.SizeControlChanged = true;

        // Any changing parameter would clear the user's "no contradictive biasfactor" request
        // (Except Refresh function)
        if (source == this.BiasFactor)
        {
          this.handler.MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.EdgeBiasFactor);
        }

        // A method change updates BiasOptions and rebuilds the handles, because symmetric modes
        // drop some handles.
        if (source == this.biasMethod)
        {
          this.BiasOptions = this.BiasMethodConverter(this.biasMethod.Value);
          this.handler.CreateBiasDirectionHandles(this.handler.SelectedObjects.FirstOrDefault());
        }
        UpdateEdgeBiasOptionsGroupPanel();

        // Update controls and dimensions
        InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Visibility, false, false);
      }

      protected override string HeaderText
      {
        get { return Properties.Resources.AmiEdgeSizeControlToolOptionsGroupHeader; }
      }

      protected override Image HeaderImage
      {
        get { return Properties.ImageResources.ArcTool; }
      }

      /// <summary>
      /// Setting these does not refresh anything; the command handlers follow up with
      /// UpdateEdgeBiasOptionsGroupPanel themselves.
      /// </summary>
      public AnalysisMeshControlBiasType BiasType { get; set; }
      public BiasOptions BiasOptions { get; set; }
      public string BiasOptionsString
      {
        get { return this.biasMethod.Value; }
        set { this.biasMethod.Value = value; }
      }
      public INumericInputOptionWithDefault BiasFactor
      {
        get { return this.biasFactorInput; }
        set { this.biasFactorInput = value; }
      }
      public INumericInputOptionWithDefault LeftHeight
      {
        get { return this.leftHeightInput; }
        set { this.leftHeightInput = value; }
      }

      public INumericInputOptionWithDefault RightHeight
      {
        get { return this.rightHeightInput; }
        set { this.rightHeightInput = value; }
      }

      public INumericInputOptionWithDefault LeftGrowthRatio
      {
        get { return this.leftGrowthRatioInput; }
        set { this.leftGrowthRatioInput = value; }
      }

      public INumericInputOptionWithDefault RightGrowthRatio
      {
        get { return this.rightGrowthRatioInput; }
        set { this.rightGrowthRatioInput = value; }
      }
      /// <summary>
      /// Toggled by its command; UpdateParallelEdgePreview only collects parallel edges while this
      /// is On.
      /// </summary>
      public BlockEdgeCopyToParallel CopyToParallel { get; set; }
      public SourceEdgeBunchingOptions SourceEdgeBunching { get; set; }

      /// <summary>
      /// Enables the bias method combo and shows the copy-to-parallel button.
      /// </summary>
      public bool AnyBlockEdgeSelected { 
        get 
        {
            if (!this.handler.SelectedObjects.Any())
            {
                return false;
            }

            return this.handler.SelectedObjects.OfType<IBlockEdge>().Any();
        }
      }


      public bool AnySourceBlockEdgeSelected
      {
        get
        {
          if (!this.handler.SelectedSecondaryObjects.Any())
          {
            return false;
          }

          return this.handler.SelectedSecondaryObjects.OfType<IBlockEdge>().Any();
        }
      }
      public bool AnyNomEdgeSelected
      {
        get
        {
          if (!this.handler.SelectedObjects.Any())
          {
            return false;
          }

          return this.handler.SelectedObjects.OfType<INominalEdge>().Any();
        }
      }

      /// <summary>
      /// Mark the sizeToolOptionsGroup (if any) to reflect changing sizing options
      /// and refresh the scene.
      /// </summary>
      public void ApplyEdgeSizeControl()
      {
        // Nothing is created here: it only flags the change and redraws, and does nothing while
        // the size group is missing.
        if (this.handler.sizeToolOptionsGroup != null)
        {
          this.handler.sizeToolOptionsGroup.SizeControlChanged = true;
          InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Visibility, false, false);
        }
      }

      /// <summary>
      /// Binds or unbinds the five bias type commands and the three block edge commands as a set.
      /// </summary>
      private void SetCommandHandlers(bool add)
      {
        UICommandHelper.SetCommandHandlers("Ami.BiasNone",
          this.AmiBiasNone_Execute, this.AmiBiasNone_Update, add);
        UICommandHelper.SetCommandHandlers("Ami.BiasLinear",
          this.AmiBiasLinear_Execute, this.AmiBiasLinear_Update, add);
        UICommandHelper.SetCommandHandlers("Ami.BiasLinearReverse",
          this.AmiBiasLinearReverse_Execute, this.AmiBiasLinearReverse_Update, add);
        UICommandHelper.SetCommandHandlers("Ami.BiasExponential",
          this.AmiBiasExponential_Execute, this.AmiBiasExponential_Update, add);
        UICommandHelper.SetCommandHandlers("Ami.BiasBellCurve",
          this.AmiBiasBellCurve_Execute, this.AmiBiasBellCurve_Update, add);

        UICommandHelper.SetCommandHandlers("BlockEdgeCopyToParallel",
          this.BlockEdgeCopyToParallel_Execute, this.BlockEdgeCopyToParallel_Update, add);

        UICommandHelper.SetCommandHandlers("BlockEdgeLinkSourcePars",
          this.BlockEdgeLinkSourcePars_Execute, this.BlockEdgeLinkSourcePars_Update, add);

        UICommandHelper.SetCommandHandlers("BlockEdgeCopySourcePars",
          this.BlockEdgeCopySourcePars_Execute, this.BlockEdgeCopySourcePars_Update, add);
      }
      /// <summary>
      /// Both bias method commands set BiasOptions, refresh the panel, and mark the control changed
      /// when the selection is a valid edge size control selection.
      /// </summary>
      private void AmiBiasFactor_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        this.BiasOptions = BiasOptions.BiasFactor;
        this.UpdateEdgeBiasOptionsGroupPanel();
        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      private void AmiSmoothTransition_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        this.BiasOptions = BiasOptions.SmoothTransition;
        this.UpdateEdgeBiasOptionsGroupPanel();
        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      /// <summary>
      /// Disabled in source edge mode or when bias methods conflict; the command copies its image,
      /// text and hint from the smooth transition or bias factor command to show the current
      /// method.
      /// </summary>
      private void AmiBiasOptionsRoot_Update(object sender, EventArgs e)
      {
        var command = (UICommand)sender;
        command.Enabled = this.handler.selectionMode != SizeToolMode.SelectSourceEdge 
          && !this.handler.GetPropertiesWithConflict().Contains(AnalysisSizeControlParameterType.EdgeBiasMethods);

        if (this.BiasOptions == BiasOptions.SmoothTransition)
        {
          UICommand smoothTransitionUI = UICommandManager.Instance.GetUICommand("Ami.SmoothTransition");
          if (smoothTransitionUI != null)
          {
            command.Image = smoothTransitionUI.Image;
            command.Text = smoothTransitionUI.Text;
            command.Hint = smoothTransitionUI.Hint;
          }
        }
        else
        {
          UICommand biasFactorUI = UICommandManager.Instance.GetUICommand("Ami.BiasFactor");
          if (biasFactorUI != null)
          {
            command.Image = biasFactorUI.Image;
            command.Text = biasFactorUI.Text;
            command.Hint = biasFactorUI.Hint;
          }
        }

        this.Refresh();
      }

      /// <summary>
      /// Clearing the bias also resets the method to BiasFactor and resolves a bias type conflict.
      /// </summary>
      public void AmiBiasNone_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        this.BiasType = AnalysisMeshControlBiasType.None;
        this.BiasOptions = BiasOptions.BiasFactor;
        this.handler.MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.EdgeBiasType);
        this.UpdateEdgeBiasOptionsGroupPanel();
        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      private void AmiBiasNone_Update(object sender, EventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var command = (UICommand)sender;
        command.Visible = true;
        command.Enabled = !(this.handler.selectionMode == SizeToolMode.SelectSourceEdge);
        // A button only shows as checked when there is no bias type conflict, so a mixed selection
        // shows no bias type checked.
        command.Checked = (!this.handler.GetPropertiesWithConflict().Contains(AnalysisSizeControlParameterType.EdgeBiasType)
                           && BiasType == AnalysisMeshControlBiasType.None);
        this.Refresh();
      }

      /// <summary>
      /// Any type other than Left switches to Left without swapping; only the switch from Left to
      /// Right swaps the left and right parameters. For example, Exponential becomes Left with no
      /// swap.
      /// </summary>
      public void AmiBiasLinear_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var uiCommand = (UICommand)sender;
        bool hasConflicts = this.handler.GetPropertiesWithConflict()
          .Contains(AnalysisSizeControlParameterType.EdgeBiasType);
        // Resolving the conflict only when one exists has the same effect as calling
        // MarkPropertyConflictAsResolved unconditionally.
        if (this.BiasType == AnalysisMeshControlBiasType.Left)
        {
            this.BiasType = AnalysisMeshControlBiasType.Right;
            this.SwapBiasParameters();
            this.linearBiasLeft = false;
        }
        else
        {
            this.BiasType = AnalysisMeshControlBiasType.Left;
            this.linearBiasLeft = true;
        }

        if (hasConflicts)
          this.handler.MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.EdgeBiasType);

        this.UpdateEdgeBiasOptionsGroupPanel();
        this.handler.CreateBiasDirectionHandles(this.handler.SelectedObjects.FirstOrDefault());

        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      private void AmiBiasLinear_Update(object sender, EventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var command = (UICommand)sender;
        // This button is hidden while Right is active and the reverse button is shown only then,
        // so one linear button is visible at a time.
        command.Visible = (this.BiasType != AnalysisMeshControlBiasType.Right);
        command.Enabled = this.handler.selectionMode != SizeToolMode.SelectSourceEdge 
                    && !(this.BiasType == AnalysisMeshControlBiasType.Right);
        command.Checked = (!this.handler.GetPropertiesWithConflict().Contains(AnalysisSizeControlParameterType.EdgeBiasType)
                           && this.BiasType == AnalysisMeshControlBiasType.Left);
        this.Refresh();
      }

      public void AmiBiasLinearReverse_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var uiCommand = (UICommand)sender;
        bool hasConflicts = this.handler.GetPropertiesWithConflict()
          .Contains(AnalysisSizeControlParameterType.EdgeBiasType);
        // Mirrors the linear command: Right switches to Left with a swap, and any other type
        // becomes Right without one.
        if (this.BiasType == AnalysisMeshControlBiasType.Right)
        {
            this.BiasType = AnalysisMeshControlBiasType.Left;
            this.SwapBiasParameters();
            this.linearBiasLeft = true;
        }
        else
        {
            this.BiasType = AnalysisMeshControlBiasType.Right;
            this.linearBiasLeft = false;
        }

        if (hasConflicts)
          this.handler.MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.EdgeBiasType);

        this.UpdateEdgeBiasOptionsGroupPanel();
        this.handler.CreateBiasDirectionHandles(this.handler.SelectedObjects.FirstOrDefault());

        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      private void AmiBiasLinearReverse_Update(object sender, EventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var command = (UICommand)sender;
        command.Visible = (this.BiasType == AnalysisMeshControlBiasType.Right);
        command.Enabled = this.handler.selectionMode != SizeToolMode.SelectSourceEdge 
                     && this.BiasType == AnalysisMeshControlBiasType.Right;
        command.Checked = (!this.handler.GetPropertiesWithConflict().Contains(AnalysisSizeControlParameterType.EdgeBiasType)
                           && this.BiasType == AnalysisMeshControlBiasType.Right);
        this.Refresh();
      }

      public void AmiBiasExponential_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var uiCommand = (UICommand)sender;
        bool hasConflicts = this.handler.GetPropertiesWithConflict()
          .Contains(AnalysisSizeControlParameterType.EdgeBiasType);
        // Parameters are swapped only when coming from a bell curve that uses height and ratio.
        if (this.BiasType == AnalysisMeshControlBiasType.BellCurve 
                && this.BiasOptions == BiasOptions.HeightAndRatio)
        {
          this.SwapBiasParameters(); // switching bias types without symmetric bias does not require swap
        }

        this.BiasType = AnalysisMeshControlBiasType.Exponential;
        this.exponentialBiasIn = true;

        if (hasConflicts)
          this.handler.MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.EdgeBiasType);

        this.UpdateEdgeBiasOptionsGroupPanel();
        this.handler.CreateBiasDirectionHandles(this.handler.SelectedObjects.FirstOrDefault());

        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }

      }

      /// <summary>
      /// Unlike most update handlers here, this one and the bell curve one run without checking
      /// IsActive.
      /// </summary>
      private void AmiBiasExponential_Update(object sender, EventArgs e)
      {
        var command = (UICommand)sender;
        command.Visible = true;
        command.Enabled = !(this.handler.selectionMode == SizeToolMode.SelectSourceEdge);
        command.Checked = (!this.handler.GetPropertiesWithConflict().Contains(AnalysisSizeControlParameterType.EdgeBiasType)
                          && this.BiasType == AnalysisMeshControlBiasType.Exponential);
        this.Refresh();
      }

      /// <summary>
      /// Mirrors the exponential command, swapping only when leaving an exponential bias that uses
      /// height and ratio.
      /// </summary>
      public void AmiBiasBellCurve_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var uiCommand = (UICommand)sender;
        bool hasConflicts = this.handler.GetPropertiesWithConflict()
          .Contains(AnalysisSizeControlParameterType.EdgeBiasType);
        if (this.BiasType == AnalysisMeshControlBiasType.Exponential 
                && this.BiasOptions == BiasOptions.HeightAndRatio)
        {
          this.SwapBiasParameters(); // switching bias types without symmetric bias does not require swap
        }

        this.BiasType = AnalysisMeshControlBiasType.BellCurve;
        this.exponentialBiasIn = false;

        if (hasConflicts)
          this.handler.MarkPropertyConflictAsResolved(AnalysisSizeControlParameterType.EdgeBiasType);

        this.UpdateEdgeBiasOptionsGroupPanel();
        this.handler.CreateBiasDirectionHandles(this.handler.SelectedObjects.FirstOrDefault());

        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      private void AmiBiasBellCurve_Update(object sender, EventArgs e)
      {
        var command = (UICommand)sender;
        command.Visible = true;
        command.Enabled = !(this.handler.selectionMode == SizeToolMode.SelectSourceEdge);
        command.Checked = (!this.handler.GetPropertiesWithConflict().Contains(AnalysisSizeControlParameterType.EdgeBiasType)
                          && this.BiasType == AnalysisMeshControlBiasType.BellCurve);
        this.Refresh();
      }

      /// <summary>
      /// Toggle whether to copy to parallel edge blocks or not. Mark the sizing tool as changed
      /// to trigger dynamic preview updates (see renderer and window_selection changed functions).
      /// </summary>
      private void BlockEdgeCopyToParallel_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        // The toggle refreshes the parallel preview and marks the control changed, even when no
        // block edge is selected.
        this.CopyToParallel = this.CopyToParallel == BlockEdgeCopyToParallel.On
                                ? BlockEdgeCopyToParallel.Off
                                : BlockEdgeCopyToParallel.On;

        this.handler.UpdateParallelEdgePreview();

        this.handler.sizeToolOptionsGroup.SizeControlChanged = true;
        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      /// <summary>
      /// Update State.
      /// </summary>
      private void BlockEdgeCopyToParallel_Update(object sender, EventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        // Enabled and visible only while a block edge is selected.
        var command = (UICommand)sender;
        command.Enabled = this.AnyBlockEdgeSelected;
        command.Visible = this.AnyBlockEdgeSelected;
        command.Checked = this.CopyToParallel == BlockEdgeCopyToParallel.On;
      }

      /// <summary>
      /// Toggle whether to link source edge parameters or not. Mark the sizing tool as changed
      /// to trigger dynamic preview updates (see renderer and window_selection changed functions).
      /// </summary>
      private void BlockEdgeLinkSourcePars_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        // Link and copy toggle the same SourceEdgeBunching setting: link shows as checked when it
        // is On and copy when it is Off.
        this.SourceEdgeBunching = this.SourceEdgeBunching != SourceEdgeBunchingOptions.On
                                ? SourceEdgeBunchingOptions.On
                                : SourceEdgeBunchingOptions.Off;

        this.handler.CollectAllSourceEdges();
        if (this.AnyBlockEdgeSelected)
        {
          this.handler.sizeToolOptionsGroup.SizeControlChanged = true;
        }
        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      /// <summary>
      /// Update State.
      /// </summary>
      private void BlockEdgeLinkSourcePars_Update(object sender, EventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var command = (UICommand)sender;
        // Both source edge buttons are enabled and shown only in source edge mode.
        command.Enabled = this.handler.selectionMode == SizeToolMode.SelectSourceEdge;
        command.Visible = this.handler.selectionMode == SizeToolMode.SelectSourceEdge;
        command.Checked = this.SourceEdgeBunching == SourceEdgeBunchingOptions.On;
      }

      /// <summary>
      /// Toggle whether to copy source edge parameters or not. Mark the sizing tool as changed
      /// to trigger dynamic preview updates (see renderer and window_selection changed functions).
      /// </summary>
      private void BlockEdgeCopySourcePars_Execute(object sender, UICommandEventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        // Toggles the same setting as link, and refreshes the candidate source edges the same way.
        this.SourceEdgeBunching = this.SourceEdgeBunching != SourceEdgeBunchingOptions.Off
                                ? SourceEdgeBunchingOptions.Off
                                : SourceEdgeBunchingOptions.On;

        this.handler.CollectAllSourceEdges();
        if (this.AnyBlockEdgeSelected)
        {
          this.handler.sizeToolOptionsGroup.SizeControlChanged = true;
        }
        IEvaluation[] validEdges = this.handler.SelectedObjects.ToArray();
        var validEdgesList = validEdges.ToList();
        if (AmiMeshControlHelper.IsValidEdgeSizeControlSelection(validEdgesList))
        {
          this.ApplyEdgeSizeControl();
        }
      }

      /// <summary>
      /// Update State.
      /// </summary>
      private void BlockEdgeCopySourcePars_Update(object sender, EventArgs e)
      {
        if (!this.handler.IsActive)
        {
          return;
        }

        var command = (UICommand)sender;
        command.Enabled = this.handler.selectionMode == SizeToolMode.SelectSourceEdge;
        command.Visible = this.handler.selectionMode == SizeToolMode.SelectSourceEdge;
        command.Checked = this.SourceEdgeBunching == SourceEdgeBunchingOptions.Off;
      }

      /// <summary>
      /// Returns early without a window or root context, because GetPropertiesWithConflict and the
      /// selection reads need them.
      /// </summary>
      public void UpdateEdgeBiasOptionsGroupPanel()
      {
        if (this.handler.Window == null || this.handler.Window.RootContext == null)
          return;
        // The group is only shown in edge mode, and the rest of the refresh is skipped in other
        // modes.
        this.Visible = (this.handler.selectionMode == SizeToolMode.SelectEdges);

        if (this.handler.selectionMode != SizeToolMode.SelectEdges)
          return;

        this.UpdateEdgeBiasOptionsButtonItems();

        ICollection<AnalysisSizeControlParameterType> conflicts = this.handler.GetPropertiesWithConflict();

        // Every input is first hidden, disabled and cleared of its conflict mark, and then only
        // the inputs that fit the bias type and method are turned back on.
        this.biasTypeContainer.Visible = true;
        this.biasTypeContainer.Enabled = true;

        this.biasMethodContainer.Visible = false;
        this.biasMethodContainer.Enabled = false;

        this.biasFactorContainer.Visible = false;
        this.biasFactorInput.Enabled = false;
        this.biasFactorInput.HasConflicts = false;
        this.biasFactorContainer.Enabled = false;

        this.rightHeightInput.Visible = false;
        this.rightHeightInput.Enabled = false;
        this.rightHeightInput.HasConflicts = false;

        this.leftHeightInput.Visible = false;
        this.leftHeightInput.Enabled = false;
        this.leftHeightInput.HasConflicts = false;

        this.rightGrowthRatioInput.Visible = false;
        this.rightGrowthRatioInput.Enabled = false;
        this.rightGrowthRatioInput.HasConflicts = false;

        this.leftGrowthRatioInput.Visible = false;
        this.leftGrowthRatioInput.Enabled = false;
        this.leftGrowthRatioInput.HasConflicts = false;

        this.biasInputsContainer.Visible = false;
        this.biasInputsContainer.Enabled = false;

        // The combo text is synced before the early return, so it matches BiasOptions even while
        // its container is hidden.
        if (this.biasMethod.Value != this.BiasMethodToStringConverter(this.BiasOptions))
        {
          this.biasMethod.Value = this.BiasMethodToStringConverter(this.BiasOptions);
        }

        // A bias type conflict or no bias leaves only the type buttons visible.
        if (conflicts.Contains(AnalysisSizeControlParameterType.EdgeBiasType)
          || this.BiasType == AnalysisMeshControlBiasType.None)
        {
          return;
        }

        this.biasMethodContainer.Visible = true;
        this.biasMethodContainer.Enabled = true;
        // The method combo is visible for any bias, but only editable when a block edge is
        // selected.
        this.biasMethod.Enabled = (this.AnyBlockEdgeSelected);
        // On a factor conflict the field is emptied and flagged instead of showing one of the
        // differing values.
        if (this.BiasOptions == BiasOptions.BiasFactor)
        {
          this.biasFactorContainer.Visible = true;
          this.biasFactorContainer.Enabled = this.biasFactorInput.Enabled = true;

          if (conflicts.Contains(AnalysisSizeControlParameterType.EdgeBiasFactor))
          {
            this.biasFactorInput.ClearValue();
            this.biasFactorInput.HasConflicts = true;
          }
        }
        // Height and ratio inputs appear per side: the right side for Right, the left side for
        // Left, and both sides for exponential and bell curve.
        if (this.BiasOptions == BiasOptions.HeightAndRatio)
        {
          // values have been cleared and can't be resurrected!
          if (this.biasMethod.Value != this.BiasMethodToStringConverter(this.BiasOptions))
          {
            this.biasMethod.Value = this.BiasMethodToStringConverter(this.BiasOptions);
          }
          if (this.BiasType == AnalysisMeshControlBiasType.Right) // linear right
          {
            this.biasInputsContainer.Visible = this.biasInputsContainer.Enabled = true;
            this.rightHeightInput.Visible = this.rightHeightInput.Enabled = true;
            this.rightGrowthRatioInput.Visible = this.rightGrowthRatioInput.Enabled = true;

            this.leftHeightInput.Visible = this.leftHeightInput.Enabled = false;
            this.leftGrowthRatioInput.Visible = this.leftGrowthRatioInput.Enabled = false;

            this.biasFactorContainer.Visible = this.biasFactorContainer.Enabled = false;
          }
          if (this.BiasType == AnalysisMeshControlBiasType.Left) // linear left
          {
            this.biasInputsContainer.Visible = this.biasInputsContainer.Enabled = true;
            this.rightHeightInput.Visible = this.rightHeightInput.Enabled = false;
            this.rightGrowthRatioInput.Visible = this.rightGrowthRatioInput.Enabled = false;

            this.leftHeightInput.Visible = this.leftHeightInput.Enabled = true;
            this.leftGrowthRatioInput.Visible = this.leftGrowthRatioInput.Enabled = true;

            this.biasFactorContainer.Visible = this.biasFactorContainer.Enabled = false;
          }
          if (this.BiasType == AnalysisMeshControlBiasType.Exponential 
                  || this.BiasType == AnalysisMeshControlBiasType.BellCurve)
          {
            this.biasInputsContainer.Visible = this.biasInputsContainer.Enabled = true;
            this.rightHeightInput.Visible = this.rightHeightInput.Enabled = true;
            this.rightGrowthRatioInput.Visible = this.rightGrowthRatioInput.Enabled = true;

            this.leftHeightInput.Visible = this.leftHeightInput.Enabled = true;
            this.leftGrowthRatioInput.Visible = this.leftGrowthRatioInput.Enabled = true;

            this.biasFactorContainer.Visible = this.biasFactorContainer.Enabled = false;
          }
        }

        this.Refresh();
      }

      /// <summary>
      /// Refresh the state of the bias type commands.
      /// </summary>
      private void UpdateEdgeBiasOptionsButtonItems()
      {

        var commandItems = new List<UICommand>();
        commandItems.Add(UICommandManager.Instance.GetUICommand("Ami.BiasNone"));
        commandItems.Add(UICommandManager.Instance.GetUICommand("Ami.BiasLinear"));
        commandItems.Add(UICommandManager.Instance.GetUICommand("Ami.BiasLinearReverse"));
        commandItems.Add(UICommandManager.Instance.GetUICommand("Ami.BiasExponential"));
        commandItems.Add(UICommandManager.Instance.GetUICommand("Ami.BiasBellCurve"));

        // IsUICommandEnabled is called for each of the five bias commands that exist, skipping
        // missing ones and ignoring missing handlers.
        foreach (UICommand uiCommand in commandItems.Where(item => item != null))
        {
          UICommandManager.Instance.IsUICommandEnabled(uiCommand, ignoreMissingCommandHandlers: true);
        }

        UICommand linearUI = UICommandManager.Instance.GetUICommand("Ami.BiasLinear");
        UICommand exponentialUI = UICommandManager.Instance.GetUICommand("Ami.BiasExponential");
        UICommand bellCurveUI = UICommandManager.Instance.GetUICommand("Ami.BiasBellCurve");
      }

      /// <summary>
      /// Without a type conflict, Left and Right swap with their parameters, and Exponential and
      /// BellCurve swap with parameters only under height and ratio. With a conflict, the
      /// remembered orientation is restored; for example, Right with linearBiasLeft true becomes
      /// Left.
      /// </summary>
      public void FlipBiasDirection()
      {
        bool hasConflicts = this.handler.GetPropertiesWithConflict().Contains(AnalysisSizeControlParameterType.EdgeBiasType);
        if (!hasConflicts && this.BiasType == AnalysisMeshControlBiasType.Left)
        {
          this.BiasType = AnalysisMeshControlBiasType.Right;
          this.linearBiasLeft = false;
          this.SwapBiasParameters();
        }
        else if (!hasConflicts && this.BiasType == AnalysisMeshControlBiasType.Right)
        {
          this.BiasType = AnalysisMeshControlBiasType.Left;
          this.linearBiasLeft = true;
          this.SwapBiasParameters();
        }
        else if (!hasConflicts && this.BiasType == AnalysisMeshControlBiasType.Exponential)
        {
          this.BiasType = AnalysisMeshControlBiasType.BellCurve;
          this.exponentialBiasIn = true;
          if (this.BiasOptions == BiasOptions.HeightAndRatio)
            this.SwapBiasParameters();
        }
        else if (!hasConflicts && this.BiasType == AnalysisMeshControlBiasType.BellCurve)
        {
          this.BiasType = AnalysisMeshControlBiasType.Exponential;
          this.exponentialBiasIn = false;
          if (this.BiasOptions == BiasOptions.HeightAndRatio)
            this.SwapBiasParameters();
        }
        else if (this.BiasType == AnalysisMeshControlBiasType.BellCurve 
                              || this.BiasType == AnalysisMeshControlBiasType.Exponential)
        {
          // With a conflict present, the type is set from the remembered flag rather than flipped,
          // and no parameters are swapped.
          this.BiasType = this.exponentialBiasIn 
            ? AnalysisMeshControlBiasType.BellCurve
            : AnalysisMeshControlBiasType.Exponential;
        }
        else if (this.BiasType == AnalysisMeshControlBiasType.Right 
                             || this.BiasType == AnalysisMeshControlBiasType.Left)
        {
          this.BiasType = this.linearBiasLeft
            ? AnalysisMeshControlBiasType.Left
            : AnalysisMeshControlBiasType.Right;
        }
      }

      /// <summary>
      /// Unknown strings map to BiasFactor; for example, an empty combo value gives BiasFactor.
      /// </summary>
      public BiasOptions BiasMethodConverter(string biasMethodValue)
      {
        if (biasMethodValue == Resources.AmiSizeByFactor)
          return BiasOptions.BiasFactor;
        if (biasMethodValue == Resources.AmiSizeByHeightAndRatio)
          return BiasOptions.HeightAndRatio;
        // Default choice is Bias factor.
        return BiasOptions.BiasFactor;
      }

      /// <summary>
      /// Any option other than HeightAndRatio, such as SmoothTransition, is shown with the factor
      /// string.
      /// </summary>
      public string BiasMethodToStringConverter(BiasOptions biasMethod)
      {
        if (biasMethod == BiasOptions.BiasFactor)
          return Resources.AmiSizeByFactor;
        if (biasMethod == BiasOptions.HeightAndRatio)
          return Resources.AmiSizeByHeightAndRatio;
        // Default choice is Bias factor.
        return Resources.AmiSizeByFactor;
      }

      /// <summary>
      /// Exchanges the left and right heights and growth ratios through their Value fields; the
      /// bias factor is left unchanged.
      /// </summary>
      public void SwapBiasParameters()
      {
        var tempDoubleLeft = this.RightHeight.Value;
        this.RightHeight.Value = this.LeftHeight.Value;
        this.LeftHeight.Value = tempDoubleLeft;
        tempDoubleLeft = this.RightGrowthRatio.Value;
        this.RightGrowthRatio.Value = this.LeftGrowthRatio.Value;
        this.LeftGrowthRatio.Value = tempDoubleLeft;
      }
    }
  }
}
