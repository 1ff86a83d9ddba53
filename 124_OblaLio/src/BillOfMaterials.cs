/*
 * Builds and maintains a bill of materials for a part. The data is a set of tables of rows, each
 * row a part or a group of merged components, plus columns for item number, part number, quantity
 * or a part property, all kept on the definition object. Rebuild clears quantities and walks the
 * parent's component tree through WalkParts, which creates or merges rows via
 * MakeRowOrIncrementQty. It then prunes zero-quantity rows and orphan subtables, drops stale
 * component monikers, fills the cell values and can regroup rows by a named property. Setters and
 * the column and row mutators write to the definition and rebuild at once, while Update only flags
 * a lazy rebuild that the Type and RebuildId getters carry out. TryGetPropertyValueByName also
 * sets static flags that the end of Rebuild reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// Evaluation over a BillOfMaterialsDef: columns, rows and tables live in the definition, and
  /// this class adds id-based lookups, the rebuild that recomputes row membership and cell values
  /// from the parent part's structure, and the re-entrancy flags guarding RecordUpdateState and
  /// Rebuild.
  /// </summary>
  public class BillOfMaterials : Evaluation, OblaLio.IBillOfMaterials
  {
    /// <summary>
    /// CheckUpdate delegates to this object, passing this evaluation, before any decision that
    /// depends on needsRebuild.
    /// </summary>
    private CachedDataStateInDefAndEvalAndDocManager cachedDataState;
    /// <summary>
    /// Re-entrancy flag for RecordUpdateState: set on entry and cleared on exit, so a nested call
    /// made while states are being collected returns without recording anything.
    /// </summary>
    private bool recordUpdateStateInProgress;

    /// <summary>
    /// Set by Update and cleared at the start of Rebuild; the Type getter, the RebuildId getter and
    /// CheckAndRebuild test it to rebuild lazily instead of on every update.
    /// </summary>
    private bool needsRebuild;

    /// <summary>
    /// Names of boolean custom attributes or document properties read through
    /// TryGetPropertyValueByName. BomCollapse on a row's part makes lookups match any component
    /// whose master is found under that part. BomInclude set to false keeps a part out of the rows.
    /// BomShowOnlyIncluded on the parent admits only parts whose BomInclude is true.
    /// </summary>
    public const string PropertyNameBomCollapse = "@BomCollapse";
    public const string PropertyNameBomInclude = "@BomInclude";
    public const string PropertyNameBomShowOnlyIncluded = "@BomShowOnlyIncluded";

    /// <summary>
    /// Builds a fresh definition of the requested type under the parent's definition and returns
    /// its evaluation in the parent's context. The parent is checked first because both its
    /// Definition and its Context are dereferenced.
    /// </summary>
    public static IBillOfMaterials Create(IPart parent, BillOfMaterialsType type) { // PUBLIC API
      Argument.IsNotNull("parent", parent);
      BillOfMaterialsDef def = new BillOfMaterialsDef(parent.Definition, type);
      return def.GetEvaluation(parent.Context);
    }

    /// <summary>
    /// Copy overload: the new definition is built from the other BOM's definition, which must be a
    /// BillOfMaterialsDef because of the cast. The name is copied only when the source has one.
    /// </summary>
    public static IBillOfMaterials Create(IPart parent, IBillOfMaterials other) { // PUBLIC API
      Argument.IsNotNull("parent", parent);
      BillOfMaterialsDef def = new BillOfMaterialsDef(parent.Definition, (BillOfMaterialsDef) other.Definition);
      IBillOfMaterials bom = def.GetEvaluation(parent.Context);
      string name;
      if (CaptionHelper.TryGetName(other, out name)) {
        CaptionHelper.SetName(bom, name, false, true);
      }
      return bom;
    }

    /// <summary>
    /// Construction only forwards to the base evaluation; the column and row data all come from the
    /// definition.
    /// </summary>
    protected internal BillOfMaterials(IEvalContext context, IBillOfMaterialsDef def)
      : base(context, def)
    {
    }

    /// <summary>
    /// Gets a moniker that targets <paramref name="sourceContext"/> and may be used to reconstitute an instance from the resulting document.
    /// </summary>
    /// <param name="sourceContext">source context</param>
    /// <returns>target moniker in <paramref name="sourceContext"/></returns>
    /// <remarks>To get a moniker targeted to the <see cref="IMoniker.Context">current context</see> instead, liken to the <see cref="Moniker"/> property.</remarks>
    public IMoniker<IBillOfMaterials> GetTargetMoniker(IEvalContext sourceContext)
    {
      // Same generic moniker lookup as the Moniker property, but aimed at the caller's context
      // instead of this instance's own.
      return GetMoniker<IBillOfMaterials>(sourceContext);
    }

    /// <summary>
    /// Gets a moniker that refers to this instance or null if no moniker is supported.
    /// </summary>
    public new IMoniker<IBillOfMaterials> Moniker  // PUBLIC API
    {
      get
      {
        return this.GetMoniker<IBillOfMaterials>(Context);
      }
    }

    /// <summary>
    /// Definition of the bill of materials.
    /// </summary>
    public new IBillOfMaterialsDef Definition
    {
      get
      {
        // Cast of the base definition; it throws InvalidCastException if the definition is not an
        // IBillOfMaterialsDef.
        return (IBillOfMaterialsDef) base.Definition;
      }
    }

    /// <summary>
    /// The parent part that contains this definition.
    /// Parents can be added/removed/changed by copying/pasting as well as by other means.
    /// </summary>
    public new IPart Parent
    {
      get
      {
        // The parent part is the root that Rebuild walks and that RecordUpdateState enumerates
        // masters from.
        return (IPart)base.Parent;
      }
      set
      {
        base.Parent = value;
      }
    }

    protected void CheckUpdate()
    {
      // Runs before needsRebuild is read in Type, RebuildId and CheckAndRebuild, so whatever
      // update checking the shared state does happens before the rebuild decision.
      cachedDataState.CheckUpdate(this);
    }

    /// <summary>
    /// Collects the update states of everything that can change the table's content: the
    /// presentation attribute table, then for each part master reachable from Parent its own state,
    /// its caption, its document settings, its custom user attributes and the determinants of every
    /// column property for that part. Custom user attributes matter because include, collapse,
    /// grouping and custom-property lookups all read them.
    /// </summary>
    public override void RecordUpdateState(IUpdateState state)
    {
      if (recordUpdateStateInProgress) {
        // the bad thing that this method is designed to prevent seem to have been detected
        return;
      }
      recordUpdateStateInProgress = true;
      base.RecordUpdateState(state);

      // The attribute table may be absent, in which case it contributes no state.
      IAttributeTable table = AppearanceHelper.GetPresentation(Context).AttributeTable;
      if (table != null) {
        state.AddState(table.UpdateState);
      }

      // A set is used so a determinant shared by several columns or parts is added to the state
      // only once, in the final loop.
      var determinants = new Set<IEvaluation>();
      foreach (IPart part in Parent.WalkPartMasters) {
        state.AddState(part.UpdateState);
        foreach (ulong columnId in Columns) {
          IBomColumnProperty property;
          // TryGetColumnProperty succeeds with a null property for columns that have none, such as
          // the item number, part number and quantity columns, so both the result and the property
          // are tested.
          if (TryGetColumnProperty(columnId, out property)) {
            if (property != null) {
              ICollection<IEvaluation> determinant = property.Determinants(part);
              // Null or empty determinant collections add nothing.
              if (determinant != null && determinant.Count >= 1) {
                determinants.AddRange(determinant);
              }
            }
          }
        }
        // Deleted or missing captions and document settings are skipped so their stale states are
        // not recorded.
        ICaption caption = CaptionHelper.GetCaption(part);
        if (caption != null && !caption.IsDeleted) {
          state.AddState(caption.UpdateState);
        }
        IDocumentSettings documentSettings = DocumentSettings.GetDocumentSettings(part.Context);
        if (documentSettings != null && !documentSettings.IsDeleted) {
          state.AddState(documentSettings.UpdateState);
        }

        IList<ICustomUserAttribute> customUserAttributes = part.GetChildren<ICustomUserAttribute>();
        foreach (ICustomUserAttribute customUserAttribute in customUserAttributes) {
          if (customUserAttribute != null && !customUserAttribute.IsDeleted) {
            state.AddState(customUserAttribute.UpdateState);
          }
        }
      }
      // Determinants are added after the loop, once each, because the set removed duplicates
      // across parts and columns.
      foreach (var determinant in determinants) {
        state.AddState(determinant.UpdateState);
      }
      // The flag is cleared only on normal completion.
      recordUpdateStateInProgress = false;
    }

    /// <summary>
    /// Defers the actual rebuild: the next Type, RebuildId or CheckAndRebuild call sees
    /// needsRebuild and rebuilds once, however many updates happened in between.
    /// </summary>
    public override void Update()
    {
      base.Update();
      needsRebuild = true;
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // The instance must be an ITransformInstance; any other instance type throws
      // InvalidCastException at the cast.
      return new BillOfMaterialsOcc((ITransformInstance)instance, this);
    }

    /// <summary>
    /// Localized default titles exist only for the item number, part number and quantity types;
    /// every other type yields an empty string, which GetColumnDefaultTitles skips.
    /// </summary>
    internal static string GetBomColumnTypeDefaultTitle(BomColumnType type)
    {
      switch (type) {
        case BomColumnType.ItemNumber:
          return Resources.BomItemNumber;
        case BomColumnType.PartNumber:
          return Resources.BomPartNumber;
        case BomColumnType.Qty:
          return Resources.BomQuantity;
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Passed to every SetIntrinsicValue and string TryGetValue call, and compared in WalkParts to
    /// decide whether concealed parts are excluded.
    /// </summary>
    protected BuildVersion.MajorReleaseVersions CreatedInVersion
    {
      get
      {
        return this.Definition.CreatedInVersion;
      }
    }

    private BillOfMaterialsDef BillOfMaterialsDef
    {
      get
      {
        // An 'as' cast, so it is null when the definition is some other IBillOfMaterialsDef
        // implementation; the members below dereference it directly.
        return this.Definition as BillOfMaterialsDef;
      }
    }

    public Boolean IsFrozen
    {
      get
      {
        // A BOM whose type is not a known value is frozen: Rebuild returns immediately, and
        // WalkParts and TryGetRowByComponent give up.
        return this.Definition.Type.HasUnknownValue;
      }
    }

    public ExtensibleEnum<BillOfMaterialsType> Type
    {
      get
      {
        // The getter may run a pending rebuild. Rebuild clears needsRebuild before calling
        // WalkParts, so the Type reads made during the walk do not start another rebuild.
        CheckUpdate();
        if (needsRebuild) Rebuild();
        return this.Definition.Type;
      }
      set
      {
        // Changing the type rebuilds at once, bypassing the lazy flag.
        this.Definition.Type = value;
        Rebuild();
      }
    }

    /// <summary>
    /// HeaderPosition, HiddenComponents, GroupingProperty and GroupsStartingStep follow the same
    /// pattern: getters read the definition without checking for a pending rebuild, and setters
    /// write through and rebuild immediately.
    /// </summary>
    public HeaderPosition HeaderPosition
    {
      get
      {
        return this.Definition.HeaderPosition;
      }
      set
      {
        this.Definition.HeaderPosition = value;
        Rebuild();
      }
    }

    public ExtensibleEnum<HiddenComponents> HiddenComponents
    {
      get
      {
        return this.Definition.HiddenComponents;
      }
      set
      {
        this.Definition.HiddenComponents = value;
        Rebuild();
      }
    }

    /// <summary>
    /// Name of the custom attribute or document property that GroupItems groups rows by; a null,
    /// empty or whitespace value disables grouping.
    /// </summary>
    public string GroupingProperty
    {
      get
      {
        return this.Definition.GroupingProperty;
      }
      set
      {
        this.Definition.GroupingProperty = value;
        Rebuild();
      }
    }

    /// <summary>
    /// Item-number spacing between groups in GroupItems; a value of -1 or less keeps numbering
    /// continuous across groups.
    /// </summary>
    public Int32 GroupsStartingStep
    {
      get
      {
        return this.Definition.GroupsStartingStep;
      }
      set
      {
        this.Definition.GroupsStartingStep = value;
        Rebuild();
      }
    }

    #region Columns
    public int ColumnsCount
    {
      get
      {
        return this.BillOfMaterialsDef.Columns.Count;
      }
    }

    public ulong AddColumn(BomColumnType type, string title)
    {
      // The BomColumn constructor registers the new column with the definition; InsertColumn
      // relies on it landing at the end of Columns.
      ulong id = new BomColumn(this.BillOfMaterialsDef, type, title).Id;
      Rebuild();
      return id;
    }

    /// <summary>
    /// Clamps the index to the range zero to the column count before the add, creates the column at
    /// the end, then moves it into place. For example, with three columns, index -2 becomes 0 and
    /// the new column moves from index 3 to 0. Index 5 becomes 3, and MoveColumn(3, 3) leaves the
    /// column last.
    /// </summary>
    public ulong InsertColumn(int index, BomColumnType type, string title)
    {
      var def = this.BillOfMaterialsDef;
      if (index < 0) {
        index = 0;
      }
      if (index > def.Columns.Count) {
        index = def.Columns.Count;
      }
      ulong id = new BomColumn(this.BillOfMaterialsDef, type, title).Id;
      MoveColumn(def.Columns.Count - 1, index);
      Rebuild();
      return id;
    }

    /// <summary>
    /// Invalid or equal indices and lists of fewer than two columns are ignored. newIndex is
    /// applied after removal: moving index 0 to 2 in [A, B, C] removes A to give [B, C], then
    /// inserts at 2 to give [B, C, A].
    /// </summary>
    public void MoveColumn(int oldIndex, int newIndex)
    {
      var def = this.BillOfMaterialsDef;
      if (def.Columns.Count < 2) {
        return;
      }
      if (oldIndex < 0 || newIndex < 0 || oldIndex >= def.Columns.Count || newIndex >= def.Columns.Count || oldIndex == newIndex) {
        return;
      }
      var columnId = def.Columns[oldIndex];
      def.Columns.RemoveAt(oldIndex);
      def.Columns.Insert(newIndex, columnId);
      Rebuild();
    }

    public ulong ColumnId(int index)
    {
      var def = this.BillOfMaterialsDef;
      // An out-of-range index gives 0, the same "not found" value the row and table id lookups
      // return.
      if (index < 0 || index >= def.Columns.Count) {
        return 0;
      }
      return def.Columns[index];
    }

    public int ColumnIndex(ulong id)
    {
      // Returns -1 when the id is not a column, as List.IndexOf does.
      return this.BillOfMaterialsDef.Columns.IndexOf(id);
    }

    public string ColumnTitle(ulong id)
    {
      BomColumn column;
      if (!this.BillOfMaterialsDef.TryGetBomColumn(id, out column)) {
        // An unknown id and an empty title both give an empty string here; TryGetColumnTitle tells
        // them apart.
        return string.Empty;
      }
      return column.Title;
    }

    public void RemoveColumn(ulong id)
    {
      this.BillOfMaterialsDef.RemoveColumn(id);
      Rebuild();
    }

    public IList<ulong> Columns
    {
      get
      {
        // A read-only wrapper over the live list, so later column moves and removals show through
        // it.
        return this.BillOfMaterialsDef.Columns.AsReadOnly();
      }
    }

    /// <summary>
    /// Resolution order: an unknown id fails outright; the three built-in types map to their fixed
    /// category singletons. Any other type starts from the document-property category, which is
    /// replaced by the column property's own category when one is set. When no property is set and
    /// the type is unknown, it becomes the unknown category instead. The result is false only if
    /// the chosen proxy is null.
    /// </summary>
    public bool TryGetColumnCategoryProxy(ulong id, out BomColumnCategoryProxy bomColumnCategoryProxy)
    {
      ExtensibleEnum<BomColumnType> type;
      if (!TryGetColumnType(id, out type)) {
        return TryGetHelper.Failed(out bomColumnCategoryProxy);
      }

      if (type == BomColumnType.ItemNumber) {
        bomColumnCategoryProxy = BomColumnItemNumberCategory.Instance.CategoryProxy;
        return true;
      }
      if (type == BomColumnType.PartNumber) {
        bomColumnCategoryProxy = BomColumnPartNumberCategory.Instance.CategoryProxy;
        return true;
      }
      if (type == BomColumnType.Qty) {
        bomColumnCategoryProxy = BomColumnQtyCategory.Instance.CategoryProxy;
        return true;
      }

      bomColumnCategoryProxy = BomColumnDocumentPropertyCategory.Instance.CategoryProxy;
      IBomColumnProperty property;
      if (TryGetColumnProperty(id, out property)) {
        if (property != null) {
          bomColumnCategoryProxy = property.CategoryProxy;
        }
        else if (type.HasUnknownValue) {
          bomColumnCategoryProxy = BomColumnUnknownCategory.Instance.CategoryProxy;
        }
      }

      return bomColumnCategoryProxy != null;
    }

    /// <summary>
    /// Same built-in shortcuts as the category lookup. Otherwise the column property's proxy is
    /// used. Failing that, the category's default property proxy is used, and finally the
    /// document-property category's default, so any existing column id returns true.
    /// </summary>
    public bool TryGetColumnPropertyProxy(ulong id, out BomColumnPropertyProxy bomColumnPropertyProxy)
    {
      ExtensibleEnum<BomColumnType> type;
      if (!TryGetColumnType(id, out type)) {
        return TryGetHelper.Failed(out bomColumnPropertyProxy);
      }

      if (type == BomColumnType.ItemNumber) {
        bomColumnPropertyProxy = BomColumnItemNumberCategory.Instance.DefaultPropertyProxy;
        return true;
      }
      if (type == BomColumnType.PartNumber) {
        bomColumnPropertyProxy = BomColumnPartNumberCategory.Instance.DefaultPropertyProxy;
        return true;
      }
      if (type == BomColumnType.Qty) {
        bomColumnPropertyProxy = BomColumnQtyCategory.Instance.DefaultPropertyProxy;
        return true;
      }

      IBomColumnProperty property;
      if (TryGetColumnProperty(id, out property) && property != null) {
        bomColumnPropertyProxy = property.PropertyProxy;
      }
      else
      {
        BomColumnCategoryProxy bomColumnCategoryProxy;
        // Falls back through TryGetColumnCategoryProxy, which repeats the type and property
        // lookups to pick the category.
        if (TryGetColumnCategoryProxy(id, out bomColumnCategoryProxy) && bomColumnCategoryProxy != null && bomColumnCategoryProxy.DefaultPropertyProxy != null) {
          bomColumnPropertyProxy = bomColumnCategoryProxy.DefaultPropertyProxy;
        }
        else {
          bomColumnPropertyProxy = BomColumnDocumentPropertyCategory.Instance.DefaultPropertyProxy;
        }
      }

      return true;
    }

    public bool TryGetColumnType(ulong id, out ExtensibleEnum<BomColumnType> type)
    {
      var def = this.BillOfMaterialsDef;
      // The out value is Custom even when the lookup fails, so a caller ignoring the result still
      // gets a defined type.
      type = BomColumnType.Custom;
      BomColumn column;
      if (!def.TryGetBomColumn(id, out column)) {
        return false;
      }
      type = column.Type;
      return true;
    }

    public bool ColumnExists(ulong id)
    {
      BomColumn column;
      return this.BillOfMaterialsDef.TryGetBomColumn(id, out column);
    }

    /// <summary>
    /// Unknown ids report false rather than throwing; the same holds for ColumnHasDoubleValues
    /// below.
    /// </summary>
    public bool ColumnHasUnknownProperty(ulong id)
    {
      BomColumn column;
      if (!this.BillOfMaterialsDef.TryGetBomColumn(id, out column)) {
        return false;
      }
      return column.HasUnknownProperty;
    }

    public bool ColumnHasDoubleValues(ulong id)
    {
      BomColumn column;
      if (!this.BillOfMaterialsDef.TryGetBomColumn(id, out column)) {
        return false;
      }
      return column.HasDoubleValues;
    }

    /// <summary>
    /// The setters for type, title and property change only the column; none of them calls Rebuild,
    /// so recomputed cells appear at the next rebuild.
    /// </summary>
    public void SetColumnType(ulong id, BomColumnType type)
    {
      var def = this.BillOfMaterialsDef;
      BomColumn column;
      if (!def.TryGetBomColumn(id, out column)) {
        return;
      }
      column.Type = type;
    }

    public bool TryGetColumnTitle(ulong id, out string title)
    {
      var def = this.BillOfMaterialsDef;
      title = string.Empty;
      BomColumn column;
      if (!def.TryGetBomColumn(id, out column)) {
        return false;
      }
      title = column.Title;
      return true;
    }

    public void SetColumnTitle(ulong id, string title)
    {
      BomColumn column;
      if (!this.BillOfMaterialsDef.TryGetBomColumn(id, out column)) {
        return;
      }
      column.Title = title;
    }
    
    /// <summary>
    /// Gathers distinct non-empty titles a column could default to: the property proxy's visible
    /// title, the built-in type's resource title, and the property's alternate titles. For a
    /// quantity column whose proxy title equals the quantity resource text, the set holds a single
    /// entry.
    /// </summary>
    public ICollection<string> GetColumnDefaultTitles(ulong id)
    {
      var titles = new Set<string>(2);
      BomColumnPropertyProxy bomColumnPropertyProxy;
      if (TryGetColumnPropertyProxy(id, out bomColumnPropertyProxy) && bomColumnPropertyProxy != null && !string.IsNullOrEmpty(bomColumnPropertyProxy.UserVisibleTitle)) {
        titles.Add(bomColumnPropertyProxy.UserVisibleTitle);
      }

      ExtensibleEnum<BomColumnType> type;
      // type.Value is read only for known type values; unknown types contribute no resource title.
      if (TryGetColumnType(id, out type) && !type.HasUnknownValue) {
        string typeTitle = GetBomColumnTypeDefaultTitle(type.Value);
        if (!string.IsNullOrEmpty(typeTitle)) {
          titles.Add(typeTitle);
        }
      }

      IBomColumnProperty property;
      if (TryGetColumnProperty(id, out property) && property != null) {
        ICollection<string> alternateTitles = property.AlternateUserVisibleTitles;
        if (alternateTitles != null) {
          foreach (var alternateTitle in alternateTitles) {
            if (!string.IsNullOrEmpty(alternateTitle)) {
              titles.Add(alternateTitle);
            }
          }
        }
      }
      return titles;
    }

    public bool TryGetColumnProperty(ulong id, out IBomColumnProperty property)
    {
      var def = this.BillOfMaterialsDef;
      // Succeeds with a null property for a column that has none, so callers must test the
      // property as well as the return value.
      property = null;
      BomColumn column;
      if (!def.TryGetBomColumn(id, out column)) {
        return false;
      }
      property = column.Property;
      return true;
    }

    public void SetColumnProperty(ulong id, IBomColumnProperty property)
    {
      BomColumn column;
      if (!this.BillOfMaterialsDef.TryGetBomColumn(id, out column)) {
        return;
      }
      column.Property = property;
    }
    #endregion

    #region Rows
    public bool TryGetValue(ulong columnId, ulong rowId, IUnits units, out string value)
    {
      var def = this.BillOfMaterialsDef;
      value = string.Empty;
      BomColumn column;
      if (!def.TryGetBomColumn(columnId, out column)) {
        return false;
      }
      BomRow row;
      if (!def.TryGetBomRow(rowId, out row)) {
        return false;
      }
      // Formatting is delegated to the column, which receives the units and the version the BOM
      // was created in; both ids must resolve first.
      return column.TryGetValue(row, units, CreatedInVersion, out value);
    }

    public bool TryGetValue(ulong columnId, ulong rowId, out double value) // PUBLIC API
    {
      var def = this.BillOfMaterialsDef;
      value = 0;
      BomColumn column;
      if (!def.TryGetBomColumn(columnId, out column)) {
        return false;
      }
      BomRow row;
      if (!def.TryGetBomRow(rowId, out row)) {
        return false;
      }
      return column.TryGetValue(row, out value);
    }

    /// <summary>
    /// The value is first offered to the row's part through the column property. Only when that
    /// step answers SetOverrideValueInstead is the text kept as a per-row user override; any other
    /// status stores no override. No rebuild follows.
    /// </summary>
    public void SetValue(ulong columnId, ulong rowId, IUnits units, string value)
    {
      var def = this.BillOfMaterialsDef;
      BomColumn column;
      if (!def.TryGetBomColumn(columnId, out column)) {
        return;
      }
      BomRow row;
      if (!def.TryGetBomRow(rowId, out row)) {
        return;
      }
      SetColumnIntrinsicValueStatus status = TrySetPropertyIntrinsicValue(column, row, units, value);
      if (status == SetColumnIntrinsicValueStatus.SetOverrideValueInstead) {
        column.SetUserValue(row, value);
      }
    }

    /// <summary>
    /// Returns SetOverrideValueInstead when there is nothing to write back to: a missing column or
    /// row, a row with an empty PersistentId, a column without a property, or a property ignored
    /// for this column type. Otherwise the property tries to change the part's own value.
    /// </summary>
    SetColumnIntrinsicValueStatus TrySetPropertyIntrinsicValue(BomColumn column, BomRow row, IUnits units, string value) {
      if (column == null || row == null) {
        return SetColumnIntrinsicValueStatus.SetOverrideValueInstead;
      }
      if (row.PersistentId == PersistentId.Empty) {
        return SetColumnIntrinsicValueStatus.SetOverrideValueInstead;
      }
      IBomColumnProperty property = column.Property;
      if (property == null) {
        return SetColumnIntrinsicValueStatus.SetOverrideValueInstead;
      }
      if (property.IsIgnoredForThisColumnType(column.Type)) {
        return SetColumnIntrinsicValueStatus.SetOverrideValueInstead;
      }

      IPart part = row.Part;
      string status;
      var ret = property.TrySetSourceIntrinsicValue(part, value, out status);
      // After a successful write the cell is reloaded from the part and the user override is
      // cleared, so the part's value shows instead of the old text.
      if (ret == SetColumnIntrinsicValueStatus.ChangedSuccessfully) {
        IBomValue intrinsicValue = property.GetIntrinsicValue(part);
        column.SetIntrinsicValue(row, intrinsicValue);
        column.SetUserValue(row, null);
      }
      return ret;
    }
    #endregion

    #region Tables and Rows
    public int RowsCount(ulong tableId)
    {
      BomTable table;
      if (!this.BillOfMaterialsDef.TryGetBomTable(tableId, out table)) {
        // Returns -1 for an unknown table, distinct from 0 for an existing empty one;
        // CheckAndRebuild relies on that difference for table 1.
        return -1;
      }
      return table.Rows.Count;
    }

    /// <summary>
    /// Creates or merges a row, then rebuilds. When called from WalkParts during a rebuild, the
    /// nested Rebuild returns at once because of the re-entrancy guard.
    /// </summary>
    public ulong AddRowOrIncrementQty(ulong tableId, IComponent component, out bool createdNewRow)
    {
      ulong id = MakeRowOrIncrementQty(tableId, component, out createdNewRow);
      Rebuild();
      return id;
    }

    /// <summary>
    /// Like AddRowOrIncrementQty, but a row that was just created with quantity 1 is moved from the
    /// end of its table to the requested position, while merged rows keep their place. With four
    /// rows after the add, index 1 gives MoveRow(3, 1); index 4 or more leaves the row last. An
    /// excluded component returns 0 without a rebuild.
    /// </summary>
    public ulong InsertRowOrIncrementQty(ulong tableId, int index, IComponent component, out bool createdNewRow)
    {
      ulong id = MakeRowOrIncrementQty(tableId, component, out createdNewRow);
      if (id == 0) {
        return 0;
      }
      var def = this.BillOfMaterialsDef;
      BomRow row;
      // The id came from MakeRowOrIncrementQty, so the row exists and a new one is last in its
      // table.
      def.TryGetBomRow(id, out row);
      if (createdNewRow && row.Qty == 1) {
        BomTable table;
        def.TryGetBomTable(tableId, out table);
        if (index < 0) {
          index = 0;
        }
        if (index > table.Rows.Count) {
          index = table.Rows.Count;
        }
        MoveRow(tableId, table.Rows.Count - 1, index);
      }
      Rebuild();
      return id;
    }

    /// <summary>
    /// Same guard and remove-then-insert semantics as MoveColumn, applied to the row ids of one
    /// table.
    /// </summary>
    public void MoveRow(ulong tableId, int oldIndex, int newIndex)
    {
      BomTable table;
      if (!this.BillOfMaterialsDef.TryGetBomTable(tableId, out table)) {
        return;
      }
      if (table.Rows.Count < 2) {
        return;
      }
      if (oldIndex < 0 || newIndex < 0 || oldIndex >= table.Rows.Count || newIndex >= table.Rows.Count || oldIndex == newIndex) {
        return;
      }
      var rowId = table.Rows[oldIndex];
      table.Rows.RemoveAt(oldIndex);
      table.Rows.Insert(newIndex, rowId);
      Rebuild();
    }

    public ulong RowId(ulong tableId, int index)
    {
      BomTable table;
      if (!this.BillOfMaterialsDef.TryGetBomTable(tableId, out table)) {
        // Unknown tables and out-of-range indices both give 0.
        return 0;
      }
      if (index < 0 || index >= table.Rows.Count) {
        return 0;
      }
      return table.Rows[index];
    }

    public int RowIndex(ulong tableId, ulong id)
    {
      BomTable table;
      if (!this.BillOfMaterialsDef.TryGetBomTable(tableId, out table)) {
        return -1;
      }
      return table.Rows.IndexOf(id);
    }

    public bool IsCustomRow(ulong tableId, ulong id)
    {
      BomRow row;
      if (!this.BillOfMaterialsDef.TryGetBomRow(id, out row)) {
        return false;
      }
      // A row counts as custom when it has no part attached; an unknown row id gives false.
      return row.Part == null;
    }

    public ulong GetRowsTable(ulong id)
    {
      BomRow row;
      if (!this.BillOfMaterialsDef.TryGetBomRow(id, out row)) {
        // The table that holds the row; 0 when the row id is unknown.
        return 0;
      }
      return row.ParentTableId;
    }

    public ulong GetRowsSubTable(ulong id)
    {
      BomRow row;
      if (!this.BillOfMaterialsDef.TryGetBomRow(id, out row)) {
        // A SubTableId of 0 means the row has no subtable, which MakeRowOrIncrementQty and
        // WalkParts both test.
        return 0;
      }
      return row.SubTableId;
    }

    public void RemoveRow(ulong id)
    {
      // Also used by Rebuild to prune zero-quantity rows; the nested Rebuild then returns
      // immediately because of the re-entrancy guard.
      this.BillOfMaterialsDef.RemoveRow(id);
      Rebuild();
    }

    /// <summary>
    /// Finds the row a component is counted in. The candidates start with the component itself; for
    /// top-level BOMs an occurrence also adds its path to the root, trimmed to the top entries.
    /// Each candidate is then matched against every row of every table, by master part and mirror
    /// flag for top-level and parts-only BOMs, or by component moniker for indented ones.
    /// </summary>
    public bool TryGetRowByComponent(IComponent componentIn, out ulong rowId)
    {
      var def = this.BillOfMaterialsDef;
      List<IInstance> components = new List<IInstance>();
      components.Add(componentIn);

      // Reading Type here may itself run a pending rebuild.
      var type = Type;
      if (type.HasUnknownValue) {
        return TryGetHelper.Failed(out rowId);
      }

      var transformOcc = componentIn.SourceOccurrence;
      bool transformIsMirror = transformOcc != null && transformOcc.TransformFromMaster.IsMirror;
      if (type == BillOfMaterialsType.TopLevel && componentIn is IOccurrence) {
        components.AddRange(((IOccurrence)componentIn).PathToRoot);
      }
      // Keeps only the last one or two path entries. For a four-entry list whose last entry is not
      // a Component, count becomes 2 and the first two entries are removed. When the last entry is
      // a Component, only that one entry remains.
      if (type == BillOfMaterialsType.TopLevel) {
        int count = 1;
        // Never count the *Root* Acs
        if (!(components[components.Count - 1] is Component)) {
          count++;
        }
        if (components.Count > count) {
          components.RemoveRange(0, components.Count - count);
        }
      }
      // For Indented BOMs all the repeating Components Collapsed into an Assembly Ancestor
      // share the same Row, so they are all searched on the ths Master of the Assembly.
      // If the Assembly is not collapsed the searched Component is the Occurrence itself.
      foreach (IInstance inst in components) {
        IComponent comp = inst as IComponent;
        if (comp != null) {
          IPart part = comp.SourceOccurrence.Master;
          foreach (BomTable table in def.Tables) {
            bool checkAgain = false;
            // If a row without a part is met before any rebuild has run (rebuildId still 0), the
            // BOM is rebuilt and the table rescanned, breaking out first because Rebuild may
            // change table.Rows. Rebuild increments rebuildId before walking, so this restart
            // happens at most once.
            while (!checkAgain) {
              checkAgain = true;
              foreach (ulong id in table.Rows) {
                BomRow row;
                if (def.TryGetBomRow(id, out row)) {
                  if (row.Part == null && rebuildId == 0) {
                    Rebuild();
                    checkAgain = false;
                    break;
                  }
                  Nullable<bool> bomCollapse;
                  // Collapse status comes from the row part's boolean BomCollapse attribute or
                  // document property.
                  bool hasBomCollapse = (TryGetPropertyValueByName(row.Part, PropertyNameBomCollapse, out bomCollapse) && bomCollapse.Value);
                  var currentType = type.Value;
                  if (currentType == BillOfMaterialsType.TopLevel || currentType == BillOfMaterialsType.PartsOnly) {
                    // Parts from a configuration are resolved back to the matching part in the
                    // configuration's source document before being compared with the row's part.
                    if (part.Context.SourceConfiguration != null) {
                      part = (IPart)part.Moniker.Resolve(DocManager.Instance.GetContext(part.Context.SourceConfiguration.SourceDocument));
                    }
                    // A collapsed row claims any component whose master equals the master of a
                    // component found under the row's part, before the direct part comparison
                    // runs.
                    if (hasBomCollapse) {
                      IPart masterPart = ((IPart)comp.SourceOccurrence).GetMaster<IPart>();
                      foreach (IComponent subComp in ComponentHelper.WalkComponents(row.Part)) {
                        if (subComp.SourceOccurrence.GetMaster<IPart>() == masterPart) {
                          // This Master Occurrence has been explicitly collapsed
                          rowId = id;
                          return true;
                        }
                      }
                    }
                    // Mirrored and unmirrored instances of the same part have separate rows, so
                    // the mirror flag must match too.
                    if (row.Part != part || row.Mirror != transformIsMirror)
                      continue;
                    rowId = id;
                    return true;
                  }

                  // Only indented BOMs go on to the collapse and moniker checks below.
                  if (currentType != BillOfMaterialsType.Indented) {
                    continue;
                  }

                  if (hasBomCollapse) {
                    IPart masterPart = ((IPart)comp.SourceOccurrence).GetMaster<IPart>();
                    foreach (IComponent subComp in ComponentHelper.WalkComponents(row.Part)) {
                      if (subComp.SourceOccurrence.GetMaster<IPart>() == masterPart) {
                        rowId = id;
                        return true;
                      }
                    }
                  }

                  // Indented rows record the monikers of the components they count; an occurrence
                  // also matches through the moniker of its original component.
                  if (row.ComponentsMonikers.Contains(comp.Moniker)
                    || (comp is IOccurrence && row.ComponentsMonikers.Contains(((IOccurrenceMoniker<IComponent>)comp.Moniker).OriginalMoniker))) {
                    rowId = id;
                    return true;
                  }
                }
              }
            }
          }
        }
      }
      rowId = 0;
      return false;
    }
    /// <summary>
    /// Returns the corresponding BOM rowId(s) of the requested component.
    /// If component is a normal component then the method behaves the same as the TryGetRowByComponent above.
    /// However, if the component is a separate occurrence a list of all corresponding rowids from bottom to top is returned.
    /// If componenIn is an occurrence and the master of the occurrence is not collapsed the list contains rows for all corresponding occurrences.
    /// If the master of the occurrence must be collapsed, then only the row of the master is returned (as in case of “normal components”)
    /// </summary>
    /// <param name="componentIn">Input component</param>
    /// <param name="rowIds">All found rowids from bottom to top</param>
    public bool TryGetRowByComponent(IComponent componentIn, out List<ulong> rowIds)
    {
      // The first match comes from the single-row overload; the type is checked again because that
      // call may have rebuilt the BOM.
      ulong rowid;
      if (!TryGetRowByComponent(componentIn, out rowid)) {
        rowIds = new List<ulong>();
        return false;
      }
      var type = Type;
      if (type.HasUnknownValue) {
        rowIds = new List<ulong>();
        return false;
      }
      rowIds = new List<ulong>();
      rowIds.Add(rowid);
      if (type == BillOfMaterialsType.Indented && componentIn is IOccurrence) {
        var def = this.BillOfMaterialsDef;
        BomRow row;
        Nullable<bool> bomCollapse;
        bool hasBomCollapse = def.TryGetBomRow(rowid, out row) && TryGetPropertyValueByName(row.Part, PropertyNameBomCollapse, out bomCollapse) && bomCollapse.Value;
        List<IInstance> components = new List<IInstance>();
        components.AddRange(((IOccurrence)componentIn).PathToRoot);
        // When the found row is collapsed, the path is trimmed to its last one or two entries by
        // the same rule as the top-level case, so at most the top entries are matched.
        if (hasBomCollapse) {
          // Max two will match, first occurrence or occurrence of the master of the occurrence
          int count = 1;
          // Limitation: Never count the *Root* Acs
          if (!(components[components.Count - 1] is Component)) {
            count++;
          }
          if (components.Count > count) {
            components.RemoveRange(0, components.Count - count);
          }
        }

        // Each remaining path entry adds every row whose recorded monikers contain it, directly or
        // through the original moniker of an occurrence.
        foreach (IInstance inst in components) {
          IComponent comp = inst as IComponent;
          if (comp != null) {
            IPart part = comp.SourceOccurrence.Master;
            foreach (BomTable table in def.Tables) {
              foreach (ulong id in table.Rows) {
                if (def.TryGetBomRow(id, out row)) {
                  if (row.ComponentsMonikers.Contains(comp.Moniker)
                    || (comp is IOccurrence && row.ComponentsMonikers.Contains(((IOccurrenceMoniker<IComponent>)comp.Moniker).OriginalMoniker))) {
                    rowIds.Add(id);
                  }
                }
              }
            }
          }
        }
      }
      return true;
    }

    public IList<ulong> Rows(ulong tableId)
    {
      BomTable table;
      if (!this.BillOfMaterialsDef.TryGetBomTable(tableId, out table)) {
        // An unknown table yields an empty read-only list rather than null.
        return new List<ulong>().AsReadOnly();
      }
      return table.Rows.AsReadOnly();
    }
    #endregion

    /// <summary>
    /// Rebuilds when an update is pending or when root table 1 exists but is empty. A missing table
    /// 1 gives -1 from RowsCount and so does not force a rebuild.
    /// </summary>
    public void CheckAndRebuild()
    {
      CheckUpdate();
      if (needsRebuild || RowsCount(1) == 0) {
        Rebuild();
      }
    }

    public void ForceRebuild()
    {
      // Skips the needsRebuild check but still honours the frozen and re-entrancy guards inside
      // Rebuild.
      Rebuild();
    }

    /// <summary>
    /// Incremented once per rebuild that passes the guards. It starts at 0, which
    /// TryGetRowByComponent reads as never rebuilt; the getter runs any pending rebuild first, so
    /// callers can compare values to detect new content.
    /// </summary>
    private ulong rebuildId;
    public ulong RebuildId
    {
      get
      {
        CheckUpdate();
        if (needsRebuild) {
          Rebuild();
        }
        return rebuildId;
      }
    }

    internal bool IsPart(IPart part)
    {
      // Whether the part is a leaf: WalkParts does not descend into leaves, and indented BOMs give
      // only non-leaf rows subtables.
      return this.BillOfMaterialsDef.IsPart(part);
    }

    /// <summary>
    /// Keyed by (row id, component moniker). Rebuild marks every existing pair true, meaning stale;
    /// MakeRowOrIncrementQty sets pairs seen again to false; pairs still true after the walk are
    /// removed. If row 5 held m1 and m2 but only m1 is walked, m2 is dropped.
    /// </summary>
    Dictionary<OblaLio.Collections.Pair<ulong, IMoniker<IComponent>>, bool> compRefsToRemove;

    /// <summary>
    /// Static, so shared by every instance. Rebuild resets them, TryGetPropertyValueByName sets
    /// them whenever it finds a boolean collapse or include value, and the end of Rebuild reads
    /// them to decide whether to remove empty tables.
    /// </summary>
    private static bool hasBomCollapseProperties = false;
    private static bool hasBomIncludeProperties = false;
    /// <summary>
    /// Reloaded from the parent's BomShowOnlyIncluded value at each rebuild and consulted by
    /// MakeRowOrIncrementQty.
    /// </summary>
    private bool showOnlyExplicitlyIncluded = false;

    private bool rebuildInProgress = false;
    private void Rebuild()
    {
      // Set for the whole rebuild and cleared in the finally block, so the RemoveRow,
      // InsertRowOrIncrementQty and MoveRow calls made during the rebuild do not start nested
      // rebuilds.
      if (rebuildInProgress) {
        // this is a reentrancy guard to prevent excess work in the app
        return;
      }
      if (IsFrozen) {
        // do not rebuild for frozen BOMs
        return;
      }
      rebuildInProgress = true;
      try {
        // The flag is cleared and the id bumped before walking, so Type reads during the walk do
        // not rebuild again and TryGetRowByComponent's restart sees a nonzero id.
        needsRebuild = false;
        rebuildId += 1;
        compRefsToRemove = new Dictionary<OblaLio.Collections.Pair<ulong, IMoniker<IComponent>>, bool>();
        var def = this.BillOfMaterialsDef;

        foreach (BomTable table in def.Tables) {
          foreach (ulong rowId in table.Rows) {
            BomRow row;
            def.TryGetBomRow(rowId, out row);
            // Only rows with a persistent id restart from zero. Rows with an empty id keep their
            // quantity, so the zero-quantity pruning removes them only if it was already 0.
            if (row.PersistentId != PersistentId.Empty) {
              row.ClearQty();
            }
            // Every current moniker is provisionally marked stale; the walk clears the marks for
            // components it meets again.
            foreach (IMoniker<IComponent> moniker in row.ComponentsMonikers) {
              //we must postpone removing ComponentsMonikers because it is a list we are enumerating
              compRefsToRemove[new OblaLio.Collections.Pair<ulong, IMoniker<IComponent>>(rowId, moniker)] = true;
            }
          }
          // Parent links are rebuilt by MakeRowOrIncrementQty during the walk; a non-root table
          // that ends the walk with none is removed below.
          table.ParentRows.Clear();
        }

        Nullable<bool> bomShowOnlyIncluded;
        this.showOnlyExplicitlyIncluded = TryGetPropertyValueByName(Parent, PropertyNameBomShowOnlyIncluded, out bomShowOnlyIncluded) && bomShowOnlyIncluded.Value;
        hasBomCollapseProperties = false;
        hasBomIncludeProperties = false;
        // Starts at the parent with root table 1, no component and level 0, so the parent gets no
        // row of its own and its children are level 1.
        WalkParts(Parent, 1, null, 0, 0);

        foreach (BomTable table in def.Tables) {
          // Row ids are collected first because RemoveRow changes table.Rows, which cannot happen
          // while it is being enumerated.
          List<ulong> zeroQtyRows = new List<ulong>();
          foreach (ulong rowId in table.Rows) {
            BomRow row;
            def.TryGetBomRow(rowId, out row);
            if (row.Qty == 0) {
              zeroQtyRows.Add(rowId);
            }
          }
          foreach (var rowId in zeroQtyRows) {
            RemoveRow(rowId);
          }
          if (table.Id != 1 && table.ParentRows.Count == 0) {
            def.RemoveTable(table.Id);
          }
        }

        foreach (var refToRemove in compRefsToRemove.Keys)  //check it finally
        {
          BomRow row;
          // Only pairs still marked true are removed, and only when the row itself still exists
          // after pruning.
          if (compRefsToRemove[refToRemove] && def.TryGetBomRow(refToRemove.First, out row)) {
            row.ComponentsMonikers.Remove(refToRemove.Second);
          }
        }

        // Recomputes every cell. Item numbers restart at 1 in each table, so a subtable's rows are
        // numbered 1, 2, 3 independently of the root table.
        foreach (BomTable table in def.Tables) {
          int index = 1;
          foreach (ulong rowId in table.Rows) {
            BomRow row;
            def.TryGetBomRow(rowId, out row);

            foreach (ulong columnId in def.Columns) {
              BomColumn column;
              def.TryGetBomColumn(columnId, out column);
              if (column.Type == BomColumnType.ItemNumber) {
                column.SetIntrinsicValue(row, index.ToString(), CreatedInVersion);
                continue;
              }

              if (column.Type == BomColumnType.PartNumber) {
                if (row.PersistentId != PersistentId.Empty) {
                  IPart part = row.Part;
                  if (part != null) {
                    // A part number taken from the component's PartNumber attribute wins over the
                    // part's name; a mirrored row then gets the mirror suffix in parentheses.
                    string value = row.PartNumber == null ? Part.GetPartName(part) : row.PartNumber;
                    if (row.Mirror) {
                      value = string.Format("{0} ({1})", value, Resources.MirrorComponentSuffix);
                    }
                    column.SetIntrinsicValue(row, value, CreatedInVersion);
                  }
                }
                continue;
              }

              if (column.Type == BomColumnType.Qty) {
                column.SetIntrinsicValue(row, row.Qty.ToString(), CreatedInVersion);
                continue;
              }

              // Property columns are refreshed from the row's part unless the property is ignored
              // for this column type, and rows with an empty persistent id are left alone. Columns
              // with no usable property are blanked, except those flagged as having an unknown
              // property, which keep their current values.
              IBomColumnProperty columnProperty = column.Property;
              if (columnProperty != null && !columnProperty.IsIgnoredForThisColumnType(column.Type)) {
                if (row.PersistentId != PersistentId.Empty) {
                  IPart part = row.Part;
                  SetCustomPropertyCellIntrinsicValue(row, column, columnProperty, part, CreatedInVersion);
                }
              }
              else if (!column.HasUnknownProperty) {
                column.SetIntrinsicValue(row, string.Empty, CreatedInVersion);
              }
            }
            index++;
          }
        }

        // Empty tables are removed only when show-only-included, collapse or include settings were
        // found, since those are the settings that exclude rows.
        if (this.showOnlyExplicitlyIncluded || hasBomCollapseProperties || hasBomIncludeProperties) {
          def.RemoveEmptyTables();
        }
        // Runs last because it overwrites the positional item numbers written above.
        GroupItems();
      }
      finally {
        rebuildInProgress = false;
      }
    }

    /// <summary>
    /// Stores the part's intrinsic value through the IBomValue overload; a null property blanks the
    /// cell instead.
    /// </summary>
    private static void SetCustomPropertyCellIntrinsicValue(BomRow row, BomColumn column, IBomColumnProperty columnProperty, IPart part, BuildVersion.MajorReleaseVersions createdInVersion) {
      if (columnProperty == null) {
        column.SetIntrinsicValue(row, string.Empty, createdInVersion);
        return;
      }
      IBomValue intrinsicValue;
      intrinsicValue = columnProperty.GetIntrinsicValue(part);

      column.SetIntrinsicValue(row, intrinsicValue);
    }

    /// <summary>
    /// Parts of all rows in table order, tables in definition order; rows without a part are
    /// skipped.
    /// </summary>
    public IList<IPart> PartsByRow
    {
      get
      {
        var parts = new OblaLio.Collections.LazyList<IPart>();
        var def = this.BillOfMaterialsDef;
        foreach (BomTable table in def.Tables) {
          foreach (ulong rowId in table.Rows) {
            BomRow row;
            def.TryGetBomRow(rowId, out row);
            IPart part = row.Part;
            if (part != null) {
              parts.Add(part);
            }
          }
        }
        return parts.List;
      }
    }

    /// <summary>
    /// Orders row ids by the cell text of one column. The constructor picks the mode once: numeric
    /// when the column holds double values, date when its property is a BomColumnProperty for the
    /// Created, Modified or LastPrinted document property, and natural text otherwise. Values are
    /// cached per row id, so cells are assumed not to change during a sort.
    /// </summary>
    public class CompareRowIdsInColumn : IComparer<ulong>
    {
      /// <summary>
      /// stringsTable holds raw cell text in numeric and date modes and normalized text in text
      /// mode; sortTable caches the split sections of each normalized string.
      /// </summary>
      Dictionary<ulong, string> stringsTable = new Dictionary<ulong, string>();
      Dictionary<string, string[]> sortTable = new Dictionary<string, string[]>();
      /// <summary>
      /// The capturing group makes Regex.Split keep the digit runs, so "bolt12x" splits into
      /// "bolt", "12", "x", and digit runs always land at odd indexes.
      /// </summary>
      Regex regexInt = new Regex(@"([0-9]+)");

      IBillOfMaterials bom;
      BomColumn column;
      Dictionary<ulong, double> doubleTable;
      Dictionary<ulong, DateTime> dateTimeTable;
      bool isDouble = false;
      bool isDateTime = false;
      Regex regexDouble;

      public CompareRowIdsInColumn(IBillOfMaterials bom, BomColumn column)
      {
        this.bom = bom;
        this.column = column;

        if (column.HasDoubleValues) {
          isDouble = true;
        }
        else {
          IBomColumnProperty property;
          if (bom.TryGetColumnProperty(column.Id, out property))
          {
            BomColumnProperty documentPropertyProxy = property as BomColumnProperty;
            if (documentPropertyProxy != null) {
              if (documentPropertyProxy.DocumentPropertyName != null) {
                switch (documentPropertyProxy.DocumentPropertyName.Value) {
                  case DocumentPropertyName.Created:
                  case DocumentPropertyName.Modified:
                  case DocumentPropertyName.LastPrinted:
                    isDateTime = true;
                    break;
                  default:
                    break;
                }
              }
            }
          }
        }
        if (isDouble) {
          doubleTable = new Dictionary<ulong, double>();
          // Matches the first number-like substring, accepting either '.' or ',' as the decimal
          // mark and an optional exponent.
          regexDouble = new Regex(@"[-+]?[0-9]*[\.,]?[0-9]+([eE][-+]?[0-9]+)?");
        }
        else if (isDateTime) {
          dateTimeTable = new Dictionary<ulong, DateTime>();
        }
      }

      public int Compare(ulong id1, ulong id2)
      {
        if (isDouble) {
          ulong[] ids = { id1, id2 };
          double[] doubles = new double[2];
          for (int i = 0; i < 2; i++) {
            if (!doubleTable.TryGetValue(ids[i], out doubles[i])) {
              string s;
              if (!stringsTable.TryGetValue(ids[i], out s)) {
                if (!bom.TryGetValue(column.Id, ids[i], Units.Default, out s)) {
                  s = string.Empty;
                }
                stringsTable.Add(ids[i], s);
              }
              var match = regexDouble.Match(s);
              if (match.Success) {
                var value = match.Groups[0].Value;
                // In a culture with ',' as group separator and '.' as decimal, "1,5 mm" matches
                // "1,5", which becomes "1.5" and parses as 1.5. If parsing still fails, '.' and
                // ',' are swapped and parsing is tried once more.
                value = value.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                if (!double.TryParse(value, out doubles[i])) {
                  if (value.IndexOf('.') > -1) {
                    value = value.Replace('.', ',');
                  }
                  else if (value.IndexOf(',') > -1) {
                    value = value.Replace(',', '.');
                  }
                  if (!double.TryParse(value, out doubles[i])) {
                    // Unparsable or number-free cells become double.MinValue, so they sort before
                    // every numeric cell in ascending order.
                    doubles[i] = double.MinValue;
                  }
                }
              }
              else {
                doubles[i] = double.MinValue;
              }
              doubleTable.Add(ids[i], doubles[i]);
            }
          }
          return doubles[0].CompareTo(doubles[1]);
        }
        else if (isDateTime) {
          ulong[] ids = { id1, id2 };
          DateTime[] dateTimes = new DateTime[2];
          for (int i = 0; i < 2; i++) {
            if (!dateTimeTable.TryGetValue(ids[i], out dateTimes[i])) {
              string s;
              if (!stringsTable.TryGetValue(ids[i], out s)) {
                if (!bom.TryGetValue(column.Id, ids[i], Units.Default, out s)) {
                  s = string.Empty;
                }
                stringsTable.Add(ids[i], s);
              }
              // Tried against every date-time pattern of the current culture; failures become
              // DateTime.MinValue and sort first.
              if (!DateTime.TryParseExact(s, DateTimeFormatInfo.CurrentInfo.GetAllDateTimePatterns(), null, DateTimeStyles.None, out dateTimes[i])) {
                dateTimes[i] = DateTime.MinValue;
              }
            }
          }
          return dateTimes[0].CompareTo(dateTimes[1]);
        }
        else {
          string s1, s2;
          if (!stringsTable.TryGetValue(id1, out s1)) {
            if (!bom.TryGetValue(column.Id, id1, Units.Default, out s1)) {
              s1 = string.Empty;
            }
            // Spaces are removed and case folded, so "M 8" and "m8" compare equal.
            s1 = s1.Replace(" ", "").ToLower(CultureInfo.CurrentCulture);
            stringsTable.Add(id1, s1);
          }
          if (!stringsTable.TryGetValue(id2, out s2)) {
            if (!bom.TryGetValue(column.Id, id2, Units.Default, out s2)) {
              s2 = string.Empty;
            }
            s2 = s2.Replace(" ", "").ToLower(CultureInfo.CurrentCulture);
            stringsTable.Add(id2, s2);
          }

          if (s1 == s2) {
            return 0;
          }

          string[] sections1;
          if (!sortTable.TryGetValue(s1, out sections1)) {
            sections1 = regexInt.Split(s1);
            sortTable.Add(s1, sections1);
          }

          string[] sections2;
          if (!sortTable.TryGetValue(s2, out sections2)) {
            sections2 = regexInt.Split(s2);
            sortTable.Add(s2, sections2);
          }

          // At the first differing section pair, a non-integer on either side compares that
          // section joined with the next as strings; two integers compare numerically. So "m8"
          // against "m10" compares 8 with 10 and sorts first, where a plain string compare would
          // not. Integer sections that differ only in leading zeros, such as "07" and "7", count
          // as equal.
          for (int i = 0; i < sections1.Length && i < sections2.Length; i++) {
            string section1 = sections1[i];
            string section2 = sections2[i];
            if (section1 != section2) {
              int int1;
              if (!int.TryParse(section1, out int1)) {
                if (i < sections1.Length - 1) {
                  section1 += sections1[i + 1];
                }
                if (i < sections2.Length - 1) {
                  section2 += sections2[i + 1];
                }
                return section1.CompareTo(section2);
              }
              int int2;
              if (!int.TryParse(section2, out int2)) {
                if (i < sections1.Length - 1) {
                  section1 += sections1[i + 1];
                }
                if (i < sections2.Length - 1) {
                  section2 += sections2[i + 1];
                }
                return section1.CompareTo(section2);
              }
              int result = int1.CompareTo(int2);
              if (result != 0) {
                return result;
              }
            }
          }
          // When all shared sections tie, the string with fewer sections sorts first.
          if (sections2.Length > sections1.Length) {
            return -1;
          }
          if (sections1.Length > sections2.Length) {
            return 1;
          }
          return 0;
        }
      }
    }

    /// <summary>
    /// Sorts each table with a stable OrderBy. If table 1 is already in ascending order, it is
    /// reversed instead, and the cleared flag makes later tables already in order reverse too, so
    /// repeated calls toggle between ascending and descending. Rebuild then renumbers items in the
    /// new order.
    /// </summary>
    public bool SortByColumn(ulong id)
    {
      var def = this.BillOfMaterialsDef;
      BomColumn column;
      if (!def.TryGetBomColumn(id, out column)) {
        return false;
      }
      bool ascending = true;

      foreach (BomTable table in def.Tables) {
        List<ulong> sortedRows = new List<ulong>(table.Rows.OrderBy(i => i, new CompareRowIdsInColumn(this, column)));
        bool same = true;
        for (int i = 0; i < table.Rows.Count; i++) {
          if (table.Rows[i] != sortedRows[i]) {
            same = false;
            break;
          }
        }
        if (same) {
          if (table.Id == 1) {
            ascending = false;
            table.Rows.Reverse();
          }
          else if (!ascending) {
            table.Rows.Reverse();
          }
        }
        else {
          for (int i = 0; i < table.Rows.Count; i++) {
            table.Rows[i] = sortedRows[i];
          }
        }
      }

      Rebuild();
      return true;
    }

    #region Build BOM Logic
    /// <summary>
    /// Returns the id of the row the component counts in, creating one if no match exists, or 0
    /// when the table is unknown or the part is excluded. A null component skips the search and
    /// yields a new row with no part.
    /// </summary>
    ulong MakeRowOrIncrementQty(ulong tableId, IComponent component, out bool createdNewRow)
    {
      createdNewRow = false;
      var def = this.BillOfMaterialsDef;
      BomTable table;
      if (!def.TryGetBomTable(tableId, out table)) {
        return 0;
      }
      IPart part = component == null ? null : component.SourceOccurrence.Master;
      bool mirror = false;
      string partNumber = null;
      if (part != null) {
        // In show-only-included mode a part needs an explicit BomInclude of true.
        if (showOnlyExplicitlyIncluded) {
          Nullable<bool> booleanValue;
          if (!TryGetPropertyValueByName(part, PropertyNameBomInclude, out booleanValue) || !booleanValue.Value) {
            return 0;
          }
        }

        Nullable<bool> bomIncludeHack;
        // Outside that mode an explicit BomInclude of false still excludes the part.
        if ( TryGetPropertyValueByName(part, PropertyNameBomInclude, out bomIncludeHack) && bomIncludeHack.Value == false) {
          return 0;
        }

        // The part number override comes from the PartNumber text attribute on the component's
        // master.
        ICustomTextAttribute attt = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(component.GetMaster<IComponent>(), ReservedAttributeName.PartNumber);
        if (attt != null) {
          partNumber = attt.Value;
        }
        var partMoniker = part.Moniker as BasicMoniker<IPart>;
        ITransformOcc transformOcc = component.SourceOccurrence;
        mirror = transformOcc != null && transformOcc.TransformFromMaster.IsMirror;
        foreach (ulong searchRowId in table.Rows) {
          BomRow searchRow;
          if (def.TryGetBomRow(searchRowId, out searchRow)) {
            var componentMoniker = component.Moniker;
            // A row without a part whose persistent id equals this part's moniker id and that
            // already lists this component is relinked to the part.
            if (searchRow.Part == null && searchRow.PersistentId == partMoniker.Id && searchRow.ComponentsMonikers.Contains(componentMoniker)) {
              // This custom row became a part's row
              searchRow.Part = part;
              searchRow.Mirror = mirror;
              searchRow.PartNumber = partNumber;
            }
            // Rows merge on an equal non-null part number or the same part, then on an equal
            // mirror flag. Components of two different parts that both carry part number "X" share
            // one row, while mirrored copies get a row of their own.
            if ((searchRow.PartNumber != null && searchRow.PartNumber == partNumber) || searchRow.Part == part) {
              if (searchRow.Mirror == mirror) {
                searchRow.IncrementQty();
                if (!searchRow.ComponentsMonikers.Contains(componentMoniker)) {
                  searchRow.ComponentsMonikers.Add(componentMoniker);
                }
                // Marks this component's moniker as still in use so the end of Rebuild keeps it.
                compRefsToRemove[new OblaLio.Collections.Pair<ulong, IMoniker<IComponent>>(searchRowId, componentMoniker)] = false;

                // Indented bookkeeping on the merge path: a non-leaf row gets a subtable, or is
                // added as a parent of its existing one; a leaf row that still has a subtable is
                // detached from it.
                if (!def.Type.HasUnknownValue && def.Type == BillOfMaterialsType.Indented) {
                  if (!IsPart(part)) {
                    if (searchRow.SubTableId == 0) {
                      new BomTable(def, searchRow);
                    }
                    else {
                      BomTable subTable;
                      def.TryGetBomTable(searchRow.SubTableId, out subTable);
                      if (!subTable.ParentRows.Contains(searchRow.Id)) {
                        subTable.ParentRows.Add(searchRow.Id);
                      }
                    }
                  }
                  else if (searchRow.SubTableId != 0) {
                    BomTable subTable;
                    def.TryGetBomTable(searchRow.SubTableId, out subTable);
                    subTable.ParentRows.Remove(searchRow.Id);
                    searchRow.SubTableId = 0;
                  }
                }

                return searchRow.Id;
              }
            }
          }
        }
      }
      // New rows are appended to the end of the table, which InsertRowOrIncrementQty relies on
      // when moving them into position.
      BomRow row = new BomRow(def, table, component, mirror, partNumber);
      row.Part = part;
      table.Rows.Add(row.Id);
      createdNewRow = true;
      return row.Id;
    }

    /// <summary>
    /// It builds a BOM recursively by walking circularly every component-part of in the rootPart to build each section of BOM.
    /// </summary>
    /// <param name="rootPart">Root Part used to make the BOM.</param>
    /// <param name="tableId">Active section of BOM. Empty if the BOM has no sections yet.</param>
    /// <param name="component">It is substituted by an empty component if no one exists.</param>
    /// <param name="compIndex">Index of the Component under its parent.</param>
    /// <param name="level">Level of depth. First component is zero.</param>
    void WalkParts(OblaLio.IPart rootPart, ulong tableId, OblaLio.IComponent component, int compIndex, int level)
    {
      var type = this.Type;
      if (type.HasUnknownValue) {
        return;
      }
      // Top-level BOMs stop below the parent's direct children at level 1.
      if (type == BillOfMaterialsType.TopLevel && level > 1) // Builds a Top Level BOM
      {
        return;
      }

      IPart currPart = (component != null) ? component.SourceOccurrence : rootPart;
      // Concealed parts are excluded only for BOMs created in NOM19R1 or later; earlier BOMs keep
      // them.
      if (this.CreatedInVersion >= BuildVersion.MajorReleaseVersions.NOM19R1 && currPart.IsConcealedInside(rootPart)) {
        return; // Do not include concealed parts/components/sheetmetal into BOM
      }

      // A part whose bodies are all hidden is skipped along with its whole subtree; the count
      // stops at the first visible body, and a part with no bodies is kept.
      if (HiddenComponents == OblaLio.HiddenComponents.DoNotInclude) {
        int totalBodyCount = 0;
        bool anyBodyVisible = false;
        foreach (INominalBody body in currPart.WalkAllBodies) {
          totalBodyCount++;
          if (AppearanceExtensions.IsVisible(body)) {
            anyBodyVisible = true;
            break;
          }
        }
        if (!anyBodyVisible && totalBodyCount > 0) {
          // All bodies in this part are hidden
          return;
        }
      }

      bool isPart = IsPart(currPart);

      // The root at level 0 never gets a row; only its descendants do.
      if (level > 0) {
        ulong rowId = 0;
        // Parts-only BOMs create rows only for leaf parts, yet still walk through assemblies,
        // where rowId stays 0.
        if (type != BillOfMaterialsType.PartsOnly || isPart) {
          bool createdNewRow;
          rowId = InsertRowOrIncrementQty(tableId, compIndex, component, out createdNewRow);
          // A zero id means the component was excluded, so its subtree is not walked.
          if (rowId == 0) {
            return;
          }
        }

        // An indented assembly row whose subtable has gone missing is reset. A subtable shared by
        // several parent rows, or already holding a part row with quantity above zero, stops the
        // walk, so children are not counted twice. Otherwise the children fill that subtable. A
        // row with no subtable lets its children go into the current table.
        if (type == BillOfMaterialsType.Indented && !isPart) {
          var def = this.BillOfMaterialsDef;
          BomRow parentRow;
          if (def.TryGetBomRow(rowId, out parentRow) && parentRow.SubTableId != 0) {
            BomTable subTable;
            if (!def.TryGetBomTable(parentRow.SubTableId, out subTable)) {
              parentRow.SubTableId = 0;
            }
            else if (subTable.ParentRows.Count > 1) {
              return;
            }
            else {
              foreach (ulong childRowId in subTable.Rows) {
                BomRow childRow;
                def.TryGetBomRow(childRowId, out childRow);
                if (childRow.PersistentId != PersistentId.Empty && childRow.Qty > 0) {
                  return;
                }
              }
              tableId = parentRow.SubTableId;
            }
          }
        }
      }

      // Only non-leaf parts are descended into. Dangling components are skipped without consuming
      // an index, so compIndex counts only walked siblings.
      if (!isPart) {
        int index = 0;
        foreach (IComponent subComp in currPart.Components) {
          if (subComp.SourceOccurrence == null) {
            // skip dangling components
            continue;
          }
          WalkParts(rootPart, tableId, subComp, index++, level + 1);
        }
      }
    }

    bool IsValid
    {
      get
      {
        // The definition reports 0 when it finds no consistency error.
        return this.BillOfMaterialsDef.ConsistencyValidationError == 0;
      }
    }

    /// <summary>
    /// ConditionalAttribute drops calls to this method unless DEBUG is defined.
    /// </summary>
    [Conditional("DEBUG")]
    private void Dump(ulong id, int level)
    {
      
    }

    /// <summary>
    /// Reorders flat BOMs by the grouping property's value. It reads each part's custom user
    /// attribute of that name first, then its document custom property, as invariant-culture text.
    /// Rows with an empty persistent id and rows without a value go first as ungrouped, then the
    /// groups follow in invariant order of their values. Indented BOMs are never grouped.
    /// </summary>
    private void GroupItems()
    {
      if (string.IsNullOrWhiteSpace(GroupingProperty)) {
        return;
      }

      // Reading Type here does not rebuild recursively, because the in-progress guard stops any
      // nested Rebuild.
      if (Type == BillOfMaterialsType.Indented) {
        return;
      }

      Dictionary<string, List<ulong>> groups = new Dictionary<string, List<ulong>>();
      List<ulong> ungrouped = new List<ulong>();

      var def = this.BillOfMaterialsDef;
      foreach (var table in def.Tables) {
        // collect up the info
        foreach (var rowId in table.Rows) {
          BomRow row;
          def.TryGetBomRow(rowId, out row);
          if (row.PersistentId == PersistentId.Empty) {
            ungrouped.Add(rowId);
            continue;
          }
          IPart part = row.Part;
          string propertyValue = null;
          foreach (ICustomUserAttribute attr in part.GetChildren<ICustomUserAttribute>()) {
            if (GroupingProperty == attr.Name) {
              propertyValue = attr.StringValue(CultureInfo.InvariantCulture);
              break;
            }
          }
          if (propertyValue == null) {
            foreach (CustomDocumentProperty prop in part.Context.Document.CustomProperties.Properties) {
              if (GroupingProperty == prop.Name) {
                propertyValue = prop.StringValue(CultureInfo.InvariantCulture);
                break;
              }
            }
          }
          if (propertyValue == null) {
            ungrouped.Add(rowId);
            continue;
          }
          List<ulong> group;
          if (!groups.TryGetValue(propertyValue, out group)) {
            groups[propertyValue] = group = new List<ulong>();
          }
          group.Add(rowId);
        }

        if (groups.Count == 0) {
          // nothing more to do
          return;
        }

        // sort by the property value
        List<KeyValuePair<string, List<ulong>>> sorted = new List<KeyValuePair<string, List<ulong>>>(groups);
        // Group values are ordered with an invariant-culture comparison, so the group order does
        // not depend on the user's locale.
        sorted.Sort(delegate(KeyValuePair<string, List<ulong>> a, KeyValuePair<string, List<ulong>> b) {
          return String.Compare(a.Key, b.Key, StringComparison.InvariantCulture);
        });

        // construct the new table/item number rearrangement
        List<ulong> newRows = new List<ulong>();
        List<int> newItemNumbers = new List<int>();
        int group_number = 1;
        int item_number = 1;

        // prepare to dump the ungrouped items first
        if (ungrouped.Count > 0) {
          foreach (var rowID in ungrouped) {
            newRows.Add(rowID);
            newItemNumbers.Add(item_number++);
          }
          // With GroupsStartingStep 100, two ungrouped rows get 1 and 2; the first group then
          // starts at 1 * 100 + 1 = 101 and the second at 2 * 100 + 1 = 201. With -1, numbering
          // just continues 3, 4 and so on.
          if (GroupsStartingStep > -1) {
            item_number = group_number++ * GroupsStartingStep + 1;
          }
        }

        // generate the new group structure
        foreach (var entry in sorted) {
          // put all items in this group after the previous one, with new item numbers
          foreach (var rowId in entry.Value) {
            newRows.Add(rowId);
            newItemNumbers.Add(item_number++);
          }
          if (GroupsStartingStep > -1) {
            item_number = group_number++ * GroupsStartingStep + 1;
          }
        }

        // update the table with the new row arrangement
        for (int i = 0; i < table.Rows.Count; i++) {
          // The table's rows are overwritten in place with the ungrouped-then-grouped order.
          table.Rows[i] = newRows[i];
        }

        // find item number column
        foreach (var id in def.Columns) {
          BomColumn column;
          def.TryGetBomColumn(id, out column);
          if (column.Type == BomColumnType.ItemNumber) {
            // update item numbers
            for (int i = 0; i < table.Rows.Count; i++) {
              var rowId = table.Rows[i];
              BomRow row;
              def.TryGetBomRow(rowId, out row);
              column.SetIntrinsicValue(row, newItemNumbers[i].ToString(), CreatedInVersion);
            }
          }
        }
      }
    }
    #endregion

    /// <summary>
    /// Iterator, so its body runs only when enumerated. A BOM that is not alive yields nothing, and
    /// the cast requires this concrete class. It yields the distinct non-blank names of custom user
    /// attributes and document custom properties across all part rows, sorted with the invariant
    /// comparer.
    /// </summary>
    public static IEnumerable<string> GetCustomProperties(IBillOfMaterials bom)
    {
      if (!NominalHelper.IsAlive(bom)) {
        yield break;
      }
      List<string> names = new List<string>();
      var def = ((BillOfMaterials)bom).BillOfMaterialsDef;
      foreach (BomTable table in def.Tables) {
        foreach (ulong rowId in table.Rows) {
          BomRow row;
          def.TryGetBomRow(rowId, out row);
          if (row.PersistentId == PersistentId.Empty) {
            continue;
          }
          IPart part = row.Part;
          foreach (ICustomUserAttribute attr in part.GetChildren<ICustomUserAttribute>()) {
            string name = attr.Name;
            if (!string.IsNullOrWhiteSpace(name) && !names.Contains(name)) {
              names.Add(name);
            }
          }
          foreach (CustomDocumentProperty prop in part.Context.Document.CustomProperties.Properties) {
            string name = prop.Name;
            if (!string.IsNullOrWhiteSpace(name) && !names.Contains(name)) {
              names.Add(name);
            }
          }
        }
      }
      names.Sort(StringComparer.InvariantCulture);
      foreach (string name in names) {
        yield return name;
      }
    }

    /// <summary>
    /// Looks up a boolean by name: first the part's custom user attributes, then the custom
    /// properties of its master's document. The first name match of boolean type wins, and a match
    /// of another type is skipped while the search continues. Finding a collapse or include value
    /// also sets the matching static flag that Rebuild reads.
    /// </summary>
    public static bool TryGetPropertyValueByName(IPart part, string name, out Nullable<bool> value)
    {
      value = null;
      if (!NominalHelper.IsAlive(part)) {
        return false;
      }
      foreach (ICustomUserAttribute attr in part.GetChildren<ICustomUserAttribute>()) {
        if (name == attr.Name) {
          ICustomUserBoolAttribute boolAttr = attr as ICustomUserBoolAttribute;
          if (boolAttr != null) {
            value = boolAttr.Value;
            if (name == PropertyNameBomCollapse) {
              hasBomCollapseProperties = true;
            }
            if (name == PropertyNameBomInclude) {
              hasBomIncludeProperties = true;
            }
            return true;
          }
        }
      }
      foreach (CustomDocumentProperty prop in part.GetMaster<IPart>().Context.Document.CustomProperties.Properties) {
        if (name == prop.Name) {
          CustomDocumentBoolProperty boolProp = prop as CustomDocumentBoolProperty;
          if (boolProp != null) {
            value = boolProp.Value;
            if (name == PropertyNameBomCollapse) {
              hasBomCollapseProperties = true;
            }
            if (name == PropertyNameBomInclude) {
              hasBomIncludeProperties = true;
            }
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Same search order for text values, without touching the static flags.
    /// </summary>
    public static bool TryGetPropertyValueByName(IPart part, string name, out string value)
    {
      value = null;
      if (!NominalHelper.IsAlive(part)) {
        return false;
      }
      foreach (ICustomUserAttribute attr in part.GetChildren<ICustomUserAttribute>()) {
        if (name == attr.Name) {
          CustomUserAttribute<string> textAttr = attr as CustomUserAttribute<string>;
          if (textAttr != null) {
            value = textAttr.Value;
            return true;
          }
        }
      }
      foreach (CustomDocumentProperty prop in part.GetMaster<IPart>().Context.Document.CustomProperties.Properties) {
        if (name == prop.Name) {
          CustomDocumentTextProperty textProp = prop as CustomDocumentTextProperty;
          if (textProp != null) {
            value = textProp.Value;
            return true;
          }
        }
      }
      return false;
    }
  }
}
