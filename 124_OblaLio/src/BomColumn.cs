using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio {
  /// <summary>
  /// Represents a column of data in a bill of materials table
  /// </summary>
  [Serializable()]
  public class BomColumn : BomObject, ISerializable {
    ExtensibleEnum<BomColumnType> type;
    string title = string.Empty;
    IBomColumnProperty iProperty;
    Dictionary<ulong, BomCellValue> values = new Dictionary<ulong, BomCellValue>();

    /// <summary>
    /// Initializes a new instance of the <see cref="BomColumn"/> class with
    /// the serialization data stored in a deserialization proxy object.
    /// </summary>
    /// <param name="proxy">The deserialization proxy object.</param>
    protected internal BomColumn(IDeserializationProxy proxy) : base(proxy) { }

    /// <summary>
    /// Populates a <see cref="SerializationInfo" /> with the data required to serialize the target object.
    /// </summary>
    /// <param name="info">The <see cref="SerializationInfo" /> to populate with data.</param>
    /// <param name="context">The <see cref="StreamingContext" /> source for this serialization.</param>
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      base.GetObjectData(info, context);
      info.AddValue("type", type);
      info.AddValue("title", title);
      info.AddValue("iProperty", iProperty);
      int i = 0;
      // Values are saved as id/value pairs in an array, which SetObjectData turns back into the
      // dictionary.
      Pair<ulong, BomCellValue>[] iValues = new Pair<ulong, BomCellValue>[values.Count];
      foreach (ulong key in values.Keys) {
        iValues[i++] = new Pair<ulong, BomCellValue>(key, values[key]);
      }
      info.AddValue("iValues", iValues);
      DeserializationProxy.SetType(info, typeof(Serialization.BomColumn_v1));
    }
    internal void SetObjectData(Serialization.BomColumn_v1 data) {
      type = data.type;
      title = data.title;
      iProperty = data.iProperty;
      // Older data stored this under the name "property". The newer "iProperty" field wins when
      // both are present.
      if (iProperty == null && data.property != null) {
        iProperty = data.property;
      }
      if (data.iValues != null && data.iValues.Length>0){  
        foreach (var valuePair in data.iValues) {
          values[valuePair.First] = valuePair.Second;
        }
      }
      // Older string-only cells are loaded after the newer pairs and replace them. Their intrinsic
      // text is wrapped as a BomStringValue, and the custom value is kept.
      if (data.columnValues != null && data.columnValues.Length>0) {
        foreach (var valuePair in data.columnValues) {
          values[valuePair.First] = new BomCellValue( new BomStringValue(valuePair.Second.Intrinsic), valuePair.Second.Custom);
        }
      }
    }

    /// <summary>
    /// Gets or sets the type of how the column value should be computed.
    /// </summary>
    public ExtensibleEnum<BomColumnType> Type {
      get {
        return type;
      }
      set {
        // Setting an unknown value does nothing: the old type and values stay as they were.
        if (!value.HasUnknownValue) {
          type = value;
          // A change of type invalidates every cell value in the column, so all values are
          // cleared.
          ClearData();
          // unknown column types are never accepted here.
        }
      }
    }

    /// <summary>
    /// Gets or sets the column title.
    /// </summary>
    public string Title {
      get {
        return title;
      }
      set {
        title = value;
      }
    }

    /// <summary>
    /// Gets or sets the column property (e.g. if its a parameter, what parameter).
    /// </summary>
    public IBomColumnProperty Property { 
      get {
        if (iProperty != null) {
          // The property is cloned on the way in and the way out, so no caller ever shares the
          // stored instance.
          return ((ICloneable<IBomColumnProperty>)iProperty).Clone();
        } else {
          return null;
        }
      }
      set {
        if (value == null) {
          iProperty = null;
        } else {
          iProperty = ((ICloneable<IBomColumnProperty>)value).Clone();
        }
        // Even when a property of equal value is set again, all cell values are still cleared.
        ClearData();
      }
    }

    /// <summary>
    /// Gets a value indicating whether this column contains an unknown property (as opposed to
    /// custom data performing a similar role)
    /// </summary>
    public bool HasUnknownProperty {
      get {
        if (BomColumnProperty.IsStandardColumnType(type)) {
          // standard column, so by definition the rest is known.
          return false;
        }
        // the column should - in modern cases - have a property field
        IBomColumnProperty column = iProperty;
        // If the property is absent or ignored for this column type, the answer falls back to
        // whether the type itself is unknown.
        if (column != null && !column.IsIgnoredForThisColumnType(Type)) {
          return column.IsUnknownProperty;
        }
        // old files have no property column, so use the type column to indicate whether the column was custom at save time.
        // if it saved a custom data field, the type field MUST be unknown, so check that.
        return Type.HasUnknownValue;
      }
    }

    /// <summary>
    /// Returns true if the column contains any double value
    /// </summary>
    public bool HasDoubleValues {
      get {
        if (BomColumnProperty.IsStandardColumnType(type)) {
          // if its one of our standard columns then its never going to have raw values, so false must be right.
          return false;
        }
        foreach (BomCellValue columnData in values.Values) {
          if (columnData.Intrinsic is BomRealValue) {
            return true;
          }
        }
        return false;
      }
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="BomColumn"/> class.
    /// </summary>
    public BomColumn() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BomColumn"/> class.
    /// </summary>
    /// <param name="bom">The bom definition that will contain this bom object.</param>
    /// <param name="type">The column type.</param>
    /// <param name="title">The column title.</param>
    public BomColumn(BillOfMaterialsDef bom, BomColumnType type, string title) : base(bom) {
      this.type = type;
      this.title = title;
      bom.Columns.Add(Id);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="BomColumn"/> class. Copies an existing one.
    /// </summary>
    /// <param name="other">The column to copy.</param>
    public BomColumn(BomColumn other) : base(other) {
      type = other.type;
      title = other.title;
      if (other.iProperty == null) {
        iProperty = null;
      } else {
        iProperty = ((ICloneable<IBomColumnProperty>)other.iProperty).Clone();
      }
      foreach (ulong id in other.values.Keys) {
        // The cell value objects are shared with the source column rather than copied. Set methods
        // replace whole entries instead of changing them, so the two columns stay independent.
        values[id] = other.values[id];
      }
    }

    /// <summary>
    /// Determines whether this column has a value for the specified row,
    /// and if it does gets the value if it exists using the specified units.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="units">The units to use.</param>
    /// <param name="createdInVersion">The release version for which the formatted value should be generated</param>
    /// <param name="value">If this method returns <c>true</c> the formatted value of the 
    /// specified row in this column is assigned to this output parameter.</param>
    /// <returns>
    ///   <c>true</c> if the row exists and has a value; otherwize, <c>false</c>. 
    /// </returns>
    public bool TryGetValue(BomRow row, IUnits units, BuildVersion.MajorReleaseVersions createdInVersion, out string value) {
      BomCellValue rowData;
      // A missing row gives string.Empty and false. A row that exists but has no value gives null
      // and true.
      if (!values.TryGetValue(row.Id, out rowData)) {
        value = string.Empty;
        return false;
      }
      value = null;
      if (rowData.Value != null) {
        value = rowData.Value.GetValue(units, createdInVersion);
      }
      return true;
    }

    /// <summary>
    /// Attempts to gets the raw value of the cell at the specified row of this column.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="value">When this method returns <c>true</c>,
    /// this output parameter is assigned the raw numeric value in this row.</param>
    /// <returns><c>true</c> if there is a numeric value for the specified row; otherwse, <c>false</c>.</returns>
    public bool TryGetValue(BomRow row, out double value) {
      value = 0;
      BomCellValue rowData;
      if (!values.TryGetValue(row.Id, out rowData)) {
        return false;
      }
      if (rowData.Value != null) {
        if (rowData.Value.GetValue().HasValue) {
          value = rowData.Value.GetValue().Value;
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Sets the row value in this column to a plain string.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="value">The value for the row</param>
    /// <param name="createdInVersion"></param>
    public void SetIntrinsicValue(BomRow row, string value, BuildVersion.MajorReleaseVersions createdInVersion) {
      BomCellValue rowData;
      if (!values.TryGetValue(row.Id, out rowData)) {
        rowData = new BomCellValue();
      }
      // When the text is the same, a string that is already there is left as it is. Otherwise the
      // cell is replaced, and any custom user value in it is kept.
      if ((rowData.Intrinsic as BomStringValue) is BomStringValue sv && sv.GetValue(Units.Default, createdInVersion) == value) {
        // identical value
        return;
      }
      values[row.Id] = new BomCellValue(new BomStringValue(value), rowData.Custom);
    }

    /// <summary>
    /// Sets the row value in this column to the given value object.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="intrinsic">The value for the row</param>
    public void SetIntrinsicValue(BomRow row, IBomValue intrinsic) {
      BomCellValue rowData;
      if (!values.TryGetValue(row.Id, out rowData)) {
        rowData = new BomCellValue();
      }
      // This compares references, so an equal but different value object still replaces the cell.
      // The custom value is kept.
      if (rowData.Intrinsic != intrinsic) {
        BomCellValue newData = new BomCellValue(intrinsic, rowData.Custom);
        values[row.Id] = newData;
      }
    }

    /// <summary>
    /// Sets the row's user custom value in this column to a plain string.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <param name="custom">The value for the row</param>
    public void SetUserValue(BomRow row, string custom) {
      BomCellValue rowData;
      if (!values.TryGetValue(row.Id, out rowData)) {
        rowData = new BomCellValue();
      }
      // The intrinsic value is kept, and only the custom text changes.
      if (rowData.Custom != custom) {
        BomCellValue newData = new BomCellValue(rowData.Intrinsic, custom);
        values[row.Id] = newData;
      }
    }

    /// <summary>
    /// Removes the value.
    /// </summary>
    /// <param name="row">The row.</param>
    /// <returns></returns>
    public bool RemoveValue(BomRow row) {
      return values.Remove(row.Id);
    }

    internal bool IsValid(BillOfMaterialsDef bom) {
      if (this.title == null) {
        return false;
      }
      // Every cell key has to match an existing row. A value left behind after a row was removed
      // makes the column invalid.
      foreach (ulong id in values.Keys) {
        // make sure rows are defined
        BomRow bomRow;
        if (!bom.TryGetBomRow(id, out bomRow)) {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Returns a <see cref="T:System.String"/> that represents the current bom object.
    /// </summary>
    /// <returns>
    /// A <see cref="T:System.String"/> that represents the current bom object.
    /// </returns>
    public override string ToString() {
      string baseToString = base.ToString(); // not string.Empty;
      try {
        if (iProperty == null) {
          return string.Format("{0}: {1}, title={2}", baseToString, this.type, this.title);
        } else {
          return string.Format("{0}: {1}, title={2}, property={3}", baseToString, this.type, this.title, this.iProperty);
        }
      } catch (Exception e) {
        // Formatting can throw while the type or property is being turned into text, so the error
        // is caught and its message returned instead of failing.
        return baseToString + " " + e.Message;
      }
    }

    /// <summary>
    /// Performs a deep clone of this object
    /// </summary>
    /// <returns>A deep clone of this object</returns>
    public override BomObject Clone() {
      return new BomColumn(this);
    }

    /// <summary>
    /// Clears any extensible data (e.g. custom data, parameter values) associated with this object.
    /// </summary>
    protected override void ClearData() {
      base.ClearData();
      if (this.values != null) {
        this.values.Clear();
      }
    }
  }
}
