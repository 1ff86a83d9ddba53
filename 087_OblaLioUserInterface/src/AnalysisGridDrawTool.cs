/*
 * Declares the grid analysis options, all read and write, and two enums. One picks how a face grid
 * is shown (shading or wire); the other picks how shading looks (grid or checker).
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    public enum AnalysisGridShowFaceGridAs
    {
        Shading,
        Wire,
        // Other spellings of the two, as callers name them.
        AsShading = Shading,
        /// <summary>
        /// The aliases share values 0 and 1 with Shading and Wire, so a switch cannot list both an
        /// alias and its original as cases.
        /// </summary>
        Shaded = Shading,
        ShadedSurface = Shading,
        AsWireframe = Wire,
        WireframeSurface = Wire
    }
    public enum AnalysisGridShowFaceGridShadingAs
    {
        Grid,
        Checker,
        AsGrid = Grid,
        AsChecker = Checker
    }
  
  
    public interface IAnalysisGridOptions
    {
        bool ShowGrid { get; set; }
        AnalysisGridShowFaceGridAs ShowFaceGridAs { get; set; }
        AnalysisGridShowFaceGridShadingAs ShowFaceGridShadingAs { get; set; }
        bool IsDefaultGridColor { get; set; }
        Color GridColor { get; set; }
        float FaceGridShadingTextureScale { get; set; }
    }
}
