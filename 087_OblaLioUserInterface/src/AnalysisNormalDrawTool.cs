using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public enum AnalysisNormalShowFaceNormalAs
    {
        /// <summary>
        /// Arrow draws normal arrows; Color tints the front and back sides.
        /// </summary>
        Arrow,
        Color
    }
  
    public interface IAnalysisNormalOptions
    {
        AnalysisNormalShowFaceNormalAs ShowFaceNormalAs { get; }
        bool IsDefaultFrontSideColor { get; }
        Color FrontSideColor { get; }
        bool IsDefaultBackSideColor { get; }
        Color BackSideColor { get; }
    }
    /// <summary>
    /// Parallel lists: index i of each refers to the same face.
    /// </summary>
    public interface IAnalysisNormalFaceDrawInfo
    {
        IList<IDesignFace> Faces { get; }
        /// <summary>
        /// Tells for each face whether a transform is added to it.
        /// </summary>
        IList<bool> AddTransform { get; }
        IList<Point3D> Origins { get; }
        IList<Direction> Directions { get; }
    }
}
