/*
 * Exposes the computed drawing data of a datum feature symbol, all read-only. This includes the
 * leader, the frame corners, nested line sets, triangle fan vertices, the text and its visibility,
 * and a bounding box.
 */
namespace OblaLio.Annotations
{
  using System.Collections.Generic;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IDatumFeatureSymbolPresentation : IEvaluationProvider<IEvaluation>, IEvaluationProvider
  {
    IDatumFeatureSymbol DatumFeatureSymbol { get; }

    double LeaderShoulderLength { get; }

    IDatumFeatureSymbolLeader Leader { get; }

    double LetterHeight { get; }

    Point3D[] FrameCorners { get; }

    Point3D LeftBottomFrameCorner { get; }

    Point3D LeftTopFrameCorner { get; }

    Point3D RightTopFrameCorner { get; }

    Point3D RightBottomFrameCorner { get; }

    /// <summary>
    /// Holds an outer collection of groups, where each group holds point arrays.
    /// </summary>
    ICollection<ICollection<Point3D[]>> LinesCollection { get; }

    ICollection<Point3D> TriangleFanVertices { get; }

    /// <summary>
    /// Despite its verb-like name, this is a parameterless property rather than a method.
    /// </summary>
    Box GetBoundingBox { get; }

    IText Text { get; }

    bool IsTextVisible { get; }
  }
}
