/*
 * Holds the definition of a manufacturing curve table: monikers for the chosen sketch curves and
 * coordinate system, output flags, a turning axis and an ordered list of column ids. New tables
 * get a fixed default column set. Clone copies the settings but starts with no labels. Saved
 * tables are read back through the MfgCurveTableDef_v1 proxy, which hands the values to
 * SetObjectData. Column edits call Backup before changing state, and the evaluated MfgCurveTable
 * is looked up in the document's context by Id. A static upgrade step moves a legacy bool
 * attribute onto the UserSelectedOrder property in old documents.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Runtime.Serialization;
using static OblaLio.BuildVersion;
using OblaLio.Commands;

namespace OblaLio.Annotations
{
  [Serializable]
  public class MfgCurveTableDef : LayeredDefinition, IMfgCurveTableDef, ISerializable
  {
    private List<IMoniker<OblaLio.Sketch.ISketchCurve>> mfgCurveTableCurves;
    private IMoniker<ICoordinateSystem> mfgCurveTableCoordinateSystem;
    private bool userSelectedOrder;
    private bool createTableForMfg;
    private bool useDiamAboutAxis;
    private bool useIJKForArcCenter;
    private bool useAbsIJKForArcCenter;
    private int? createdInRelease;
    private MfgCurveTableRectangularCoordinateOrigin origin;
    private List<IMfgCurveTableLabel> labels;
    private List<ulong> columns;
    private ExtensibleEnum<MfgCurveTableTurningAxis> turningAxis;
    /// <summary>
    /// Counter behind NextId. It is not among the values GetObjectData writes, so a deserialized
    /// table starts again from this initializer's 1000.
    /// </summary>
    private ulong nextId = 1000L;

    protected internal MfgCurveTableDef(Serialization.IDeserializationProxy proxy) : base(proxy)
    {
    }

    // GENERATED ONCE
    public new void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      base.GetObjectData(info, context);
      info.AddValue(nameof(createdInRelease), createdInRelease);
      // The curve monikers and the column ids are each copied into a plain array and stored under
      // a "_Values" key, and SetObjectData rebuilds the lists from those arrays.
      var temp_1 = new IMoniker<OblaLio.Sketch.ISketchCurve>[mfgCurveTableCurves.Count];
      info.AddValue("mfgCurveTableCurves_Values", temp_1);
      var i = 0;
      foreach (IMoniker<OblaLio.Sketch.ISketchCurve> item in mfgCurveTableCurves)
        temp_1[i++] = item;
      info.AddValue(nameof(mfgCurveTableCoordinateSystem), mfgCurveTableCoordinateSystem);
      info.AddValue(nameof(userSelectedOrder), userSelectedOrder);
      info.AddValue(nameof(createTableForMfg), createTableForMfg);
      info.AddValue(nameof(useDiamAboutAxis), useDiamAboutAxis);
      info.AddValue(nameof(useIJKForArcCenter), useIJKForArcCenter);
      info.AddValue(nameof(useAbsIJKForArcCenter), useAbsIJKForArcCenter);
      info.AddValue(nameof(turningAxis), turningAxis);
      var temp_5 = new ulong[columns.Count];
      info.AddValue("columns_Values", temp_5);
      i = 0;
      foreach (ulong item in columns)
        temp_5[i++] = item;
      // Tagging the data with MfgCurveTableDef_v1 routes loading through that proxy type, whose
      // fields SetObjectData copies back into this object.
      Serialization.DeserializationProxy.SetType(info, typeof(Serialization.MfgCurveTableDef_v1));
    }

    internal void SetObjectData(Serialization.MfgCurveTableDef_v1 data)
    {
      this.mfgCurveTableCurves = new List<IMoniker<OblaLio.Sketch.ISketchCurve>>(data.mfgCurveTableCurves_Values);
      this.mfgCurveTableCoordinateSystem = data.mfgCurveTableCoordinateSystem;
      this.userSelectedOrder = data.userSelectedOrder;
      this.createTableForMfg = data.createTableForMfg;
      this.useDiamAboutAxis = data.useDiamAboutAxis;
      this.useIJKForArcCenter = data.useIJKForArcCenter;
      this.useAbsIJKForArcCenter = data.useAbsIJKForArcCenter;
      this.turningAxis = data.turningAxis;
      this.columns = new List<ulong>(data.columns_Values);
      this.createdInRelease = data.createdInRelease;
    }

    /// <summary>
    /// Curves and the coordinate system are stored as monikers. A null curve collection leaves the
    /// curve list null, and a null coordinate system leaves its moniker null.
    /// </summary>
    public MfgCurveTableDef(IDefinition parent, ICollection<OblaLio.Sketch.ISketchCurve> mfgCurveTableCurves,
       ICoordinateSystem mfgCurveTableCoordinateSystem, bool userSelectedOrder, bool createTableForMfg,
       bool useDiamAboutAxis, MfgCurveTableTurningAxis turningAxis,
       bool useIJKForArcCenter, bool useAbsIJKForArcCenter)
      : base(parent)
    {
      // New tables record 600 as their creation release. Copies keep the source's value, and
      // loaded tables get the saved one back.
      createdInRelease = 600;
      this.userSelectedOrder = userSelectedOrder;
      this.createTableForMfg = createTableForMfg;
      this.useDiamAboutAxis = useDiamAboutAxis;
      this.useIJKForArcCenter = useIJKForArcCenter;
      this.useAbsIJKForArcCenter = useAbsIJKForArcCenter;
      this.turningAxis = (ExtensibleEnum<MfgCurveTableTurningAxis>)turningAxis;
      // The loop runs only when curves are given.
      this.mfgCurveTableCurves = mfgCurveTableCurves != null ? new List<IMoniker<OblaLio.Sketch.ISketchCurve>>() : null;
      if (mfgCurveTableCurves != null)
        foreach (var mfgCurveTableCurve in mfgCurveTableCurves)
          this.mfgCurveTableCurves.Add(mfgCurveTableCurve.Moniker);
      this.mfgCurveTableCoordinateSystem = mfgCurveTableCoordinateSystem != null ? mfgCurveTableCoordinateSystem.Moniker : null;
      // The default column order is description, then start point X/Y/Z, end point X/Y/Z, center
      // point X/Y/Z, rotation direction and feedrate. That makes 12 ids, none of them repeated.
      columns = new List<ulong>();
      columns.Add(MfgCurveTableColumn.Description.Id);
      columns.Add(MfgCurveTableColumn.CurveStartPointX.Id);
      columns.Add(MfgCurveTableColumn.CurveStartPointY.Id);
      columns.Add(MfgCurveTableColumn.CurveStartPointZ.Id);
      columns.Add(MfgCurveTableColumn.CurveEndPointX.Id);
      columns.Add(MfgCurveTableColumn.CurveEndPointY.Id);
      columns.Add(MfgCurveTableColumn.CurveEndPointZ.Id);
      columns.Add(MfgCurveTableColumn.CurveCenterPointX.Id);
      columns.Add(MfgCurveTableColumn.CurveCenterPointY.Id);
      columns.Add(MfgCurveTableColumn.CurveCenterPointZ.Id);
      columns.Add(MfgCurveTableColumn.CurveRotationDir.Id);
      columns.Add(MfgCurveTableColumn.CurveFeedrate.Id);
    }

    public new IMfgCurveTable GetEvaluation(IEvalContext context)
    {
      return (IMfgCurveTable)base.GetEvaluation(context);
    }

    /// <summary>
    /// The curve list and the column list are copied into new lists, so edits to the copy's lists
    /// do not reach the source.
    /// </summary>
    protected MfgCurveTableDef(MfgCurveTableDef other)
      : base((LayeredDefinition)other)
    {
      // Note: Do not use setter if the value is the only thing that could have changed when replicating the object
      nextId = 1000;
      createdInRelease = other.createdInRelease;
      mfgCurveTableCurves = new List<IMoniker<OblaLio.Sketch.ISketchCurve>>(other.mfgCurveTableCurves);
      mfgCurveTableCoordinateSystem = other.mfgCurveTableCoordinateSystem;
      userSelectedOrder = other.userSelectedOrder;
      // The origin is rebuilt from the source's origin, with this table as its owner and this
      // table's Backup wrapped as its ParentBackup.
      origin = new MfgCurveTableRectangularCoordinateOrigin(other.origin, this, new MfgCurveTableRectangularCoordinateOrigin.ParentBackup(Backup));
      // The copy starts with an empty label list instead of taking the source's labels.
      labels = new List<IMfgCurveTableLabel>();
      columns = new List<ulong>(other.columns);
      // The copy continues numbering from the source's counter.
      nextId = other.nextId;
      createTableForMfg = other.createTableForMfg;
      useDiamAboutAxis = other.useDiamAboutAxis;
      turningAxis = other.turningAxis;
      useIJKForArcCenter = other.useIJKForArcCenter;
      useAbsIJKForArcCenter = other.useAbsIJKForArcCenter;
    }

    /// <summary>
    /// Takes the same Backup that AddColumn and RemoveColumn take before they change the columns.
    /// The plain property setters below take no backup themselves.
    /// </summary>
    public void StartEdit()
    {
      Backup();
    }

    public sealed override IEvaluation CreateEvaluation(IEvalContext context)
    {
      return new MfgCurveTable(context, this);
    }

    public sealed override IDefinition Clone()
    {
      return new MfgCurveTableDef(this);
    }

    // to ensure Light weight document will not mark Bolt Circle
    // and Curve tables as not editable those these are inheritted from layer def
    // this is needed for light weight document of 20R3 or prior version
    // for legacy lighweight anno doc, this property is called when no
    // object model loaded while deserialization.
    // Note : There is some issue with "type" : design V/S annotation
    // hence the doc type is not known while opending the required
    // legacy document in which where there are lightweight Bolt circle
    // in design where it should be designlightweight anno or lightweight anno 
    bool? IHasLayerDef.IsLocked
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    /// <summary>
    /// Like IsLocked, the line style and line weight come from nowhere: null and LineWeight.None,
    /// with every set ignored.
    /// </summary>
    LineStyleId IHasLayerDef.LineStyleId
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    LineWeight IHasLayerDef.LineWeight
    {
      get
      {
        return LineWeight.None;
      }
      set
      {
      }
    }

    /// <summary>
    /// This runs only for a non-lightweight document that has a non-null release table. It copies
    /// each table's reserved user-selected-order bool attribute onto UserSelectedOrder and then
    /// deletes those attributes.
    /// </summary>
    public static void UpgradeTableAndRemoveUserSelectedOrderAttr(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, 
      IDocument doc, 
      DocumentObsoleteFields obsoleteFields, 
      IDocPackage docPackage,
      bool isLightweight, 
      MajorReleaseVersions lastSavedVersion
      )
    {
      if (doc == null)
        return;

      // Old behavior, no additional action is needed here
      if (isLightweight)
        return;

      if (highestSavedFromReleaseVersionTableOriginal == null)
        return;

      bool checkForBoolAttrFlag = true;
      foreach(var kvp in highestSavedFromReleaseVersionTableOriginal)
      {
        // Any release value above 310 skips the upgrade. For example, {250, 310} goes on to
        // upgrade, {300, 311} returns here, and an empty table also goes on to upgrade.
        if (kvp.Value > 310)
        {
          checkForBoolAttrFlag = false;
          break;
        }
      }

      if (!checkForBoolAttrFlag)
      {
        // This document is being created after the introduction of UserSelectedOrder.
        // No need to upgrade or remove anything
        return;
      }

      // Attributes are only collected while the definitions are walked. They are deleted
      // afterwards, so nothing is removed from collections that are still being enumerated.
      var customBoolAttrbDefToDelete = new List<ICustomBoolAttributeDef>();
      foreach(var curveTableDef in OblaLio.Collections.Walk.Filter<IMfgCurveTableDef>(
        doc.Definitions.Cast<IDefinition>()))
      {
        var customAttrbDefs = new List<ICustomBoolAttributeDef>(
          curveTableDef.WalkChildren<ICustomBoolAttributeDef>());

        if (customAttrbDefs.Count == 0)
          continue;

        foreach (var customAttrbDef in customAttrbDefs)
        {
          // If a table has several attributes with this name, the last one's value wins and all of
          // them are deleted.
          if (customAttrbDef.Name == ReservedAttributeName.CurveTableUserSelectedOrder)
          {
            curveTableDef.UserSelectedOrder = customAttrbDef.Value;
            customBoolAttrbDefToDelete.Add(customAttrbDef);
          }
        }
      }

      foreach (var customAttrbDef in customBoolAttrbDefToDelete)
        customAttrbDef.Delete();
    }

    public IEnumerable<IMoniker<OblaLio.Sketch.ISketchCurve>> Curves
    {
      get
      {
        foreach (var curve in mfgCurveTableCurves)
          yield return curve;
      }
    }

    public IMoniker<ICoordinateSystem> MfgCurveTableCoordinateSystem { get { return mfgCurveTableCoordinateSystem; } }

    public IMfgCurveTableRectangularCoordinateOrigin MfgCurveTableRectangularCoordinateOrigin { get { return origin; } }

    /// <summary>
    /// Only ids that TryGetMfgCurveTableColumnById can resolve are yielded. Unknown ids are skipped
    /// silently but stay in the stored list.
    /// </summary>
    public IEnumerable<IMfgCurveTableColumn> Columns
    {
      get
      {
        IMfgCurveTableColumn temp;
        foreach (var id in columns)
        {
          if (MfgCurveTableColumn.TryGetMfgCurveTableColumnById(id, out temp))
            yield return temp;
        }
      }
    }

    /// <summary>
    /// Duplicates are refused, and Backup runs only when the list really changes, so a refused add
    /// leaves no backup behind.
    /// </summary>
    public bool AddColumn(IMfgCurveTableColumn mfgCurveTableColumn)
    {
      if (columns.Contains(mfgCurveTableColumn.Id))
        return false;
      Backup();
      columns.Add(mfgCurveTableColumn.Id);
      return true;
    }

    /// <summary>
    /// Because AddColumn refuses duplicates, Remove takes out the single matching id. Nothing is
    /// backed up when the id is missing.
    /// </summary>
    public bool RemoveColumn(IMfgCurveTableColumn mfgCurveTableColumn)
    {
      if (!columns.Contains(mfgCurveTableColumn.Id))
        return false;
      Backup();
      columns.Remove(mfgCurveTableColumn.Id);
      return true;
    }

    /// <summary>
    /// Every read advances the counter first. A new table's first read returns 1001, then 1002, and
    /// so on.
    /// </summary>
    public ulong NextId { get { return ++nextId; } }
    // This is for both of the rectangular and cylindrical tables:
    private Geometry.IFrame Frame { get; set; }

    public bool UserSelectedOrder { get { return userSelectedOrder; } set { userSelectedOrder = value; } }

    public bool CreateTableForMfg { get { return createTableForMfg; } set { createTableForMfg = value; } }

    public bool UseDiamAboutAxis { get { return useDiamAboutAxis; } set { useDiamAboutAxis = value; } }

    public bool UseIJKForArcCenter { get { return useIJKForArcCenter; } set { useIJKForArcCenter = value; } }

    public bool UseAbsIJKForArcCenter { get { return useAbsIJKForArcCenter; } set { useAbsIJKForArcCenter = value; } }

    public ExtensibleEnum<MfgCurveTableTurningAxis> TurningAxis { get { return turningAxis; } set { turningAxis = value; } }

    public int? CreatedInRelease { get { return createdInRelease; } }

    /// <summary>
    /// Returns null when there is no document, when there is no context, or when the evaluation
    /// stored for Id is not an MfgCurveTable.
    /// </summary>
    private MfgCurveTable MfgCurveTableEvaluation
    {
      get
      {
        var doc = Document;
        if (doc == null)
          return null;
        var context = DocManager.Instance.GetContext(doc);
        if (context == null)
          return null;
        return context.GetEvaluation(Id) as MfgCurveTable;
      }
    }

    #region IEvaluationProvider<IMfgCurveTable> Members

    IMfgCurveTable IEvaluationProvider<IMfgCurveTable>.Evaluation { get { return MfgCurveTableEvaluation; } }

    #endregion

    #region IEvaluationProvider Members

    IEvaluation IEvaluationProvider.Evaluation { get { return MfgCurveTableEvaluation; } }

    #endregion

    #region IHasTextsDef Members

    /// <summary>
    /// The table exposes no texts, so this always yields an empty sequence.
    /// </summary>
    public IEnumerable<IText> Texts { get { yield break; } }

    #endregion

    #region IHasLayerDef Members

    ObjectId IHasLayerDef.LayerId
    {
      get
      {
        return base.LayerId;
      }
      set
      {
        base.LayerId = value;
      }
    }

    #endregion
  }
}
