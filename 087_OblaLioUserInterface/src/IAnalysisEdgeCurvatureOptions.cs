/*
 * Edge curvature options, all read and write: an on/off switch, an IsDefault flag with a color, a
 * double scale and an integer density.
 */
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IAnalysisEdgeCurvatureOptions
    {
        bool ShowEdgeCurvature { get; set; }
        bool IsDefaultEdgeCurvatureColor { get; set; }
        Color EdgeCurvatureColor { get; set; }
        double EdgeCurvatureScale { get; set; }
        int EdgeCurvatureDensity { get; set; }
    }
}
