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
        Color,
        // The normal tool's and its options panel's spellings (144 AnalysisNormalTool, AnalysisToolsOptionsPanel):
        // Arrows and ColorFaces are the two above; Lines, normals drawn as plain lines, is its own value.
        Arrows = Arrow,
        ColorFaces = Color,
        Lines = 2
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
