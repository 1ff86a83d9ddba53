using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Annotations;
using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
  #region Classes

  [Serializable]
  public class MfgCurveTableRectangularCoordinateOrigin : IMfgCurveTableRectangularCoordinateOrigin
  {
    #region Nested Types

    /// <summary>
    /// Defines operations used to backup the parent.
    /// </summary>
    public delegate void ParentBackup();

    #endregion

    #region Private fields

    /// <summary>
    /// The parent, backup delegate, geometry lines and rebuild flag are not serialized. After
    /// deserialization, SetParent must be called before any backup-triggering setter runs, or the
    /// null delegate throws.
    /// </summary>
    [NonSerialized]
    private IEvaluationProvider<IMfgCurveTable> parent;

    [NonSerialized]
    private ParentBackup backup;

    private Text labelX;
    private Text labelY;

    [NonSerialized]
    private LineSegment extXLine;

    [NonSerialized]
    private LineSegment extYLine;

    [NonSerialized]
    private LineSegment axisXLine;

    [NonSerialized]
    private LineSegment axisYLine;

    [NonSerialized]
    private bool rebuild = true;

    /// <summary>
    /// Values are in metres, so 0.01 is 10 mm. The extension offsets are negative and place the
    /// axes 10 mm before the origin.
    /// </summary>
    private double extX = -0.01;  // offset 10 mm from origin.
    private double extY = -0.01;  // offset 10 mm from origin.
    private double axisX = 0.01;  // size 10 mm.
    private double axisY = 0.01;  // size 10 mm.

    #endregion Private fields

    #region Constructors

    public MfgCurveTableRectangularCoordinateOrigin()
    {
    }

    public MfgCurveTableRectangularCoordinateOrigin(IEvaluationProvider<IMfgCurveTable> parent, ParentBackup backup)
    {
      this.parent = parent;
      this.backup = backup;

      // Both labels belong to the parent table, and their initial text comes from the X and Y
      // column-name resources.
      this.labelX = Text.MakeText(parent, true, true);
      this.labelY = Text.MakeText(parent, true, true);

      this.labelX.InsertText(AnnotationTextCursorPosition.End, Resources.XColumnName);
      this.labelY.InsertText(AnnotationTextCursorPosition.End, Resources.YColumnName);
    }

    public MfgCurveTableRectangularCoordinateOrigin(
      MfgCurveTableRectangularCoordinateOrigin other, 
      IEvaluationProvider<IMfgCurveTable> parent, 
      ParentBackup backup)
    {
      this.parent = parent;
      this.backup = backup;

      // Offsets and lengths are copied, and the labels are re-created against the new parent so
      // the copy never shares Text objects with the source.
      this.extX = other.extX;
      this.extY = other.extY;

      this.axisX = other.axisX;
      this.axisY = other.axisY;

      this.labelX = new Text(other.labelX, parent);
      this.labelY = new Text(other.labelY, parent);
    }

    #endregion Constructors

    #region Internal methods

    /// <summary>
    /// An existing parent or backup is never replaced. Clearing the rebuild flag means the getters
    /// skip Rebuild until something marks the object dirty again.
    /// </summary>
    internal void SetParent(IEvaluationProvider<IMfgCurveTable> parent, ParentBackup backup)
    {
      if (this.parent == null)
        this.parent = parent;
      if (this.backup == null)
        this.backup = backup;
      this.rebuild = false;
    }

    #endregion

    #region IMfgCurveTableRectangularCoordinateOrigin Members

    internal void BackupMfgCurveTableDef()
    {
      this.backup();
    }

    /// <summary>
    /// The backup runs before the field changes, so the saved state is the value before the edit.
    /// </summary>
    private void BackupAndMarkForRebuild()
    {
      this.backup();
      this.rebuild = true;
    }

    /// <summary>
    /// Gets or sets the X offset of the label of the X axis.
    /// </summary>
    public double ExtX
    {
      get
      {
        Rebuild();
        return this.extX;
      }
      set
      {
        BackupAndMarkForRebuild();
        this.extX = value;
      }
    }

    /// <summary>
    /// Gets or sets the Y offset of the label of the Y axis.
    /// </summary>
    public double ExtY
    {
      get
      {
        Rebuild();
        return this.extY;
      }
      set
      {
        BackupAndMarkForRebuild();
        this.extY = value;
      }
    }

    /// <summary>
    /// Gets or sets the length of the X axis.
    /// </summary>
    public double AxisX
    {
      get
      {
        Rebuild();
        return this.axisX;
      }
      set
      {
        // A zero-length axis is silently ignored, so the previous length is kept and no backup is
        // taken.
        if (Accuracy.LengthIsZero(value))
          return;

        BackupAndMarkForRebuild();
        this.axisX = value;
      }
    }

    /// <summary>
    /// Gets or sets the length of the Y axis.
    /// </summary>
    public double AxisY
    {
      get
      {
        Rebuild();
        return this.axisY;
      }
      set
      {
        if (Accuracy.LengthIsZero(value))
          return;

        BackupAndMarkForRebuild();
        this.axisY = value;
      }
    }

    /// <summary>
    /// Gets the label on the X axis.
    /// </summary>
    public IText LabelX
    {
      get
      {
        Rebuild();
        return labelX;
      }
    }

    /// <summary>
    /// Gets the label on the Y axis.
    /// </summary>
    public IText LabelY
    {
      get
      {
        Rebuild();
        return labelY;
      }
    }

    /// <summary>
    /// Gets the line from the front left corner of the card to the start of the X axis
    /// using the offset of the X axis from the corner defined in ExtX.
    /// </summary>
    public LineSegment ExtXLine
    {
      get
      {
        Rebuild();
        return this.extXLine;
      }
      private set
      {
        this.extXLine = value;
      }
    }

    /// <summary>
    /// Gets the line from the front left corner of the card to the start of the Y axis
    /// using the offset of the Y axis from the corner defined in ExtY.
    /// </summary>
    public LineSegment ExtYLine
    {
      get
      {
        Rebuild();
        return this.extYLine;
      }
      private set
      {
        this.extYLine = value;
      }
    }

    /// <summary>
    /// Gets the line for the X axis.
    /// </summary>
    public LineSegment AxisXLine
    {
      get
      {
        Rebuild();
        return this.axisXLine;
      }
      private set
      {
        this.axisXLine = value;
      }
    }

    /// <summary>
    /// Gets the line for the Y axis.
    /// </summary>
    public LineSegment AxisYLine
    {
      get
      {
        Rebuild();
        return this.axisYLine;
      }
      private set
      {
        this.axisYLine = value;
      }
    }

    public void SetToRebuild()
    {
      rebuild = true;
    }

    public void SetDefaultDirections()
    {
      // The degenerate flag is read but the method returns without changing anything.
      IMfgCurveTable parent = this.parent.Evaluation;
      bool isDegenerate = parent.IsDegenerate;
      return;
    }

    #endregion IMfgCurveTableRectangularCoordinateOrigin Members

    #region Private methods

    private void Rebuild()
    {
      // A degenerate parent leaves the rebuild flag set, so the rebuild is retried on the next
      // access until the table becomes valid.
      if (!rebuild)
        return;

      IMfgCurveTable parent = this.parent.Evaluation;
      if (parent.IsDegenerate)
        return;

      rebuild = false;

      // The flag is cleared before fetching settings, so a getter reached during this call does
      // not recurse into Rebuild.
      DetailSettingsHelper.GetSettings(parent);
    }
    #endregion
  }

  [Serializable]
  public class MfgCurveTableLabel : IMfgCurveTableLabel
  {
    #region Private fields

    [NonSerialized]
    private IEvaluationProvider<IMfgCurveTable> parent;

    /// <summary>
    /// Only the id, text, monikers, customization flag, direction and distance are serialized; the
    /// parent must be restored through SetParent.
    /// </summary>
    private ulong id;
    private Text label;
    private List<IMoniker<IEvaluation>> featureMonikers;
    private bool labelWasCustomized;
    private Direction direction;
    private double distance;

    #endregion Private fields

    #region Constructors
    public MfgCurveTableLabel()
    { }

    public MfgCurveTableLabel(IEvaluationProvider<IMfgCurveTable> parent, string label, IEnumerable<IMoniker<IEvaluation>> featureMonikers, Point3D origin)
    {
      this.parent = parent;
      // The parent must be a MfgCurveTableDef, or the cast throws; the id comes from its running
      // counter.
      this.id = ((MfgCurveTableDef)parent).NextId;
      this.label = Text.MakeText(parent, true, true);
      this.label.InsertText(AnnotationTextCursorPosition.End, label);
      this.featureMonikers = new List<IMoniker<IEvaluation>>(featureMonikers);
      this.label.Origin = origin;
      IPlane plane = AnnotationOnPlaneFrame.GetPlanarParent(this.Parent).Plane;
      // The default direction points diagonally between the plane's X and Y axes, and distance
      // starts at zero.
      this.direction = new Direction(plane.DirX + plane.DirY);
    }

    /// <summary>
    /// The copy keeps the source id instead of drawing a new one, so ids are shared between a label
    /// and its copy.
    /// </summary>
    public MfgCurveTableLabel(IMfgCurveTableLabel other, IEvaluationProvider<IMfgCurveTable> parent)
    {
      this.parent = parent;

      this.id = other.Id;
      this.label = new Text(other.Label as Text, parent);
      this.featureMonikers = new List<IMoniker<IEvaluation>>(other.FeatureMonikers);
      this.label.Origin = other.Label.Origin;
      this.direction = other.Direction;
      this.distance = other.Distance;
      this.labelWasCustomized = other.LabelWasCustomized;
    }

    #endregion Constructors

    #region Internal methods

    internal void SetParent(IEvaluationProvider<IMfgCurveTable> parent)
    {
      if (this.parent == null)
        this.parent = parent;
    }

    /// <summary>
    /// Label changes are saved through the coordinate origin's backup delegate, which must have
    /// been set by then.
    /// </summary>
    private void Backup()
    {
      ((MfgCurveTableRectangularCoordinateOrigin)parent.Evaluation.MfgCurveTableRectangularCoordinateOrigin).BackupMfgCurveTableDef();
    }

    #endregion

    #region IMfgCurveTableLabel Members

    /// <summary>
    /// Gets the manufacturing curve table to which this label belongs.
    /// </summary>
    public IMfgCurveTable Parent
    {
      get
      {
        return parent.Evaluation;
      }
    }

    /// <summary>
    /// Gets the identifier of the label.
    /// </summary>
    public ulong Id
    {
      get
      {
        return this.id;
      }
    }

    /// <summary>
    /// Gets the text element of the label.
    /// </summary>
    public IText Label
    {
      get
      {
        return this.label;
      }
    }

    /// <summary>
    /// Gets the list of corresponding monikers.
    /// </summary>
    public IList<IMoniker<IEvaluation>> FeatureMonikers
    {
      get
      {
        return this.featureMonikers;
      }
    }

    public IEnumerable<IEvaluation> FeatureEvaluations
    {
      get
      {
        // Monikers are resolved lazily on each enumeration. Features that no longer resolve or are
        // deleted are skipped, so the result can be shorter than FeatureMonikers.
        foreach (IMoniker<IEvaluation> moniker in this.featureMonikers)
        {
          IEvaluation feature = moniker.Resolve(parent.Evaluation.Context);
          if (feature != null && !feature.IsDeleted)
            yield return feature;
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the text element of the label was customized.
    /// </summary>
    public bool LabelWasCustomized
    {
      get
      {
        return this.labelWasCustomized;
      }
      set
      {
        // Each setter takes a backup before storing the new value, even when the value is
        // unchanged.
        Backup();
        this.labelWasCustomized = value;
      }
    }

    /// <summary>
    /// Gets or sets the direction (from the underlying geometry) to the label.
    /// </summary>
    public Direction Direction
    {
      get
      {
        return this.direction;
      }
      set
      {
        Backup();
        this.direction = value;
      }
    }

    /// <summary>
    /// Gets or sets the distance (from the underlying geometry) to the label.
    /// </summary>
    public double Distance
    {
      get
      {
        return this.distance;
      }
      set
      {
        Backup();
        this.distance = value;
      }
    }
    #endregion
  }

  #endregion
}
