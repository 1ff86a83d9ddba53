/*
 * Holds the design window's state and exposes its single design context. The body-section
 * properties compute sections from the root part and section plane into ref-passed cache fields,
 * and DestroyBodySections and ClearCachedExplicitSections drop those caches. Most accessors that
 * read designContext are guarded by IsComplete and return null, false, "..." or true until
 * Complete has run. Context lookups hand out a one-entry collection or dictionary built from
 * designContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// The graphics window.
  /// </summary>
  public partial class DesignWindow : GraphicsWindow, IHasDesignContexts, IInteractionWindow, IDesignWindow
  {
    /// <summary>
    /// Starts enabled only when the SpecialResultsTab incubator option is off.
    /// </summary>
    private bool isShowAdjacentEnabled = !IncubatorOptions.SpecialResultsTab;

    /// <summary>
    /// Color.Empty means the window has no colour of its own and the user setting applies; the two
    /// gradient colours follow the same rule.
    /// </summary>
    private Color backgroundColor = Color.Empty;

    private Color backgroundGradientColor1 = Color.Empty;

    private Color backgroundGradientColor2 = Color.Empty;

    private IDesignSection designSection;

    private IDesignSection[] bodySectionResults;

    private CrossSectionDesignSection[] cachedExplicitSections;

    private IDesignContext designContext;

    private readonly IMoniker<IPart> rootPartMoniker;

    /// <summary>
    /// Fixed defaults that ResetHomeProjection restores the home views to.
    /// </summary>
    private Matrix[] firstAngleProjection;

    private Matrix[] thirdAngleProjection;

    /// <summary>
    /// Per-scene home views for each standard, indexed by scene index and edited by
    /// SetHomeProjection.
    /// </summary>
    private Projection[] firstAngleViews;

    private Projection[] thirdAngleViews;

    private ViewArrangement viewArrangement;

    private readonly MultiViewProjection multiViewProjection;

    private bool showRedlineChangedFaceColors;

    private readonly DesignSectionSketchList sectionSketches;

    /// <summary>
    /// Set by GetRenderList; while it is null the walk methods return nothing.
    /// </summary>
    private RenderListBuildData cachedRenderData;

    private GradientType gradientType;

    private bool showAllAnnotations;

    /// <summary>
    /// Uses the default design hatch settings through the provider struct, and passes the cache
    /// fields by reference so the helper can update them.
    /// </summary>
    protected internal override IDesignSection[] BodySectionsCore
    {
      get
      {
        GetBodySections<DesignHatchSettingsProvider>(RootPart, default(DesignHatchSettingsProvider), SectionPlaneInSectionSpace, ref designSection, ref bodySectionResults, ref cachedExplicitSections);
        return bodySectionResults;
      }
    }

    protected internal override IDesignSection DesignSectionCore
    {
      get
      {
        GetDesignSectionCore<DesignHatchSettingsProvider>(RootPart, default(DesignHatchSettingsProvider), SectionPlaneInSectionSpace, ref designSection);
        return designSection;
      }
    }

    /// <summary>
    /// Skipped when there is no root part, which includes a window that is not yet complete.
    /// </summary>
    protected override void DoUpdateBodySectionsCore()
    {
      if (RootPart == null)
      {
        return;
      }
      DoUpdateBodySections(RootPart, DefaultHatchSettingsProxy.DefaultDesignSettings, SectionPlaneInSectionSpace, ref designSection, ref bodySectionResults, ref cachedExplicitSections);
    }

    protected override void DestroyBodySections()
    {
      bodySectionResults = null;
      designSection = null;
      ClearCachedExplicitSections();
    }

    private void ClearCachedExplicitSections()
    {
      cachedExplicitSections = null;
    }

    /// <summary>
    /// Before completion every item is accepted; after that an item must pass the base check and be
    /// selectable within the root part.
    /// </summary>
    protected override bool ValidateItemForMirrorDisplay(IEvaluation eval)
    {
      if (!IsComplete)
      {
        return true;
      }
      if (!base.ValidateItemForMirrorDisplay(eval))
      {
        return false;
      }
      if (!DesignContext.IsSelectableInContext(designContext.RootPart, eval))
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Only when the root has exactly one component does that component's source occurrence become
    /// the current part.
    /// </summary>
    public void MakeDefaultComponentCurrent()
    {
      if (CollectionHelper.TryGetSingleMember(designContext.RootPart.Components, out var member))
      {
        designContext.CurrentPart = member.SourceOccurrence;
      }
    }

    /// <summary>
    /// After a reset the section is shown only when no part in the design has any bodies; a design
    /// with no parts also counts as empty.
    /// </summary>
    public void Reset()
    {
      base.Reset();
      bool value = DesignIsEmpty(designContext.RootPart.Parent);
      ShowSection = value;
    }

    private static bool DesignIsEmpty(IDesign des)
    {
      return des.GetChildren<IPart>().All((IPart part) => !part.WalkAllBodies.Any());
    }

    internal IDerivedValue CurrentDerivedValue
    {
      get
      {
        return base.CurrentDerivedValue;
      }
      set
      {
        base.CurrentDerivedValue = value;
      }
    }

    public ICollection<IDesignContext> DesignContexts
    {
      get
      {
        CheckDisposed();
        return CollectionHelper.Create(designContext);
      }
    }

    /// <summary>
    /// Succeeds only for the root part of the single design context.
    /// </summary>
    public bool TryGetDesignContext(IPart part, out IDesignContext context)
    {
      CheckDisposed();
      if (designContext != null && designContext.RootPart == part)
      {
        context = designContext;
        return true;
      }
      return TryGetHelper.Failed(out context);
    }

    /// <summary>
    /// Marks the root part as its own configurable root on every read, as GetRenderList does.
    /// </summary>
    public override IRootContext RootContext
    {
      get
      {
        IPart rootPart = RootPart;
        if (rootPart != null)
        {
          rootPart.ConfigurableRoot = rootPart;
        }
        return (IRootContext)designContext;
      }
    }

    public override IDictionary<IEvaluation, IInteractionContext> Contexts
    {
      get
      {
        CheckDisposed();
        if (designContext == null)
        {
          return Collections.EmptyDictionary<IEvaluation, IInteractionContext>.Default;
        }
        return new LittleDictionary<IEvaluation, IInteractionContext>
        {
          { designContext.Object, designContext }
        };
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal ISnapManager SnapManager
    {
      get
      {
        return base.SnapManager;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal ModificationOptions ModificationOptions
    {
      get
      {
        return base.ModificationOptions;
      }
      set
      {
        base.ModificationOptions = value;
      }
    }

    /// <summary>
    /// No hinted views are offered for any ray.
    /// </summary>
    public override IEnumerable<IEvaluation> GetHintedViews(ICursorRay ray)
    {
      yield break;
    }

    public override bool ObjectIsDeleted
    {
      get
      {
        if (!IsComplete)
        {
          return false;
        }
        return designContext.RootPart.IsDeleted;
      }
    }

    public override IEvalSpace Object
    {
      get
      {
        return RootPart;
      }
    }

    public override IHasVisualOverride VisualOverrides
    {
      get
      {
        return null;
      }
    }

    public IPart RootPart
    {
      get
      {
        if (!IsComplete)
        {
          return null;
        }
        return designContext.RootPart;
      }
    }

    protected override string DefaultDisplayName
    {
      get
      {
        if (!IsComplete)
        {
          return "...";
        }
        return Part.GetPartName(designContext.RootPart, true);
      }
    }

    /// <summary>
    /// The clone gets no persistent id and the same visibility as this window.
    /// </summary>
    public override GraphicsWindow Clone()
    {
      IPart rootPart = designContext.RootPart;
      return new DesignWindow(rootPart.Moniker, rootPart.Context, base.ToolContext, null, Visible);
    }

    public override string NameToJournal
    {
      get
      {
        return $"DesignWindow:{Id}";
      }
    }

    public override bool IsShowAdjacentEnabled => isShowAdjacentEnabled;

    public override void EnableShowAdjacent(bool enable, bool updateScenes)
    {
      if (isShowAdjacentEnabled != enable)
      {
        isShowAdjacentEnabled = enable;
        if (updateScenes)
        {
          UpdateScenes(UpdateSceneType.Bodies);
        }
      }
    }

    /// <summary>
    /// Records the camera of each of the window's views, so that when the window is opened again
    /// (undoing its close) its views are put back as they were.
    /// </summary>
    public void AddWindowStateUndoActions(UndoActionType type)
    {
      foreach (GraphicsScene scene in Scenes)
        Session.AddUndoAction(new UndoTransformCamera(Id, scene.SceneIndex), type);
    }
  }
}
