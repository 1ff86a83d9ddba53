using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio {
  /// <summary>
  /// A data object used to store all BillOfMaterials settings that are persistent.
  /// </summary>
  [Serializable()]
  public class BillOfMaterialsDef : VersionedDefinition, IBillOfMaterialsDef, ISerializable {

    // Never change the numbers below, use new bomObject Ids values to indicate
    // extensions or variations in a compatible way.
    //
    // Do not set these numbers to zero (unless they are deliberately being made the defaults)
    // Id zero is reserved to mean 'no table'/'no column' in various places

    /// <summary>
    /// The id of the top-level table.
    /// </summary>
    internal const ulong TopLevelTableId = 1;

    ExtensibleEnum<BillOfMaterialsType> type;
    Dictionary<ulong, BomObject> bom = new Dictionary<ulong, BomObject>();
    ulong nextId;
    List<ulong> columns = new List<ulong>();

    HeaderPosition headerPosition;
    ExtensibleEnum<HiddenComponents> hiddenComponents = OblaLio.HiddenComponents.Include;
    string groupingProperty;
    int? groupsStartingStep = 100; // not null by default

    /// <summary>
    /// Initializes a new instance of the <see cref="BillOfMaterialsDef"/> class.
    /// </summary>
    /// <param name="parent">The parent object that anchors this item.</param>
    public BillOfMaterialsDef(IPartDef parent, BillOfMaterialsType type) :
      base(parent) {
      // always set type before table, so table knows what type to build.
      this.type = type;
      // Any BomTable built here registers itself by taking the next id from MakeBomObject, so on a
      // new definition, where nextId starts at zero, this first table gets id 1, which is
      // TopLevelTableId. The result is thrown away because the table is reached again through the
      // bom dictionary.
      new BomTable(this, null);
      DefinitionLogger<BillOfMaterialsDef>.OnDefinitionEncountered();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BillOfMaterialsDef"/> class.
    /// </summary>
    /// <param name="parent">The parent object that anchors this item (may be null).</param>
    /// <param name="other">An object to make a copy of.</param>
    public BillOfMaterialsDef(IPartDef parent, BillOfMaterialsDef other) : base(parent) {
      CopyFrom(other);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BillOfMaterialsDef"/> class.
    /// </summary>
    /// <param name="other">An object to make a copy of.</param>
    protected BillOfMaterialsDef(BillOfMaterialsDef other)
      : base(other) {
      CopyFrom(other);
    }

    /// <summary>
    /// Copies all fields (except Parent) from another object to this one.
    /// </summary>
    /// <param name="other">An object to make a copy of.</param>
    void CopyFrom(BillOfMaterialsDef other) {
      type = other.type;
      nextId = other.nextId;
      foreach (ulong id in other.bom.Keys) {
        // Each object is cloned so that edits to this copy never reach the source. The ids stay
        // the same, so cross-references between objects still work.
        bom[id] = BomObject.MakeCopy(other.bom[id]);
      }
      foreach (ulong id in other.columns) {
        // The column order is copied into this definition's own list, which starts empty, so edits
        // to either list stay separate.
        columns.Add(id);
      }
      headerPosition = other.headerPosition;
      hiddenComponents = other.hiddenComponents;
      groupingProperty = other.groupingProperty;
      groupsStartingStep = other.groupsStartingStep;
    }

    /// <summary>
    /// Saves the current state of the object to backup so that it can restored by a Rollback.
    /// </summary>
    public void StartEdit() {
      base.Backup();
    }

    /// <summary>
    /// Gets an instance of the evaluation of this definition for the specified context.
    /// </summary>
    /// <param name="context">The evaluation context.</param>
    /// <returns>An instance of the evaluation.</returns>
    public IBillOfMaterials GetEvaluation(IEvalContext context) {
      return (IBillOfMaterials)base.GetEvaluation(context);
    }

    /// <summary>
    /// When overridden in a derived class, creates a new instance of a evaluation for this
    /// definitions for the specified context.
    /// </summary>
    /// <param name="context">The evaluation context.</param>
    /// <returns>The new evaluation instance.</returns>
    public sealed override IEvaluation CreateEvaluation(IEvalContext context) {
      return new BillOfMaterials(context, this);
    }

    /// <summary>
    /// Creates a deep clone of the current instance.
    /// </summary>
    /// <returns>A deep clone of the current instance.</returns>
    public sealed override IDefinition Clone() {
      return new BillOfMaterialsDef(this);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BillOfMaterialsDef"/> class with
    /// the serialization data stored in a deserialization proxy object.
    /// </summary>
    /// <param name="proxy">The deserialization proxy object.</param>
    protected internal BillOfMaterialsDef(IDeserializationProxy proxy)
      : base(proxy) {
    }

    /// <summary>
    /// Populates a <see cref="SerializationInfo" /> with the data required to serialize the target object.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo" /> to populate with data.</param>
    /// <param name="context">The <see cref="StreamingContext" /> source for this serialization.</param>
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("type", type);
      info.AddValue("nextId", nextId);
      int i = 0;
      // A snapshot array of the values is saved. SetObjectData rebuilds the dictionary from each
      // object's Id.
      BomObject[] bomObjects = new BomObject[bom.Count];
      foreach (BomObject bomObject in bom.Values) {
        bomObjects[i++] = bomObject;
      }
      info.AddValue("bomObjects", bomObjects);
      info.AddValue("columns", columns);
      info.AddValue("headerPosition", headerPosition);
      info.AddValue("hiddenComponents", hiddenComponents);
      info.AddValue("groupingProperty", groupingProperty);
      info.AddValue("groupsStartingStep", groupsStartingStep);
      DeserializationProxy.SetType(info, typeof(Serialization.BillOfMaterialsDef_v1));
    }

    internal void SetObjectData(Serialization.BillOfMaterialsDef_v1 data) {
      type = data.type;
      nextId = data.nextId;
      // Objects are keyed by their stored Id, so if two objects share an id, the later one wins.
      foreach (BomObject bomObject in data.bomObjects) {
        bom[bomObject.Id] = bomObject;
      }
      columns = data.columns;
      headerPosition = data.headerPosition;
      hiddenComponents = data.hiddenComponents;
      groupingProperty = data.groupingProperty;
      groupsStartingStep = data.groupsStartingStep;
      DefinitionLogger<BillOfMaterialsDef>.OnDefinitionEncountered();
    }

    /// <summary>
    /// Gets or sets the type of bill of materials.
    /// </summary>
    /// <value>The type of bill of materials.</value>
    public ExtensibleEnum<BillOfMaterialsType> Type {
      get {
        return type;
      }
      set {
        // We do not preserve user data when type is changed, because it
        // would be difficult to build up a mapping between the old and new
        // sets of types.
        // (If future types had sets that roughly followed previous sets,
        // that might be possible.)
        BomTable topLevelTable;
        // The top-level table is assumed to exist. Every row below it is removed, which also
        // clears values and sub-tables, before the new type takes effect.
        TryGetBomTable(TopLevelTableId, out topLevelTable);
        // The ids are copied first because RemoveRow changes topLevelTable.Rows.
        List<ulong> ids = new List<ulong>();
        foreach (ulong id in topLevelTable.Rows) {
          ids.Add(id);
        }
        foreach (ulong id in ids) {
          RemoveRow(id);
        }
        type = value;
      }
    }

    /// <summary>
    /// Gets or sets the position of the header in the bill of materials table (e.g. above, below)
    /// </summary>
    /// <value>The position of the header.</value>
    public HeaderPosition HeaderPosition {
      get {
        return headerPosition;
      }
      set {
        headerPosition = value;
      }
    }

    /// <summary>
    /// Gets or sets the how hidden components should be included (if at all) in the bill of materials table
    /// </summary>
    /// <value>How hidden components are included.</value>
    public ExtensibleEnum<HiddenComponents> HiddenComponents {
      get {
        return hiddenComponents;
      }
      set {
        hiddenComponents = value;
      }
    }

    /// <summary>
    /// Gets or sets the grouping property name
    /// </summary>
    /// <value>The grouping property name.</value>
    public string GroupingProperty {
      get {
        return groupingProperty;
      }
      set {
        groupingProperty = value;
        // Whitespace-only names are stored as null, so callers only need to test for null.
        if (string.IsNullOrWhiteSpace(groupingProperty)) {
          groupingProperty = null;
        }
      }
    }

    /// <summary>
    /// Gets or sets the groups starting step.
    /// </summary>
    /// <value>The groups starting step.</value>
    public int GroupsStartingStep {
      get {
        // This throws only if the field is null. The field starts at 100, and the setter never
        // stores null.
        return groupsStartingStep.Value;
      }
      set {
        groupsStartingStep = value;
        // Makes sure if a value smaller than -1 is passed in, we still get -1 (our separate flag for not in use).
        if (groupsStartingStep < -1) {
          groupsStartingStep = -1;
        }
      }
    }

    
    internal List<ulong> Columns {
      get { return columns; }
    }

    internal ulong MakeBomObject(BomObject bomObject) {
      // The counter is bumped before it is used, so ids begin at 1 and zero is never handed out,
      // keeping zero free to mean "no table" or "no column". ConsistencyValidationError relies on
      // every key being between 1 and nextId.
      ulong id = ++nextId;
      bom[id] = bomObject;
      return id;
    }

    internal void RemoveColumn(ulong id) {
      // A table always keeps at least one column; ConsistencyValidationError reports code 2 when
      // there are none.
      if (columns.Count < 2) {
        // never allow removal of the last column
        return;
      }
      BomColumn bomColumn;
      if (!TryGetBomColumn(id, out bomColumn)) {
        // column doesn't exist, so can't be removed.
        return;
      }
      bom.Remove(id);
      columns.Remove(id);
    }

    internal void RemoveRow(ulong id) {
      BomRow bomRow;
      if (!TryGetBomRow(id, out bomRow)) {
        // row doesn't exist, so can't be removed
        return;
      }
      BomTable bomTable, parentTable;

      // remove our values in all columns
      foreach (ulong colId in this.columns) {
        BomColumn bomColumn;
        if (TryGetBomColumn(colId, out bomColumn)) {
          bomColumn.RemoveValue(bomRow);
        }
      }

      // remove child table if there is one
      bom.Remove(id);
      // The row has already been taken out of bom, so RemoveTable below can no longer reach it
      // again through this sub-table's rows.
      if (TryGetBomTable(bomRow.SubTableId, out bomTable)) {
        bomTable.ParentRows.Remove(id);
        // A sub-table can hang under several parent rows, and it is deleted only after the last of
        // them has gone.
        if (bomTable.ParentRows.Count == 0) {
          // delete a sub-table if it is empty, because that means user deleted
          // our last reference to it.
          RemoveTable(bomTable.Id);
        }
      }

      // remove ourself from parent table
      TryGetBomTable(bomRow.ParentTableId, out parentTable);
      // This assumes every row's ParentTableId points to a table that exists. If it does not,
      // parentTable is null and this line throws.
      parentTable.Rows.Remove(id);
      // The top-level table stays even when it is empty. Any other table that runs out of rows is
      // dropped, and the rows that pointed to it have SubTableId set back to 0.
      if (parentTable.Rows.Count == 0 && parentTable.Id != TopLevelTableId) {
        // hide the empty table
        bom.Remove(parentTable.Id);
        foreach (ulong rowId in parentTable.ParentRows) {
          BomRow parentRow;
          if (TryGetBomRow(rowId, out parentRow)) {
            parentRow.SubTableId = 0;
          }
        }
      }
    }

    internal void RemoveTable(ulong id) {
      BomTable bomTable;
      if (!TryGetBomTable(id, out bomTable)) {
        return;
      }
      List<ulong> rowIds = new List<ulong>();
      foreach (ulong rowId in bomTable.Rows) {
        // cache list because we modify it in the loop
        rowIds.Add(rowId);
      }
      // Each RemoveRow can delete this table once it runs out of rows, and it can also recurse
      // into sub-tables. The ids are copied first so that changes to bomTable.Rows do not break
      // the loop.
      foreach (ulong rowId in rowIds) {
        RemoveRow(rowId);
      }
    }

    internal void RemoveEmptyTables() {
      List<ulong> removeIds = new List<ulong>();
      foreach (BomTable bomTable in this.Tables) {
        if (bomTable.Id != TopLevelTableId && bomTable.Rows.Count == 0) {
          removeIds.Add(bomTable.Id);
        }
      }
      // Tables are removed in a second pass so that bom is not changed while it is being
      // enumerated.
      foreach (ulong id in removeIds) {
        bom.Remove(id);
      }

      // Clearing stale SubTableIds has to happen after the removals, or rows would keep pointing
      // at tables that are gone.
      foreach (BomObject bomObject in bom.Values) {
        BomTable bomTable;
        BomRow bomRow = bomObject as BomRow;
        // clear references to sub-tables that no longer exist
        if (bomRow != null && bomRow.SubTableId != 0 && !this.TryGetBomTable(bomRow.SubTableId, out bomTable)) {
          bomRow.SubTableId = 0;
        }
      }
    }

    internal bool TryGetBomObject(ulong id, out BomObject bomObject) {
      return bom.TryGetValue(id, out bomObject);
    }

    internal bool TryGetBomColumn(ulong id, out BomColumn bomColumn) {
      BomObject bomObject;
      if (!bom.TryGetValue(id, out bomObject)) {
        bomColumn = null;
        return false;
      }
      bomColumn = bomObject as BomColumn;
      if (bomColumn == null) {
        return false;
      }
      return true;
    }

    internal bool TryGetBomRow(ulong id, out BomRow bomRow) {
      BomObject bomObject;
      if (!bom.TryGetValue(id, out bomObject)) {
        bomRow = null;
        return false;
      }
      bomRow = bomObject as BomRow;
      if (bomRow == null) {
        return false;
      }
      return true;
    }

    internal bool TryGetBomTable(ulong id, out BomTable bomTable) {
      BomObject bomObject;
      if (!bom.TryGetValue(id, out bomObject)) {
        bomTable = null;
        return false;
      }
      bomTable = bomObject as BomTable;
      if (bomTable == null) {
        return false;
      }
      return true;
    }

    internal IEnumerable<BomTable> Tables {
      get {
        List<BomTable> bomTables = new List<BomTable>();
        foreach (BomObject bomObject in bom.Values) {
          BomTable bomTable = bomObject as BomTable;
          if (bomTable != null) {
            bomTables.Add(bomTable);
          }
        }
        foreach (BomTable bomTable in bomTables) {
          // return a list so that tables can be modified in the iteration
          yield return bomTable;
        }
      }
    }

    /// <summary>
    /// The checks run in a fixed order, and the first failure returns its own code from 1 to 18. A
    /// result of 0 means every check passed. Renumbering the codes changes what callers see.
    /// </summary>
    internal int ConsistencyValidationError {
      get {
        int ret = 0; // return value is non-zero if data is inconsistent
        // ensure all entries are valid Ids
        foreach (ulong id in bom.Keys) {
          if (id < 1 || id > this.nextId) {
            return ret = 1;
          }
        }
        // test columns
        if (columns.Count < 1) {
          return ret = 2;
        }
        for (int i = 0; i < columns.Count; i++) {
          for (int j = i + 1; j < columns.Count; j++) {
            if (columns[i] == columns[j]) {
              return ret = 3;
            }
          }
        }
        foreach (ulong id in columns) {
          BomColumn bomcolumn;
          if (!this.TryGetBomColumn(id, out bomcolumn)) {
            return ret = 4;
          }
          if (!bomcolumn.IsValid(this)) {
            return ret = 5;
          }
        }
        // make sure bom columns are a subset of column list
        foreach (BomObject bomObject in bom.Values) {
          BomColumn column = bomObject as BomColumn;
          if (column != null && !columns.Contains(column.Id)) {
            return ret = 6;
          }
        }
        // build complete set of rows as validated by loops below
        if (!(bom[BillOfMaterialsDef.TopLevelTableId] is BomTable)) {
          return ret = 7;
        }
        List<ulong> consistentRows = new List<ulong>();
        foreach (BomTable table in this.Tables) {
          BomTable bomTable = table;
          // test rows of each table
          for (int i = 0; i < bomTable.ParentRows.Count; i++) {
            for (int j = i + 1; j < bomTable.ParentRows.Count; j++) {
              if (bomTable.ParentRows[i] == bomTable.ParentRows[j]) {
                return ret = 8;
              }
            }
          }
          for (int i = 0; i < bomTable.Rows.Count; i++) {
            for (int j = i + 1; j < bomTable.Rows.Count; j++) {
              if (bomTable.Rows[i] == bomTable.Rows[j]) {
                return ret = 9;
              }
            }
          }
          foreach (ulong id in bomTable.Rows) {
            BomRow bomRow;
            if (!TryGetBomRow(id, out bomRow)) {
              return ret = 10;
            }
            consistentRows.Add(id);
          }

          // test parent references work out
          ulong currentId = bomTable.Id;
          while (bomTable.Id != TopLevelTableId) {
            if (bomTable.ParentRows.Count == 0) {
              return ret = 11;
            }
            if (bomTable.Rows.Count == 0) {
              return ret = 12;
            }
            foreach (ulong id in bomTable.ParentRows) {
              BomRow parentRow;
              if (!TryGetBomRow(id, out parentRow)) {
                return ret = 13;
              }
              ulong tableId = parentRow.ParentTableId;
              if (tableId == currentId) {
                return ret = 14;
              }
              // This steps bomTable up to the parent table. When a table has several parent rows,
              // the last one in the list decides which table is checked next.
              if (!TryGetBomTable(tableId, out bomTable)) {
                return ret = 15;
              }
            }
          }
        }

        // test all rows have been ref'ed
        foreach (BomObject bomObject in bom.Values) {
          BomRow bomRow = bomObject as BomRow;
          if (bomRow != null) {
            // Every row has to belong to some table's Rows list, because the table loop above adds
            // only those rows.
            if (!consistentRows.Contains(bomRow.Id)) {
              return ret = 16;
            }
            BomTable parentTable;
            if (!TryGetBomTable(bomRow.ParentTableId, out parentTable)) {
              return ret = 17;
            }
            if (bomRow.SubTableId != 0 && !TryGetBomTable(bomRow.SubTableId, out parentTable)) {
              return ret = 18;
            }
          }
        }
        return ret;
      }
    }

    /// <summary>
    /// Determines whether the specified part is a part for the bill of materials, i.e. its a lowest level part
    /// or a part marked to be collapsed.
    /// </summary>
    /// <param name="part">part to test</param>
    /// <returns>
    /// 	<c>true</c> if the specified part is a part for the bill of materials; otherwise, <c>false</c>.
    /// </returns>
    internal bool IsPart(IPart part) {
      if (part == null) {
        return false;
      }
      IList<IComponent> components = part.Components;
      if (components.Count < 1) {
        return true;
      }
      bool? collapse;
      if (BillOfMaterials.TryGetPropertyValueByName(part, "@BomCollapse", out collapse) &&
          collapse.Value) {
        return true;
      }
      foreach (IComponent component in components) {
        IPart subpart = component.SourceOccurrence;
        if (subpart == null) {
          // we don't unpack part files
          return false;
        }
        // For definitions created in R17_2 or earlier, any component at all makes the part an
        // assembly. For later versions, a component is ignored if it is concealed inside the part
        // or is sheet-metal text inside it.
        if (CreatedInVersion <= BuildVersion.MajorReleaseVersions.Release172Dev ||
            !subpart.IsConcealedInside(part) && !subpart.IsSheetMetalTextInside(part)) {
          return false;
        }
      }
      return true;
    }
  }

}
