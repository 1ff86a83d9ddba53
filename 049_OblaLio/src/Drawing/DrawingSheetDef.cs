/*
 * Holds a drawing sheet's stored data, namely its paper width and height, its rendering mode, its
 * per-view visibility switch and the release it was created in, together with its serialization,
 * undo backups and evaluation as a DrawingSheet. Saving names DrawingSheetDef_v1 as the load type,
 * SetObjectData copies that type's fields back, and OnDeserialization turns an obsolete scale into
 * a SheetScaleDef child when the sheet has none. MovePaperSizesToSheets fills zero sizes from the
 * parent drawing's obsolete fields. The property setters skip unchanged values and record an undo
 * backup before changing a field. After an update, PostUpdate can merge per-view visibility
 * overrides that agree across every view into one override without a view.
 */
#region Using directives

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Sketch;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace OblaLio.Drawing
{
  [FamilyHead]
  [Lightweight]
  [Serializable]
  public class DrawingSheetDef : DefinitionWithUpdate, ISerializable, IDeserializationCallback, IDrawingSheetDef, ISketchDef
  {
    /// <summary>
    /// A width or height of exactly 0 is treated as never set and is filled from the parent
    /// drawing's obsolete field of the same name, but only when that value is a double; otherwise
    /// it stays 0.
    /// </summary>
    public static void MovePaperSizesToSheets(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
    {
      foreach (DrawingSheetDef sheetDef in Walk.Filter<DrawingSheetDef>(doc.Definitions))
      {
        if (sheetDef.height == 0)
        {
          IDrawingDef drawingDef = sheetDef.Parent;
          object val = obsoleteFields.Get(drawingDef, "height");
          if (val != null && val is double)
            sheetDef.height = (double)val;
        }
        if (sheetDef.width == 0)
        {
          IDrawingDef drawingDef = sheetDef.Parent;
          object val = obsoleteFields.Get(drawingDef, "width");
          if (val != null && val is double)
            sheetDef.width = (double)val;
        }
      }
    }

    protected internal DrawingSheetDef(IDeserializationProxy proxy) : base(proxy) { }

    /// <summary>
    /// The obsolete scale and scale format are not written here; SetObjectData reads them only from
    /// the proxy's data.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue("viewSpecificVisibilityEnabled", viewSpecificVisibilityEnabled);
      info.AddValue("renderingMode", (object)renderingMode);
      info.AddValue("width", width);
      info.AddValue("height", height);
      info.AddValue("createdInVersion", createdInVersion);
      DeserializationProxy.SetType(info, typeof(DrawingSheetDef_v1));
    }
    internal void SetObjectData(DrawingSheetDef_v1 data)
    {
      obsoleteScale = data.scale;
      obsoleteScaleFormat = data.scaleFormat;
      viewSpecificVisibilityEnabled = data.viewSpecificVisibilityEnabled;
      renderingMode = data.renderingMode;
      width = data.width;
      height = data.height;
      createdInVersion = data.createdInVersion;
    }
    public void OnDeserialization(object sender)
    {
      // A sheet with no scale of its own falls back to the parent drawing's obsolete scale, which
      // is only read when the parent is a concrete DrawingDef.
      if (obsoleteScale == 0)
      {
        DrawingDef drawingDef = DrawingDef as DrawingDef;
        if (drawingDef != null && drawingDef.ObsoleteScale != 0.0)
          obsoleteScale = drawingDef.ObsoleteScale;
      }
      // The child-count check keeps a sheet that already has a scale definition from getting a
      // second one; the new SheetScaleDef is created with this sheet as its parent and is not kept
      // in a local.
      if (obsoleteScale != 0 && ((IDefinition)this).GetChildren<ISheetScaleDef>().Count < 1)
        new SheetScaleDef(this, obsoleteScale, false, obsoleteScaleFormat);
    }

    /// <summary>
    /// New sheets record a fixed creation release; loaded sheets take theirs from the saved data
    /// and clones copy it.
    /// </summary>
    public DrawingSheetDef(IDrawingDef parent) : base(parent)
      => this.createdInVersion = 600;


    /// <summary>
    /// Copies every stored field except the pending-check flag, which therefore starts false in the
    /// copy; Clone relies on this constructor.
    /// </summary>
    protected DrawingSheetDef(DrawingSheetDef other) : base(other)
    {
      this.obsoleteScale = other.obsoleteScale;
      this.obsoleteScaleFormat = other.obsoleteScaleFormat;
      this.viewSpecificVisibilityEnabled = other.viewSpecificVisibilityEnabled;
      this.renderingMode = other.renderingMode;
      this.width = other.width;
      this.height = other.height;
      this.createdInVersion = other.createdInVersion;
    }

    public IDrawingDef Parent { get { return (IDrawingDef)IDefinition.Parent; } }


    IHasVisualOverrideEvaluation IHasVisualOverrideEvaluationDef.GetEvaluation(IEvalContext context) => GetEvaluation(context);



    //ViewSpecificVisibility
    public void EnableViewSpecificVisibility()
    {
      // Enabling twice is a no-op with no backup; the backup comes before the change so undo
      // restores the disabled state.
      if (viewSpecificVisibilityEnabled)
        return;
      Backup();
      viewSpecificVisibilityEnabled = true;
    }
    public bool ViewSpecificVisibilityEnabled { get { return viewSpecificVisibilityEnabled; } }
    /// <summary>
    /// Only requests the check; the work happens in PostUpdate during a later update, which then
    /// clears the request.
    /// </summary>
    public void CheckForObsoleteViewSpecificVisibilityRequired() { CheckForCollapsedViewSpecificVisibilityOnNextUpdate = true; }
    private bool CheckForCollapsedViewSpecificVisibilityOnNextUpdate
    {
      get { return checkForCollapsedViewSpecificVisibilityOnNextUpdate; }
      set
      {
        if (checkForCollapsedViewSpecificVisibilityOnNextUpdate == value)
          return;
        // The incremental backup holds the old flag value so undo can restore it.
        BackupIncremental(delegate { return new BackupCheckForCollapsedViewSpecificVisibilityOnNextUpdate(this.Document, this); });
        checkForCollapsedViewSpecificVisibilityOnNextUpdate = value;
      }
    }
    /// <summary>
    /// Captures the flag when created; GetRedoAction captures the current value before Apply
    /// restores the saved one, so undo and redo can swap the two values.
    /// </summary>
    class BackupCheckForCollapsedViewSpecificVisibilityOnNextUpdate : BackupDefinition<DrawingSheetDef>
    {
      public BackupCheckForCollapsedViewSpecificVisibilityOnNextUpdate(IDocument doc, DrawingSheetDef def) : base(doc, def)
      {
        this.checkForCollapsedViewSpecificVisibilityOnNextUpdate = def.checkForCollapsedViewSpecificVisibilityOnNextUpdate;
      }

      public override IUndoAction GetRedoAction()
      {
        return new BackupCheckForCollapsedViewSpecificVisibilityOnNextUpdate(Document, Definition);
      }

      public override void Apply()
      {
        base.Apply();
        // Writes the field directly, not through the property, so restoring does not record yet
        // another backup.
        Definition.checkForCollapsedViewSpecificVisibilityOnNextUpdate = checkForCollapsedViewSpecificVisibilityOnNextUpdate;
      }

      private readonly bool checkForCollapsedViewSpecificVisibilityOnNextUpdate;
    }

    /// <summary>
    /// All sheets share the key of the post-update worker that CreateDefinitionUpdateWorker
    /// returns.
    /// </summary>
    static DrawingSheetDef() { definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithPostUpdate.StaticKey; }
    public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
    {
      return DefaultDefinitionUpdateWorkerWithPostUpdate.CreateWorker();
    }
    public override DefinitionUpdateWorkerKey UpdateWorkerKey { get { return definitionUpdateWorkerKey; } }
    /// <summary>
    /// Hides the base PostUpdate; it runs the check for each attribute table child only when
    /// requested, then clears the request through the property so the clearing is backed up too.
    /// </summary>
    new public void PostUpdate()
    {
      if (CheckForCollapsedViewSpecificVisibilityOnNextUpdate)
      {
        foreach (IAttributeTableDef tableDef in GetChildren<IAttributeTableDef>())
          CheckForCollapsedViewSpecificVisibility(tableDef);
        CheckForCollapsedViewSpecificVisibilityOnNextUpdate = false;
      }
    }
    private void CheckForCollapsedViewSpecificVisibility(IAttributeTableDef tableDef)
    {
      // Returns at once unless view-specific visibility is enabled, although PostUpdate still
      // clears the request afterwards.
      if (!ViewSpecificVisibilityEnabled)
        return;
      // Maps each pair of path below the view and object id to the shared visibility value and the
      // number of entries carrying it; a null value with -1 marks a key that must not be merged.
      Dictionary<Pair<InstanceMonikerList, ObjectId>, Pair<VisibilityAttribute, int>> map
        = new Dictionary<Pair<InstanceMonikerList, ObjectId>, Pair<VisibilityAttribute, int>>();
      InstanceMonikerList prevList = null;
      InstanceMonikerList baseId = null;
      foreach (KeyValuePair<Pair<InstanceMonikerList, ObjectId>, VisibilityAttribute> kvp in tableDef.WalkOverrideAttributesByObjectId<VisibilityAttribute>())
      {
        InstanceMonikerList list = kvp.Key.First;
        IDrawingViewDef drawingViewDef;
        // Entries whose first moniker does not resolve to a drawing view are skipped.
        if (list == null || list.Count < 1 || list[0] == null || !Definition.TryGetDefinition(Document, list[0], out drawingViewDef))
          continue;
        InstanceMonikerList idBase;
        // When an entry has the same list as the previous one, the sub-list without the leading
        // view is reused instead of being built again.
        if (list == prevList)
          idBase = baseId;
        else
        {
          prevList = list;
          idBase = baseId = list.CreateSubList(1, list.Count - 1);
        }
        Pair<InstanceMonikerList, ObjectId> pair = new Pair<InstanceMonikerList, ObjectId>(idBase, kvp.Key.Second);
        // An override made through a view on another sheet blocks merging for that key; the lookup
        // below then finds the null marker and leaves it in place.
        if (drawingViewDef.Parent != this)
          map[pair] = new Pair<VisibilityAttribute, int>(null, -1);
        Pair<VisibilityAttribute, int> existing;
        // A first sighting starts a count of 1, the same value again adds one, a different value
        // marks the key as not mergeable, and a marked key stays marked.
        if (!map.TryGetValue(pair, out existing))
          map[pair] = new Pair<VisibilityAttribute, int>(kvp.Value, 1);
        else if (existing.First != null)
        {
          if (existing.First != kvp.Value)
            map[pair] = new Pair<VisibilityAttribute, int>(null, -1);
          else
            map[pair] = new Pair<VisibilityAttribute, int>(kvp.Value, existing.Second + 1);
        }
      }

      if (map.Count < 1)
        return;

      IList<IDrawingViewDef> drawingViews = GetChildren<IDrawingViewDef>();
      int numberOfViews = drawingViews.Count;
      int numbersFound = 0;
      foreach (KeyValuePair<Pair<InstanceMonikerList, ObjectId>, Pair<VisibilityAttribute, int>> pair in map)
      {
        Pair<VisibilityAttribute, int> tableData = pair.Value;
        Pair<InstanceMonikerList, ObjectId> viewData = pair.Key;
        // Merges only when the count equals this sheet's number of views: an object hidden by the
        // same attribute in 3 of 3 views gives 3 and is merged, while 2 of 3 is skipped.
        if (tableData.First == null || tableData.Second < numberOfViews || tableData.Second > numberOfViews)
          continue;
        foreach (IDrawingViewDef viewDef in drawingViews)
        {
          InstanceMonikerList id;
          // Rebuilds each view's full path by putting that view's moniker in front of the shared
          // sub-path, the same shape the entries were read in.
          id = InstanceMonikerList.Create(CompoundList<IMoniker<IInstance>>.Create(new IMoniker<IInstance>[] { new BasicMoniker<IInstance>(viewDef) }, viewData.First));
          tableDef.RemoveAttribute(id, viewData.Second, tableData.First);
        }
        // The single override is stored on the path without a view, replacing the per-view entries
        // just removed.
        tableDef.SetAttribute(viewData.First, viewData.Second, tableData.First);
        numbersFound++;
      }
    }

    public IUsageCount UsageCount
    {
      get
      {
        // Returns null when the parent is not a concrete DrawingDef.
        DrawingDef parent = Parent as DrawingDef;
        if (((object)parent) == null) return null;
        return parent.UsageCount;
      }
    }

    ISketchCurveContainer ISketchCurveContainerDef.GetEvaluation(IEvalContext context) => (ISketchCurveContainer)IDefinition.GetEvaluation(context);

    ISketch ISketchDef.GetEvaluation(IEvalContext context) => (ISketch)IDefinition.GetEvaluation(context);

    /// <summary>
    /// A sheet is always sketched on the XY plane.
    /// </summary>
    IPlane ISketchDef.Plane => Plane.PlaneXY;

    /// <summary>
    /// Sheets cannot be transformed or scaled through these interfaces; both calls throw.
    /// </summary>
    void ITransformable.Transform(Matrix trans) => throw new NotSupportedException();

    void IScalable.Scale(NonUniformScale scale) => throw new NotSupportedException();

    #region Private Members

    IEvalSpace IEvalSpaceDef.GetEvaluation(IEvalContext context) { return GetEvaluation(context); }
    public IDrawingSheet GetEvaluation(IEvalContext context) { return (IDrawingSheet)base.GetEvaluation(context); }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context) { return new DrawingSheet(context, this); }

    public sealed override IDefinition Clone() { return new DrawingSheetDef(this); }

    private IDrawingDef DrawingDef { get { return (IDrawingDef)IDefinition.Parent; } }

    #endregion

    public RenderingMode? RenderingMode
    {
      get
      {
        // Stored as a nullable ExtensibleEnum and converted on the way in and out; null means no
        // mode is stored.
        ExtensibleEnum<RenderingMode>? value = renderingMode;
        if (value != null)
          return (RenderingMode)value.GetValueOrDefault();
        return null;
      }
      set
      {
        ExtensibleEnum<RenderingMode>? current = renderingMode;
        ExtensibleEnum<RenderingMode>? newValue = (value != null) ? new ExtensibleEnum<RenderingMode>?((ExtensibleEnum<RenderingMode>)value.GetValueOrDefault()) : null;
        // A backup is taken only on a real change, including a switch to or from null.
        if (current == newValue)
          return;
        this.Backup();
        this.renderingMode = (value != null) ? new ExtensibleEnum<RenderingMode>?((ExtensibleEnum<RenderingMode>)value.GetValueOrDefault()) : (ExtensibleEnum<RenderingMode>?)null;
      }
    }
    public double Width
    {
      get { return width; }
      set
      {
        // Values equal within the length tolerance are ignored; validation runs before Backup, so
        // a rejected width throws CommandException, records no undo step and keeps the old value.
        if (Accuracy.EqualLengths(value, width))
          return;
        if (!DrawingSheetFactory.ValidSheetSize(value))
          throw CommandException.Create(string.Format(Properties.Resources.WidthTooSmallError, value, DrawingSheetFactory.MinimumPaperDimension));
        Backup();
        width = value;
      }
    }
    public double Height
    {
      get { return height; }
      set
      {
        // As with Width, a rejected height throws before any backup is taken.
        if (Accuracy.EqualLengths(value, height))
          return;
        if (!DrawingSheetFactory.ValidSheetSize(value))
          throw CommandException.Create(string.Format(Properties.Resources.HeightTooSmallError, value, DrawingSheetFactory.MinimumPaperDimension));
        Backup();
        height = value;
      }
    }
    public BuildVersion.MajorReleaseVersions CreatedInVersion
    {
      // Kept as an int in the stored data and cast to the enum when read.
      get { return (BuildVersion.MajorReleaseVersions)createdInVersion; }
      protected set
      {
        if (createdInVersion == (int)value)
          return;
        Backup();
        createdInVersion = (int)value;
      }
    }

    /// <summary>
    /// Filled from older data or from the parent drawing; OnDeserialization turns it into a
    /// SheetScaleDef child.
    /// </summary>
    double obsoleteScale;
    IScaleFormat obsoleteScaleFormat;
    bool viewSpecificVisibilityEnabled;
    /// <summary>
    /// Neither serialized nor copied by the copy constructor, so a loaded or cloned sheet starts
    /// with no pending check.
    /// </summary>
    [NonSerialized] bool checkForCollapsedViewSpecificVisibilityOnNextUpdate;

    private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

    int createdInVersion;
    ExtensibleEnum<RenderingMode>? renderingMode;
    double width, height;
  }
}
