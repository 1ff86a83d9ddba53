/*
 * Presents a hole table as seen through a transformed instance. The Original, Master and
 * Definition accessors cast the base class's values to hole-table interfaces, and the hole-table
 * data and column members forward to Master. Reads and writes therefore act on the object returned
 * by Master, so a change made through one occurrence is made on that master. Nested occurrences
 * wrap this occurrence as the next original. Parent can be read but not reassigned.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
  public class HoleTableOcc : AnnotationOcc, IHoleTableOcc
  {
    /// <summary>
    /// The original may be a hole table or another occurrence, because CreateOccurrence passes this
    /// object in as the original.
    /// </summary>
    public HoleTableOcc(ITransformInstance instance, IHoleTable original)
      : base(instance, original)
    {
    }

    public new IHoleTable Original
    {
      // The constructor only accepts an IHoleTable, so the cast relies on the base keeping that
      // object as Original.
      get { return (IHoleTable)base.Original; }
    }

    public new IHoleTable Master
    {
      get { return (IHoleTable)base.Master; }
    }

    /// <summary>
    /// Resolves the moniker relative to the caller's context, whereas Moniker uses this
    /// occurrence's own Context.
    /// </summary>
    public new IMoniker<IHoleTable> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IHoleTable>(sourceContext);
    }

    public new IMoniker<IHoleTable> Moniker
    {
      get { return GetMoniker<IHoleTable>(Context); }
    }

    public new IHoleTableDef Definition
    {
      get { return (IHoleTableDef)base.Definition; }
    }

    public new IEvaluation Parent
    {
      get
      {
        return base.Parent;
      }
      set
      {
        // Parent is fixed by the base and cannot be reassigned through an occurrence.
        throw Occurrence.ErrorNotSupported;
      }
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // Any instance that is not an ITransformInstance makes the cast throw InvalidCastException.
      return new HoleTableOcc((ITransformInstance)instance, this);
    }

    protected IHoleTableOcc IHoleTableOcc
    {
      get { return this; }
    }

    public IEnumerable<INominalFace> Faces
    {
      get { return Master.Faces; }
    }

    public INominalFace FirstFace
    {
      get { return Master.FirstFace; }
    }

    public INominalFace FaceX
    {
      get { return Master.FaceX; }
      // Writes to the master, not to this occurrence.
      set { Master.FaceX = value; }
    }

    public INominalFace FaceY
    {
      get { return Master.FaceY; }
      set { Master.FaceY = value; }
    }

    public IPattern CircularPattern
    {
      get { return Master.CircularPattern; }
      set { Master.CircularPattern = value; }
    }

    public IList<IDatumFeature> DatumFeatures
    {
      get { return Master.DatumFeatures; }
      set { Master.DatumFeatures = value; }
    }

    public IFrame FrameInPartSpace
    {
      get { return Master.FrameInPartSpace; }
    }

    public bool IsDegenerate
    {
      get { return Master.IsDegenerate; }
    }

    public bool HasOrigin
    {
      get { return Master.HasOrigin; }
    }

    public IRectangularCoordinateOrigin RectangularCoordinateOrigin
    {
      get { return Master.RectangularCoordinateOrigin; }
    }

    public IList<ISimilarlyShapedFeatures> HoleChart
    {
      get { return Master.HoleChart; }
    }

    public IList<IHoleTableLabel> Labels
    {
      get { return Master.Labels; }
    }

    public IEnumerable<IHoleTableColumn> Columns
    {
      get { return Master.Columns; }
    }

    /// <summary>
    /// Returns the master's result unchanged.
    /// </summary>
    public bool AddColumn(IHoleTableColumn holeTableColumn) => Master.AddColumn(holeTableColumn);

    public bool RemoveColumn(IHoleTableColumn holeTableColumn) => Master.RemoveColumn(holeTableColumn);

    public IEnumerable<IHoleTableColumn> HoleChartColumns
    {
      get { return Master.HoleChartColumns; }
    }

    public bool AddHoleChartColumn(IHoleTableColumn holeTableColumn) => Master.AddHoleChartColumn(holeTableColumn);

    public bool RemoveHoleChartColumn(IHoleTableColumn holeTableColumn) => Master.RemoveHoleChartColumn(holeTableColumn);

    public IHoleTableNote Note
    {
      get { return Master.Note; }
    }

    public Direction AxisX
    {
      get { return Master.AxisX; }
    }

    public Direction AxisY
    {
      get { return Master.AxisY; }
    }

    public bool HandleChildDeletion(IEvaluation child)
    {
      // The cast throws InvalidCastException if the master does not implement IDeleteParent.
      return ((IDeleteParent)Master).HandleChildDeletion(child);
    }
  }
}
